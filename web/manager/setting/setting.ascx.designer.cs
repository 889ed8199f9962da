public partial class manager_setting_setting
{
    protected global::System.Web.UI.WebControls.Label l_nav;
}
