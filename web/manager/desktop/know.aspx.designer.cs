public partial class manager_desktop_know
{
    protected global::System.Web.UI.WebControls.Repeater rp_title;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::control_pageGo PageGo1;
}
