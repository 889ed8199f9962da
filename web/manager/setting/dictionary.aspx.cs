/*
 * Lists the dictionary entries whose type_03 parent equals the classid query value, next to the
 * list of root categories, and saves new sort values typed into the grid. Page_Load derives field
 * and reads classid before bindData runs on first load. bt_order_Click writes each posted order
 * value and then calls bindData again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class manager_setting_dictionary : manager
{
    protected string classid = "";
    protected string TableName = "tbtype";
    protected string field = "";
    protected DataTable dt_drop = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        // field is TableName without its "tb" prefix, so "tbtype" gives "type"; the queries in
        // this class spell out the type_ columns themselves and do not read field.
        field = TableName;
        if (field.StartsWith("tb"))
        {
            field = field.Substring(2);
        }
        classid = Request["classid"];
        if (!IsPostBack)
        {
            bindData();
        }
    }
    private void bindData()
    {
        string sql = "select type_01 as 编号,type_02 as 名称 from tbtype where type_03='root'";
        rp_title.DataSource = DataClass.GetTable(sql);
        rp_title.DataBind();
        sql = "select a.type_01 as 编号,a.type_02 as 字典名称,b.type_02 as 字典类型,a.type_05 as 排序,a.type_06 as 添加时间 from tbtype a inner join tbtype b on a.type_03=b.type_01 where a.type_03=@classid order by a.type_05,a.type_01";
        // classid is re-read from the request in Page_Load on every request, so this fallback to
        // "01" applies again whenever the query string lacks it.
        if (classid == null) classid = "01";
        // The same parameter array serves the title lookup below, since both queries take
        // @classid.
        object[][] para ={new object[]{"classid",DbType.String,0,classid}};
        rp.DataSource = PageGo1.getData(sql, para);
        rp.DataBind();
        sql = "select type_02 as 名称 from tbtype where type_01=@classid";
        object cname = DataClass.ExecuteScalar(sql, para);
        // When the lookup yields null, l_title keeps whatever text it already has.
        if (cname != null)
        {
            l_title.Text = HttpUtility.HtmlEncode(cname.ToString().Trim());
        }
    }
    protected void bt_order_Click(object sender, EventArgs e)
    {
        string sql = "";
        // Index i pairs the posted txtNum{i} (the type_01 key) with txtOrder{i} (the new type_05).
        for (int i = 0; i < PageGo1.PageSize; i++)
        {
            string typeId = Request["txtNum" + i];
            string txtOrder = Request["txtOrder" + i];
            // A non-numeric order value skips only its own row, so the other rows are still saved.
            if (!staticClass.IsNumber(txtOrder))
            {
                continue;
            }
            if (typeId != null && txtOrder != null)
            {
                sql = "update tbtype set type_05=@number where type_01=@otherID";
                object[][] para ={new object[]{"number",DbType.String,0,txtOrder},
        new object[]{"otherID",DbType.String,0,typeId}};
                DataClass.ExecuteNonQuery(sql, para);
            }
        }
        // Page_Load binds only on first load, so this rebind is what shows the new order after a
        // postback.
        bindData();
    }
}
