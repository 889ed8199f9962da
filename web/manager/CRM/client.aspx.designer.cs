public partial class manager_CRM_client
{
    protected global::System.Web.UI.WebControls.Repeater rp_title;
    protected global::System.Web.UI.WebControls.Label l_tit;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::control_pageGo PageGo1;
}
