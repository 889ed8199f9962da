public partial class manager_CRM_client_list
{
    protected global::System.Web.UI.WebControls.TextBox txtsear;
    protected global::System.Web.UI.WebControls.Button bt_search;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::control_pageGo PageGo1;
}
