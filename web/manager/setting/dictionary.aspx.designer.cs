public partial class manager_setting_dictionary
{
    protected global::System.Web.UI.WebControls.Repeater rp_title;
    protected global::System.Web.UI.WebControls.Label l_title;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::control_pageGo PageGo1;
    protected global::System.Web.UI.WebControls.Button bt_order;
}
