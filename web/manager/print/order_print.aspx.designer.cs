public partial class manager_print_order_print
{
    protected global::System.Web.UI.WebControls.TextBox boxStart;
    protected global::System.Web.UI.WebControls.TextBox boxEnd;
    protected global::System.Web.UI.WebControls.TextBox boxSort;
    protected global::System.Web.UI.WebControls.TextBox boxBrand;
    protected global::control_dropTree drop_sort;
    protected global::control_dropTree drop_brand;
    protected global::Microsoft.Reporting.WebForms.ReportViewer rv;
}
