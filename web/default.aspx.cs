using System;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every request to this page is sent straight on to the login page.
        Response.Redirect("login.aspx");
    }
}
