public partial class manager_CRM_client_info_yw
{
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::control_pageGo PageGo1;
}
