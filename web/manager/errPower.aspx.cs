/*
 * Renders only its markup, because Page_Load is empty and the page has no server-side logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class manager_errPower : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
