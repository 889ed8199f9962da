public partial class manager_CRM_order
{
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::control_pageGo PageGo1;
}
