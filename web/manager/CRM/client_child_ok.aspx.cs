/*
 * Sets the page title from the title request value: it decodes the value, strips the word 成功 and
 * HTML-encodes the result again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class manager_CRM_client_child_ok : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = Server.HtmlEncode(Server.HtmlDecode(Request["title"]).Replace("成功",""));
    }
}
