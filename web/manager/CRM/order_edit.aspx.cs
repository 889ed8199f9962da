/*
 * Edits a few fields of one tborder row. On the first request bindOption builds the two option
 * lists. bind then loads the order, fills the text boxes and writes a script that preselects
 * drop_14, drop_11 and drop_12, and bindChild lists the order's lines with their totals. Saving
 * writes order_11, order_12, order_13, order_16 and order_17 back and redirects only when a row
 * changed.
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

public partial class manager_CRM_order_edit : cbClass.manager
{
    private string keyid;
    protected DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        if (!Page.IsPostBack)
        {
            bind();
        }
    }
    private void bind()
    {
        //绑定类别
        this.bindOption();
        if (keyid != null)
        {
            //绑定
            string s = "select * from tborder where order_01=@keyid";
            object[][] p = new object[1][];
            p[0] = new object[] { "keyid", DbType.Int32, 4, keyid };
            dt = DataClass.GetTable(s, p);
            if (dt.Rows.Count > 0)
            {
                // The explicit text assignments that follow DataBind decide the final values of
                // these boxes.
                this.Page.DataBind();
                DataRow r = dt.Rows[0];
                order_13.Text = r["order_13"].ToString();
                order_16.Text = r["order_16"].ToString();
                order_17.Text = r["order_17"].ToString();
                // l_option is assigned rather than appended, so a later rebind replaces the
                // earlier script. Each stored value is escaped by jsString before it goes inside a
                // quoted literal.
                l_option.Text = "<script>document.getElementById('drop_14').value='" + jsString(r["order_14"].ToString()) + "';document.getElementById('drop_11').value='" + jsString(r["order_11"].ToString()) + "';document.getElementById('drop_12').value='" + jsString(r["order_12"].ToString()) + "';</script>";
                bindChild();
            }
        }
    }
    private static string jsString(string value)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in value)
        {
            if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                sb.Append(c);
            else
                sb.AppendFormat("\\u{0:x4}", (int)c);
        }
        return sb.ToString();
    }
    private void bindOption()
    {
        // label_11 lists the tbtype rows whose type_01 starts with 110, and label_12 those
        // starting with 120. type_02 is both the value and the text.
        string s = "select type_02 as ID,type_02 as 名称 from tbtype where type_01 like '110%'";
        DataTable t = DataClass.GetTable(s);
        label_11.Text = staticClass.getOption(t);

        s = "select type_02 as ID,type_02 as 名称 from tbtype where type_01 like '120%'";
        t = DataClass.GetTable(s);
        label_12.Text = staticClass.getOption(t);
    }
    private void bindChild()
    {
        // This local dt hides the field, so the order row loaded by bind stays in the field.
        DataTable dt = new DataTable();
        string s = "select order_list_01 as 编号,order_list_02 as 产品名称,order_list_03 as 数量,order_list_04 as 定价,order_list_05 as 小计 from tborder_list where order_01=@order_01";
        object[][] p = new object[1][];
        p[0] = new object[] { "order_01", DbType.String, 0, keyid };
        dt = DataClass.GetTable(s, p);
        rp.DataSource = dt;
        rp.DataBind();
        //统计
        statNum.Text += "数量：" + dt.Compute("sum(数量)", "");
        statNum.Text += " &nbsp; 合计：" + dt.Compute("sum(小计)", "");
    }
    protected void bt_save_Click(object sender, EventArgs e)
    {
        object order_17d = null;
        try
        {
            // Text that Convert.ToDateTime rejects, an empty box included, is swallowed and leaves
            // order_17d null instead of stopping the save.
            order_17d = Convert.ToDateTime(order_17.Text);
        }
        catch
        {
        }
        string sql = "update tborder set order_11=@order_11,order_12=@order_12,order_13=@order_13,order_16=@order_16,order_17=@order_17 where order_01=@order_01";
        object[][] p = new object[][] { 
             new object[]{"order_11",DbType.String,0,Request["drop_11"]},
            new object[]{"order_12",DbType.String,0,Request["drop_12"]},
            new object[]{"order_13",DbType.String,0,order_13.Text},
            new object[]{"order_16",DbType.String,0,order_16.Text},
            new object[]{"order_17",DbType.Object,0,order_17d},
            new object[]{"order_01",DbType.Int32,4,keyid}
        };
        // Zero affected rows just lets the postback render again, with no message.
        if (DataClass.ExecuteNonQuery(sql, p) > 0)
        {
            Response.Redirect("order_editok.aspx?keyid=" + keyid);
        }
    }
}
