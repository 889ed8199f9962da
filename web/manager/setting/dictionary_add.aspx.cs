/*
 * Adds a dictionary entry or, when classid is in the query string, renames an existing one.
 * bindData loads the root categories into rp_title, then the whole tbtype table into dt_drop, from
 * which bindDrop writes parent options and, in edit mode, the entry's name and a script that
 * preselects its parent. bt_edit_Click either inserts a new row under the posted drop_class parent
 * with an id from staticClass.getTreeID or updates the name of the existing row. Column names are
 * built from field, so Page_Load must derive it before any query runs.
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

public partial class manager_setting_dictionary_add : manager
{
    protected string classid = "";
    protected string TableName = "tbtype";
    protected string field = "";
    protected DataTable dt_drop = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        field = TableName;
        if (field.StartsWith("tb"))
        {
            field = field.Substring(2);
        }
        // A non-null classid switches both the labels here and the branch taken in bt_edit_Click
        // to edit mode.
        classid = Request["classid"];
        if (classid != null)
        {
            l_title.Text = "编辑字典";
            bt_edit.Text = "编辑";
        }
        if (!IsPostBack)
        {
            bindData();
        }
    }
    protected void bindData()
    {
        string sql = "select type_01 as 编号,type_02 as 名称 from tbtype where type_03='root'";
        rp_title.DataSource = DataClass.GetTable(sql);
        rp_title.DataBind();
        // Every row is loaded with the aliases id, 名称 and 上级; DataColumn names resolve
        // case-insensitively, so the "ID" lookups below find the id column.
        sql = "select " + this.field + "_01 as id," + this.field + "_02 as 名称," + this.field + "_03 as 上级 from " + this.TableName + "  order by " + this.field + "_01";
        dt_drop = DataClass.GetTable(sql);
        bindDrop();
        string class_id = Request["classid"];
        if (class_id != null)
        {
            // Single quotes are doubled so the id stays one string literal inside the Select
            // filter expression.
            DataRow[] dr = dt_drop.Select("ID='" + class_id.Replace("'", "''") + "'");
            if (dr.Length > 0)
            {
                txt_name.Text = dr[0]["名称"].ToString();
                // The script is appended after the option tags bindDrop wrote into the same
                // literal; JavaScriptStringEncode keeps the parent id inside the quoted JavaScript
                // string.
                l_select.Text += "<script>document.getElementById('drop_class').value='" + HttpUtility.JavaScriptStringEncode(dr[0]["上级"].ToString()) + "'; </script>";
            }
        }
    }
    protected void bindDrop()
    {
        // Reset first, because the loop below and bindData both append to this text.
        l_select.Text = "";
        // Only rows whose parent is 'root' are offered as parents.
        DataRow[] dr = dt_drop.Select("上级='root'");
        for (int i = 0; i < dr.Length; i++)
        {
            l_select.Text += "<option value='" + HttpUtility.HtmlEncode(dr[i]["ID"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr[i]["名称"].ToString()) + "</option>";
        }
    }
    protected void bt_edit_Click(object sender, EventArgs e)
    {
        string sql = "";
        string parentId = Request["drop_class"];
        // An empty selection makes the new entry a top-level category; a null value is passed on
        // unchanged.
        if (parentId == "")
        {
            parentId = "root";
        }
        if (classid == null)
        {
            string class_id = staticClass.getTreeID(parentId, TableName);
            // With no id from getTreeID the page shows a message and inserts nothing.
            if (class_id == null)
            {
                staticClass.messBox(this, "分级表没有此项记录!");
                return;
            }
            // type_04 starts at 1 and type_05, the sort value, takes the last two characters of
            // the new id, so an id ending in "07" sorts as "07".
            sql = "insert into " + TableName + " (" + this.field + "_01 ," + this.field + "_02," + this.field + "_03," + this.field + "_04," + this.field + "_05) values(@field01,@field02,@field03,1,@field05)";
            object[][] class_para ={
        new object[]{"field01",DbType.String,0,class_id},
        new object[]{"field02",DbType.String,0,txt_name.Text},
        new object[]{"field03",DbType.String,0,parentId},
        new object[]{"field05",DbType.String,0,class_id.Substring(class_id.Length-2)}};
            int x = DataClass.ExecuteNonQuery(sql, class_para);
            // After a successful insert under a non-root parent, that parent's type_04 is set to
            // 0, so a row keeps 1 only until something is added beneath it.
            if (x > 0 && parentId != "root")
            {
                sql = "update " + TableName + " set " + this.field + "_04=0 where " + this.field + "_01 =@field03";
                object[][] root_para ={
          new object[]{"field03",DbType.String,0,parentId}};
                DataClass.ExecuteNonQuery(sql, root_para);
            }
            // Reloading dt_drop makes a new root category appear in the parent list at once.
            bindData();
        }
        else
        {
            // Edit mode writes only the name; the posted parent selection is ignored.
            sql = "update " + TableName + " set " + this.field + "_02=@field02 where " + this.field + "_01=@field01";
            object[][] edit_para ={
        new object[]{"field02",DbType.String,0,txt_name.Text},
        new object[]{"field01",DbType.String,0,classid}};
            DataClass.ExecuteNonQuery(sql, edit_para);
        }
    }
}
