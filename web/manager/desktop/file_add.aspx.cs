/*
 * Edits or creates one tbfile document with an optional attachment. The first load fills the type
 * drop-down and, for a keyid, copies that row into the form, a download link and a preselect
 * script. Saving uploads the attachment first and only writes the row when the upload returns a
 * path; success redirects to file_ok.aspx.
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

public partial class manager_desktop_file_add : cbClass.manager
{
    protected DataTable dt = new DataTable();
    private string keyid;
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        if (!IsPostBack)
        {
            bind();
        }              
    }
    private void bind()
    {
        // Must run before the row is read, because it assigns l_option.Text outright and would
        // erase the preselect script that is appended to it later.
        bindOption();//绑定下拉
        if (keyid == null)
        {
            bt_save.Text = "添加文档";
        }
        if (keyid != null) //编辑查询
        {
            string strsql = "select * from tbfile where file_01=@keyid";
            object[][] arr = 
            {
                new object[]{"keyid",DbType.Int32,4,keyid}
            };
            dt = DataClass.GetTable(strsql, arr);
            if (dt.Rows.Count > 0)
            {
                Page.DataBind();
                DataRow row = dt.Rows[0];
                file_02.Text = row["file_02"].ToString();//文档名称
                if (row["file_04"].ToString() != "")
                {
                    file_04.Text = Convert.ToDateTime(row["file_04"]).ToString("yyyy-MM-dd");
                }               
                file_05.Text = row["file_05"].ToString();//发布者
                FCKeditor1.Value = row["file_07"].ToString();//内容
                file_08.Text = row["file_08"].ToString();//下载次数
                UpFile1.FileName = row["file_09"].ToString();//附件路径
                string name = row["file_09"].ToString();//查看文件名
                // Keeps only the part after the last slash as the link caption, e.g.
                // /upload/report.pdf gives report.pdf; a path ending in a slash leaves an empty
                // name and no link.
                if (name.LastIndexOf("/") != -1)
                {
                    name = name.Substring(name.LastIndexOf("/") + 1);
                }
                if (name.Length > 0)
                {
                    l_file.Text = "<a href='" + HttpUtility.HtmlAttributeEncode(row["file_09"].ToString()) + "' target='_blank' title='下载'>" +
                        HttpUtility.HtmlEncode(name) + "<img src='/images/ico_software.gif' hspace='3' align='absmiddle'></a>";
                }                
                // The script runs in the browser and sets the drop_class element to the stored
                // type; the value goes through jsString so it stays inside the single-quoted
                // literal.
                l_option.Text += "<script>document.getElementById('drop_class').value='" + jsString(row["file_06"].ToString()) + "'</script>";//文档类型
            }
        }
    }
    private static string jsString(string s)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in s)
        {
            if (c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c < ' ' || c == '\u2028' || c == '\u2029')
            {
                sb.AppendFormat("\\u{0:x4}", (int)c);
            }
            else
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }
    private void bindOption()
    {
        string strclass = "select type_02,type_02 from tbtype where type_03='01'";
        DataTable dtclass = DataClass.GetTable(strclass);
        l_option.Text = staticClass.getOption(dtclass);
    }  

    protected void bt_save_Click(object sender, EventArgs e)
    {
        //附件
        UpFile1.FileStyle = "/doc/xls/ppt/gif/jpeg/jpg/bmp/png/mp3/pdf/rtf/swf/txt/wav/wma/wmv/xml/rar/zip";//设置上上传类型
        UpFile1.FileSize = 10000;//Kb
        // A null result skips the whole save with no message and no rebind here; otherwise the
        // returned path is stored as file_09, replacing any earlier attachment on edit.
        string FilePath = UpFile1.uploadFile();
        if (FilePath != null)
        {
            string str = "";
            if (keyid == null)//添加
            {
                str = "insert into tbfile(file_02,file_04,file_05,file_06,file_07,file_08,file_09) values(@file_02,@file_04,@file_05,@file_06,@file_07,@file_08,@file_09)";
                file_05.Text = Server.UrlDecode(cookies.userNetName);
            }
            else//编辑
            {
                str = "update tbfile set file_02=@file_02,file_04=@file_04,file_05=@file_05,file_06=@file_06,file_07=@file_07,file_08=@file_08,file_09=@file_09 where file_01=@file_01";
            }
            int num = 0;
            // A non-numeric download count is saved as 0, since TryParse leaves num at 0 on
            // failure.
            int.TryParse(file_08.Text, out num);

            DateTime date = DateTime.Now;
            // TryParse sets date to DateTime.MinValue on failure, so the current time is assigned
            // again; the box is then rewritten as yyyy-MM-dd.
            if (!DateTime.TryParse(file_04.Text, out date)) date = DateTime.Now;
            file_04.Text = date.ToString("yyyy-MM-dd");            

            // The type is read from the raw posted drop_class field, the element the preselect
            // script targets, not from a server control.
            object[][] arr = 
            {
                new object[]{"file_02", DbType.String, 0,file_02.Text},
                new object[]{"file_04", DbType.String,0, file_04.Text},//发布时间
                new object[]{"file_05", DbType.String, 0,file_05.Text},
                new object[]{"file_06", DbType.String,0, Request["drop_class"]},                
                new object[]{"file_07", DbType.String,0, FCKeditor1.Value},                
                new object[]{"file_08", DbType.String,0, num},
                new object[]{"file_09", DbType.String,0, FilePath},
                new object[]{"file_01",DbType.Int32,4,keyid},
            };
            if (DataClass.ExecuteNonQuery(str, arr) > 0)
            {
                Response.Redirect("file_ok.aspx?keyid=" + keyid);
            }
            else
            {
                staticClass.messBox(this, "操作失败!");
            }
            // Reached only after a failed write, because Response.Redirect(string) ends the
            // response on success.
            bind();
        }
    }
}
