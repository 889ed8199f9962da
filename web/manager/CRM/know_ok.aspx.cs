/*
 * Works out the page title and the knowledge record key from the keyid request value. A non-empty
 * keyid gives the edit title. An empty keyid gives the add title, and keyid becomes the newest
 * know_01 of the current user. avi keeps the title's first two characters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public class manager_CRM_know_ok : cbClass.manager
{
    protected string title = "";
    protected string avi = "";
    protected string keyid;
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        // With no keyid in the request, title, avi and keyid stay empty.
        if (keyid != null)
        {
            if (keyid.Length > 0)
            {
                title = "编辑知识";
            }
            else
            {
                title = "添加知识";
                 // Picks the highest know_01 among rows whose know_04 equals the URL-decoded
                 // userNetName cookie. If there is no such row, keyid stays empty.
                 object o = cbClass.DataClass.ExecuteScalar("select top 1 know_01 from tbknow where know_04=@know_04 order by know_01 desc",
                     new object[][] { new object[] { "know_04", System.Data.DbType.String, 0, Server.UrlDecode(cbClass.cookies.userNetName) } });
                 if (o != null)
                 {
                     keyid = o.ToString();
                 }
            }
        }
        Title = title;
        // A four-character title gives avi its first two characters.
        if (title.Length > 2)
        {
            avi = title.Substring(0,2);
        }
    }
}
