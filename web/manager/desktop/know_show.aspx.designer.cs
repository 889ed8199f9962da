public partial class manager_desktop_know_show
{
    protected global::System.Web.UI.WebControls.Repeater rp_title;
}
