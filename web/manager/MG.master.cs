/*
 * Code-behind for a master page that adds no load-time logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class manager_MG : System.Web.UI.MasterPage
{
    /// <summary>
    /// Handles the Load event, but its body is empty, so nothing runs here.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {        
    }
}
