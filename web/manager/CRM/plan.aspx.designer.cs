public partial class manager_CRM_plan
{
    protected global::System.Web.UI.WebControls.Label l_tit;
    protected global::System.Web.UI.WebControls.TextBox dateStart;
    protected global::System.Web.UI.WebControls.TextBox dateEnd;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::control_pageGo PageGo1;
}
