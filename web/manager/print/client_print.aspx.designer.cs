public partial class manager_print_client_print
{
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtid;
    protected global::Microsoft.Reporting.WebForms.ReportViewer rv;
}
