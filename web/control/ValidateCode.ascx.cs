/*
 * Exposes the session value under "ValidateCodeCheck" as a read-only string; the control does
 * nothing on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class control_ValidateCode : System.Web.UI.UserControl
{
    public string GetValidateCode
    {
        get
        {
            if (this.Session["ValidateCodeCheck"] != null)
            {
                return this.Session["ValidateCodeCheck"].ToString();
            }
            // An absent session key yields an empty string, so callers never receive null.
            return "";
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
