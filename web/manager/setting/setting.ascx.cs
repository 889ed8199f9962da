/*
 * User control showing a navigation text; assigning SetNav stores the value and copies it straight
 * into the l_nav label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class manager_setting_setting : System.Web.UI.UserControl
{
	private string setNav;
	public string SetNav
	{
		get
		{
			return setNav;
		}
		set
		{
			setNav = value;
			l_nav.Text = setNav;
		}
	}


	protected void Page_Load(object sender, EventArgs e)
	{

	}


}
