public partial class manager_CRM_client_client_linkLogAdd
{
    protected global::System.Web.UI.WebControls.TextBox client_01;
    protected global::System.Web.UI.WebControls.TextBox client_linklog_02;
    protected global::System.Web.UI.WebControls.TextBox client_linklog_03;
    protected global::System.Web.UI.WebControls.TextBox client_linklog_04;
    protected global::System.Web.UI.WebControls.TextBox client_linklog_05;
    protected global::System.Web.UI.WebControls.TextBox client_linklog_06;
    protected global::System.Web.UI.WebControls.Literal label_08;
    protected global::System.Web.UI.WebControls.TextBox client_linklog_09;
    protected global::System.Web.UI.WebControls.TextBox client_linklog_10;
    protected global::System.Web.UI.WebControls.TextBox client_linklog_11;
    protected global::System.Web.UI.WebControls.CheckBox check_wait;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
