public partial class manager_user_userMana
{
    protected global::System.Web.UI.WebControls.Label l_tit;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::control_pageGo PageGo1;
}
