/*
 * Page whose load handler does nothing; keyid is declared for the page but is not set in this
 * code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class manager_CRM_setting_ok : cbClass.manager
{
	protected string keyid;
	protected void Page_Load(object sender, EventArgs e)
	{
	}
}
