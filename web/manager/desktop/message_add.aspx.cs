/*
 * Creates or edits a notice with a subject, type, recipient text, rich-text body and one
 * attachment. On first load, bind fills the type drop-down and the user picker, and when keyid is
 * given it loads that tbmessage row into the form. On save the attachment is uploaded first, then
 * the row is inserted or updated depending on keyid, and success redirects to message_ok.aspx.
 */
using System;
using System.Data;
using cbClass;
using System.Web.Profile;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manager_desktop_message_add : manager
{
    protected DataTable dt = new DataTable();
    /// <summary>
    /// Holds the last branch code seen by getUserAll while the user repeater renders; it starts
    /// empty.
    /// </summary>
    protected string branchid = "";
    private string keyid;

    protected void Page_Load(object sender, EventArgs e)
    {
        // keyid is read on every request, including postbacks, because bt_save_Click uses it to
        // choose between insert and update.
        keyid = Request["keyid"];
        if (!Page.IsPostBack)
        {
            bind();
        }
    }
    private void bind()
    {
        bindOption();
        bindUser();
        if (keyid == null)
        {
            bt_save.Text = "发布通知";
        }
        if (keyid != null)
        {
            dt = DataClass.GetTable("select * from tbmessage where message_01=@keyid", new object[][]{
                new object[]{"keyid",DbType.Int32,4,keyid}
            });
            if (dt.Rows.Count > 0)
            {
                Page.DataBind();
                DataRow dr = dt.Rows[0];
                message_02.Text = dr["message_02"].ToString();
                message_06.Text = dr["message_06"].ToString();
                FCKeditor1.Value = dr["message_09"].ToString();
                UpFile1.FileName = dr["message_10"].ToString();
                string upfile = dr["message_10"].ToString();
                if (upfile.LastIndexOf("/") != -1)
                {
                    // Only the part after the last slash is shown as link text: "/up/a/b.pdf"
                    // shows "b.pdf", while the link keeps the full path.
                    upfile = upfile.Substring(upfile.LastIndexOf("/") + 1);
                }
                l_file.Text = "<a href='" + dr["message_10"] + "' target='_blank' title='下载'>" + upfile + "<img src='/images/ico_software.gif' hspace='3' align='absmiddle'></a>";
                // Appends a script that preselects drop_type with the stored message_03;
                // JavaScriptStringEncode escapes the value for the quoted string.
                l_option.Text += "<script>document.getElementById('drop_type').value='" + HttpUtility.JavaScriptStringEncode(dr["message_03"].ToString()) + "'</script>";
            }
        }
    }

    //人员
    private void bindUser() {
        string sql = "select user_01 as 用户ID,user_03 as 姓名,a.branch_01 as 部门代码,branch_02 as 部门 from tbuser a left join tbbranch b on a.branch_01=b.branch_01 order by a.branch_01";
        rp_man.DataSource = DataClass.GetTable(sql);
        rp_man.DataBind();
    }
    protected string getUserAll(string bmid,string bmName)
    {
        // Called for each repeater row, which bindUser orders by branch. When the branch changes,
        // it returns a header row with a select-all checkbox and opens the cell for that branch's
        // users. Rows of the same branch return an empty string, so for branches A, A, B the
        // header appears on the first and third rows.
        if (branchid != bmid)
        {
            branchid = bmid;
            return "<tr><td bgcolor='#efefef'><input type='checkbox' onclick='selectChecked(this.checked,\"tbtags" + bmid + "\")' /><a onclick='getdisplay(\"tbtags" + bmid + "\")'>" + bmName + "</a></td></tr><tr><td style='padding-left:20px;' id='tbtags" + bmid + "'>";
        }
        return "";
    }

    //下拉
    private void bindOption()
    {
        // type_02 serves as both value and label, so the message_03 that gets stored is the type
        // name.
        string sql = "select type_02 as ID,type_02 as 名称 from tbtype where type_01 like '080%'";
        DataTable dt = DataClass.GetTable(sql);
        l_option.Text = cbClass.staticClass.getOption(dt);
    }



    protected void bt_save_Click(object sender, EventArgs e)
    {
        UpFile1.FileStyle = "/doc/xls/ppt/gif/jpeg/jpg/bmp/png/mp3/pdf/rtf/swf/txt/wav/wma/wmv/xml/rar/zip";
        UpFile1.FileSize = 2000;
        // When uploadFile returns null, nothing is written to the database.
        string path = UpFile1.uploadFile();
        if (path != null)
        {
            //处理成功
            string sql = "";
            if (keyid == null)
            {
                sql = "insert into tbmessage " +
                            " (message_02,message_03,message_04,message_06,message_07,message_08,message_09,message_10,user_01) values" +
                            " (@message_02,@message_03,@message_04,@message_06,@message_07,@message_08,@message_09,@message_10,@user_01)";
                // message_04 takes the URL-decoded publisher name from the cookie. message_06,
                // message_07 and message_08 all start from the same recipient text, which
                // message.aspx then reads as the recipient and unread lists.
                if (DataClass.ExecuteNonQuery(sql, new object[][]{
                    new object[]{"message_02",DbType.String,0,message_02.Text},
                    new object[]{"message_03",DbType.String,0,Request["drop_type"]},
                    new object[]{"message_04",DbType.String,0,Server.UrlDecode(cookies.userNetName)},
                    new object[]{"message_06",DbType.String,0,message_06.Text},
                    new object[]{"message_07",DbType.String,0,message_06.Text},
                    new object[]{"message_08",DbType.String,0,message_06.Text},
                    new object[]{"message_09",DbType.String,0,FCKeditor1.Value},
                    new object[]{"message_10",DbType.String,0,path},
                    new object[]{"user_01",DbType.Int32,4,cookies.userID}
                }) > 0)
                {
                    Response.Redirect("message_ok.aspx?keyid=" + keyid);//返回成功,注意不要让它弹出一次提交


                }
                else
                {
                    staticClass.messBox(this, "操作失败!");
                }
            }
            else
            {
                // Editing leaves message_04 and user_01 unchanged, but it resets the unread and
                // recipient lists to the recipient text.
                sql = "update tbmessage set message_02=@message_02,message_03=@message_03,message_06=@message_06,message_07=@message_07,message_08=@message_08,message_09=@message_09,message_10=@message_10 where message_01=@message_01";
                if (DataClass.ExecuteNonQuery(sql, new object[][]{
                    new object[]{"message_02",DbType.String,0,message_02.Text},
                    new object[]{"message_03",DbType.String,0,Request["drop_type"]},
                    new object[]{"message_06",DbType.String,0,message_06.Text},
                    new object[]{"message_07",DbType.String,0,message_06.Text},
                    new object[]{"message_08",DbType.String,0,message_06.Text},
                    new object[]{"message_09",DbType.String,0,FCKeditor1.Value},
                    new object[]{"message_10",DbType.String,0,path},
                      new object[]{"message_01",DbType.Int32,4,keyid}
                }) > 0)
                {
                    Response.Redirect("message_ok.aspx?keyid=" + keyid);//返回成功,注意不要让它弹出一次提交
                    
                }
                else
                {
                    staticClass.messBox(this, "操作失败!");
                }
            }
            // Reached only when the database call affected no rows, since Response.Redirect ends
            // the request.
            bind();
        }
    }
}
