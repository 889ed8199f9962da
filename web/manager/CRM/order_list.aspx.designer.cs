namespace ASP
{
    public partial class manager_CRM_order_list
    {
        protected global::System.Web.UI.WebControls.Repeater rp;
    }
}
