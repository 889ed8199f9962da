public partial class manager_CRM_client_client_pactAdd
{
    protected global::System.Web.UI.WebControls.TextBox pact_02;
    protected global::System.Web.UI.WebControls.Literal label_03;
    protected global::System.Web.UI.WebControls.TextBox pact_04;
    protected global::System.Web.UI.WebControls.TextBox pact_05;
    protected global::System.Web.UI.WebControls.TextBox pact_06;
    protected global::System.Web.UI.WebControls.TextBox pact_07;
    protected global::System.Web.UI.WebControls.TextBox pact_10;
    protected global::System.Web.UI.WebControls.TextBox pact_11;
    protected global::System.Web.UI.WebControls.TextBox pact_13;
    protected global::control_upFile UpFile1;
    protected global::System.Web.UI.WebControls.Label l_file;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
