using System;
using System.Web.UI;

namespace cbClass
{
    /// <summary>
    /// 管理页面基类: a visitor who has not signed in is sent to the sign-in page.
    /// </summary>
    public class manager : Page
    {
        protected override void OnPreInit(EventArgs e)
        {
            if (cookies.userID == "")
            {
                Response.Write("<script>top.location.href='/login.aspx';</script>");
                Response.End();
                return;
            }
            base.OnPreInit(e);
        }
    }
}
