/*
 * Adds or edits a sales opportunity in tbhap, where keyid is hap_01 and null means add. On first
 * load, bind builds three dropdown lists from tbtype. It prefills the customer from clientid,
 * defaults the operator to the logged-in user, and in edit mode overwrites these with the stored
 * row. Saving runs an insert or an update with the form values and the posted drop_13, drop_15 and
 * drop_16 selections. It then redirects to client_child_ok or hap_ok.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Web;
using cbClass;


public partial class manager_CRM_hap_add : cbClass.manager
{
    protected string title = "添加机会";
    protected DataTable dt = new DataTable();
    private string keyid;
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        // Binding only on first load preserves posted values for bt_save_Click.
        if (!IsPostBack)
        {
            bind();
        }
        if (keyid != null) { title = "编辑机会"; }
        bt_save.Text = title;
        this.Title = title;
    }
    private void bind()
    {
        bindOption();
        //检查机会用
        string clientid = Request["clientid"];
        // An empty or missing clientid leaves the customer fields as they are. When a matching
        // client is found, its client_02 fills hap_07 and the id fills client_01.
        if (clientid != null && clientid != "")
        {
            string sqlstr = "select top 1 client_02 from tbclient where client_01=@client_01";
            object[][] pars = new object[][]{
                new object[] { "client_01", DbType.String,0,clientid}	
            };
            Object obj = DataClass.ExecuteScalar(sqlstr, pars);
            if (obj != null)
            {
                hap_07.Text = obj.ToString();
                client_01.Text = clientid;
            }
        }

        // Set before the edit branch, so in edit mode the stored hap_04 replaces this default.
        hap_04.Text = Server.UrlDecode(cookies.userNetName);//默认操作员姓名
        if (keyid != null)
        {
            string sqlstr = "select * from tbhap where hap_01=@keyid";
            object[][] pars = new object[][]{
                new object[] { "keyid", DbType.Int32,4,keyid}	
            };
            dt = DataClass.GetTable(sqlstr, pars);
            if (dt.Rows.Count > 0)
            {
                this.Page.DataBind();
                DataRow dr = dt.Rows[0];
                hap_02.Text = dr["hap_02"].ToString();
                hap_04.Text = dr["hap_04"].ToString();
                hap_05.Text = dr["hap_05"].ToString();
                hap_07.Text = dr["hap_07"].ToString();
                hap_08.Text = dr["hap_08"].ToString();
                hap_09.Text = dr["hap_09"].ToString();
                hap_10.Text = dr["hap_10"].ToString();
                hap_11.Text = dr["hap_11"].ToString();
                hap_12.Text = dr["hap_12"].ToString();
                hap_14.Text = dr["hap_14"].ToString();
                client_01.Text = dr["client_01"].ToString();//关联客户id
                // Each dropdown is raw option HTML in a label, so the stored value is selected by
                // appended script. This relies on bindOption having already replaced the label
                // text.
                label_13.Text += "<script>document.getElementById('drop_13').value='" + HttpUtility.JavaScriptStringEncode(dr["hap_13"].ToString()) + "'</script>";
                label_15.Text += "<script>document.getElementById('drop_15').value='" + HttpUtility.JavaScriptStringEncode(dr["hap_15"].ToString()) + "'</script>";
                label_16.Text += "<script>document.getElementById('drop_16').value='" + HttpUtility.JavaScriptStringEncode(dr["hap_16"].ToString()) + "'</script>";
            }
        }
    }
    //绑定DDL选项
    private void bindOption()
    {
        StringBuilder sb;
        // One query fetches all three prefixes; the DataView filters below split them. Each new
        // RowFilter replaces the previous one rather than narrowing it.
        string sqlstr = "select type_01,type_02 from tbtype where type_01 like '130%' or  type_01 like '140%' or type_01 like '150%'";
        DataTable dtOption = DataClass.GetTable(sqlstr);
        DataView dv = dtOption.DefaultView;

        //机会来源
        dv.RowFilter = "type_01 like '130%'";
        sb = new StringBuilder();
        // type_02 is used both as the option value and as its text, so the stored hap_13 text must
        // match it exactly to be reselected.
        foreach (DataRowView rv in dv) { sb.Append("<option value=" + rv["type_02"] + ">" + rv["type_02"] + "</option>"); }
        label_13.Text = sb.ToString();

        //科目
        dv.RowFilter = "type_01 like '140%'";
        sb = new StringBuilder();
        foreach (DataRowView rv in dv) { sb.Append("<option value=" + rv["type_02"] + ">" + rv["type_02"] + "</option>"); }
        label_15.Text = sb.ToString();

        //状态
        dv.RowFilter = "type_01 like '150%'";
        sb = new StringBuilder();
        foreach (DataRowView rv in dv) { sb.Append("<option value=" + rv["type_02"] + ">" + rv["type_02"] + "</option>"); }
        label_16.Text = sb.ToString();
    }
    protected void bt_save_Click(object sender, EventArgs e)
    {
        string sqlstr = "";
        if (keyid == null)
        {
            sqlstr = "insert into tbhap(hap_02,hap_04,hap_05,hap_07,hap_08,hap_09,hap_10,hap_11,hap_12,hap_13,hap_14,hap_15,hap_16,client_01) values(@hap_02,@hap_04,@hap_05,@hap_07,@hap_08,@hap_09,@hap_10,@hap_11,@hap_12,@hap_13,@hap_14,@hap_15,@hap_16,@client_01)";
        }
        else
        {
            sqlstr = "update tbhap set hap_02=@hap_02,hap_04=@hap_04,hap_05=@hap_05,hap_07=@hap_07,hap_08=@hap_08,hap_09=@hap_09,hap_10=@hap_10,hap_11=@hap_11,hap_12=@hap_12,hap_13=@hap_13,hap_14=@hap_14,hap_15=@hap_15,hap_16=@hap_16,client_01=@client_01 where hap_01=@hap_01";
        }
        decimal hap11;
        // If parsing fails, hap11 stays zero, so the amount is saved as 0.
        decimal.TryParse(hap_11.Text, out hap11);
        
        object[][] parameter = new object[][]{
            new object[] { "hap_02", DbType.String,0,hap_02.Text},	
            new object[] { "hap_04", DbType.String,0,hap_04.Text},	
            new object[] { "hap_05", DbType.String,0,hap_05.Text},	
            new object[] { "hap_07", DbType.String,0,hap_07.Text},	
            new object[] { "hap_08", DbType.String,0,hap_08.Text},	
            new object[] { "hap_09", DbType.String,0,hap_09.Text},	
            new object[] { "hap_10", DbType.String,0,hap_10.Text},	
            new object[] { "hap_11", DbType.String,0,hap11},	
            new object[] { "hap_12", DbType.String,0,hap_12.Text},	
            new object[] { "hap_13", DbType.String,0,Request["drop_13"]},	
            new object[] { "hap_14", DbType.String,0,hap_14.Text},	
            new object[] { "hap_15", DbType.String,0,Request["drop_15"]},	
            new object[] { "hap_16", DbType.String,0,Request["drop_16"]},
            new object[] { "client_01", DbType.String,0,client_01.Text},//客户id
            new object[] { "hap_01", DbType.Int32,4,keyid}	
        };
        if (DataClass.ExecuteNonQuery(sqlstr, parameter) > 0)
        {
            // When txtopener holds "True", the confirmation is client_child_ok; otherwise it is
            // hap_ok.
            if (txtopener.Text == "True")
            {
                Response.Redirect("client_child_ok.aspx?title=阅读/编辑客户机会记录");
            }
            else
            {
                // In add mode keyid is null, so the URL ends in "keyid=". hap_ok then sees an
                // empty keyid and looks up the newest hap_01.
                Response.Redirect("hap_ok.aspx?keyid=" + keyid); //转到保存成功页面
            }
        }
        else
        {
            cbClass.staticClass.messBox(this, "操作失败!");
        }
        // Reached only after a failed save, because Response.Redirect ends the response; it
        // rebuilds the label-based dropdowns for the redisplayed form.
        bind();
    }
}
