/*
 * Sets the page title and its two-character prefix avi from the keyid query value. A non-empty
 * keyid means an edit. An empty one means a message was just published, so keyid becomes the
 * current user's newest message_01.
 */
using System;
using cbClass;
using System.Web.Profile;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manager_desktop_mess_ok : manager
{
    protected string keyid;
    protected string title = "";
    protected string avi = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        if (keyid != null)
        {
            if (keyid.Length > 0)
            {
                title = "编辑通知";
            }
            else
            {
                title = "发布通知";
                object rv = DataClass.ExecuteScalar("select top 1 message_01 from tbmessage where user_01=@user_01 order by message_01 desc",
                    new object[][] { new object[] { "user_01", System.Data.DbType.Int32, 4, cookies.userID } });
                if (rv != null)
                {
                    keyid = rv.ToString();
                }
            }
        }
        Page.Title = title;
        // With no keyid at all, title stays empty and so does avi.
        if (title.Length > 2)
        {
            avi = title.Substring(0, 2);
        }
    }
}
