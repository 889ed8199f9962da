/*
 * Adds or edits a contract in tbpact for the client given by keyid; child carries the contract's
 * pact_01 and, when absent, puts the page in add mode. On first load, bind builds the drop_03
 * option list and, in edit mode, fills the fields from the stored row. On save, the uploaded file
 * path and the form values are written with an insert or an update. A successful save redirects to
 * client_child_ok, and a failed one reloads the form.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Web;
using cbClass;
using System.Collections.Generic;


public partial class manager_CRM_client_client_pactAdd : cbClass.manager
{
    /// <summary>
    /// Client id from the query string, saved as client_01 on every insert or update.
    /// </summary>
    private string keyid = "";
    /// <summary>
    /// pact_01 of the contract being edited; null selects add mode everywhere in the page.
    /// </summary>
    private string child = "";

    protected string typeName = "编辑";
    protected DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];//获取从属对象ID
        child = Request["child"];//获取ID
        if (child == null) { typeName = "添加"; }
        bt_save.Text = typeName + "合同";
        // Filling the fields only on first load keeps the user's posted edits from being
        // overwritten before bt_save_Click reads them.
        if (!IsPostBack) { bind(); }
    }

    private void bind()
    {
        bindOption();
        if (child != null)
        {
            string sqlstr = "select * from tbpact where pact_01=@pact_01";
            object[][] pars = new object[][]{
                new object[] { "pact_01", DbType.String,0,child}	
            };
            dt = DataClass.GetTable(sqlstr, pars);
            if (dt.Rows.Count > 0)
            {
                // Data binding runs only once dt holds the row; dt is protected, so page markup
                // can read it.
                this.Page.DataBind();
                DataRow dr = dt.Rows[0];
                pact_02.Text = dr["pact_02"].ToString();
                pact_04.Text = dr["pact_04"].ToString();
                pact_05.Text = dr["pact_05"].ToString();
                pact_06.Text = dr["pact_06"].ToString();
                pact_07.Text = dr["pact_07"].ToString();
                pact_10.Text = dr["pact_10"].ToString();
                pact_11.Text = dr["pact_11"].ToString();
                UpFile1.FileName = dr["pact_12"].ToString();
                pact_13.Text = dr["pact_13"].ToString();
                string filepath = dr["pact_12"].ToString();
                // Keeps only the text after the last slash for display, for example
                // "/upload/a.pdf" becomes "a.pdf"; the link itself still uses the full stored
                // path.
                if (filepath.LastIndexOf("/") != -1) { filepath = filepath.Substring(filepath.LastIndexOf("/") + 1); }
                if (filepath.Length > 0) { l_file.Text = "<a href='" + dr["pact_12"] + "' target='_blank' title='下载'>" + filepath + "<img src='/images/ico_software.gif' hspace='3' align='absmiddle'></a>"; }
                // drop_03 is raw option HTML held in label_03, so the stored pact_03 is selected
                // by an appended script. This must follow bindOption, which replaces label_03 with
                // "=". JavaScriptStringEncode escapes quotes in the value.
                label_03.Text += "<script>document.getElementById('drop_03').value='" + HttpUtility.JavaScriptStringEncode(dr["pact_03"].ToString()) + "'</script>";
            }
        }
    }

    //绑定DDL选项
    private void bindOption()
    {
        StringBuilder sb = new StringBuilder();
        // Options come from tbtype rows whose type_01 starts with 170; type_02 serves as both
        // value and text.
        string sqlstr = "select type_01,type_02 from tbtype where type_01 like '170%'";
        DataTable dtOption = DataClass.GetTable(sqlstr);
        foreach (DataRow dr in dtOption.Rows) { sb.Append("<option value=" + dr["type_02"] + ">" + dr["type_02"] + "</option>"); }
        label_03.Text = sb.ToString();
    }

    protected void bt_save_Click(object sender, EventArgs e)
    {
        UpFile1.FileStyle = "/doc/xls/ppt/gif/jpeg/jpg/bmp/png/mp3/pdf/rtf/swf/txt/wav/wma/wmv/xml/rar/zip";
        UpFile1.FileSize = 10000;//设置文件大小
        // A null result skips the whole save; any other result is stored as pact_12.
        string filepath = UpFile1.uploadFile();
        if (filepath != null)
        {
            string sqlstr = "";
            //判断是否插入还是更新，依据child
            if (child == null)
            {
                sqlstr = "insert into tbpact(pact_02,pact_03,pact_04,pact_05,pact_06,pact_07,pact_08,pact_10,pact_11,pact_12,pact_13,client_01) values(@pact_02,@pact_03,@pact_04,@pact_05,@pact_06,@pact_07,@pact_08,@pact_10,@pact_11,@pact_12,@pact_13,@client_01)";
            }
            else
            {
                sqlstr = "update tbpact set pact_02=@pact_02,pact_03=@pact_03,pact_04=@pact_04,pact_05=@pact_05,pact_06=@pact_06,pact_07=@pact_07,pact_10=@pact_10,pact_11=@pact_11,pact_12=@pact_12,pact_13=@pact_13,client_01=@client_01 where pact_01=@pact_01";
            }
            // Blank dates default to the current time, formatted as a string.
            if (pact_07.Text=="") { pact_07.Text = DateTime.Now.ToString(); }
            if (pact_13.Text=="") { pact_13.Text = DateTime.Now.ToString(); }
            decimal pact11 = decimal.Zero;
            // If parsing fails, pact11 stays zero, so "abc" is saved as 0.
            decimal.TryParse(pact_11.Text, out pact11);
            object[][] parameter = new object[][]{
                new object[] { "pact_02", DbType.String,0,pact_02.Text},	
                new object[] { "pact_03", DbType.String,0,Request["drop_03"]},	
                new object[] { "pact_04", DbType.String,0,pact_04.Text},	
                new object[] { "pact_05", DbType.String,0,pact_05.Text},	
                new object[] { "pact_06", DbType.String,0,pact_06.Text},	
                new object[] { "pact_07", DbType.String,0,pact_07.Text},	
                new object[] { "pact_10", DbType.String,0,pact_10.Text},	
                new object[] { "pact_11", DbType.String,0,pact11},	
                new object[] { "pact_12", DbType.String, 0, filepath },
                new object[] { "pact_13", DbType.String,0,pact_13.Text},	
                new object[] { "client_01", DbType.Int32, 4, keyid },//所属父类ID
                new object[] { "pact_01", DbType.Int32, 4, child}
            };
            // In add mode the operator name is inserted at index 6, right after pact_07, so the
            // array order matches the insert's column order, where pact_08 follows pact_07.
            if (child == null)
            {
                List<object[]> parList = new List<object[]>(parameter);
                parList.Insert(6, new object[] { "pact_08", DbType.String, 0, Server.UrlDecode(cookies.userNetName) });
                parameter = parList.ToArray();
            }
            if (DataClass.ExecuteNonQuery(sqlstr, parameter) > 0)
            {
                if (child == null)
                {
                    // The redirect ends the response, so bind below runs only after a failed save.
                    Response.Redirect("client_child_ok.aspx?title=" + Server.HtmlEncode("客户合同信息添加成功"));//转到保存成功页面
                }
                else
                {
                    Response.Redirect("client_child_ok.aspx?title=" + Server.HtmlEncode("阅读/编辑客户合同记录"));//转到保存成功页面
                }
            }
            else
            {
                cbClass.staticClass.messBox(this, "操作失败!");
            }
            // Rebuilds label_03 and the field values, because the drop_03 options exist only as
            // label text set during binding.
            bind();//恢复为保存前的样子
        }
    }
}
