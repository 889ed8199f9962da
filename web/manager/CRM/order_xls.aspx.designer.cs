public partial class manager_CRM_order_xls
{
    protected global::System.Web.UI.WebControls.TextBox boxStart;
    protected global::System.Web.UI.WebControls.TextBox boxEnd;
    protected global::System.Web.UI.WebControls.TextBox boxSort;
    protected global::System.Web.UI.WebControls.TextBox boxBrand;
    protected global::control_dropTree drop_sort;
    protected global::control_dropTree drop_brand;
    protected global::System.Web.UI.WebControls.Panel PanPrint;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::System.Web.UI.WebControls.Label l_num;
    protected global::System.Web.UI.WebControls.Label l_price;
}
