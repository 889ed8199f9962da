/*
 * Sets the document form title from keyid: non-empty means editing, empty means adding, and
 * missing leaves the title blank.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class manager_desktop_file_ok : cbClass.manager
{
    protected string keyid;
    protected string title = "";
    protected string avi = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        //获取编辑添加
        keyid = Request["keyid"];
        if (keyid!=null)
        {
            if (keyid.Length > 0)
            {
                title = "编辑文档";
            }
            else
            {
                // For an add, keyid becomes the newest file_01 whose file_05 equals the decoded
                // network name from the cookies, so the page lands on the document just created.
                title = "添加文档";
                //刚添加的文档跳转
                object obj = DataClass.ExecuteScalar("select top 1 file_01 from tbfile where file_05=@file_05 order by file_01 desc",
                    new object[][] { new object[] { "file_05", System.Data.DbType.String, 0, Server.UrlDecode(cookies.userNetName) } });
                // If no such document exists, keyid stays empty.
                if (obj != null)
                {
                    keyid = obj.ToString();
                }
            }
        }
        //标题
        Title = title;
        //loading
        if(title.Length>2)
        {
            // avi holds the first two characters of the title.
            avi = title.Substring(0, 2);
        }
    }
}
