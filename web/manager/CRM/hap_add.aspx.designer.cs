public partial class manager_CRM_hap_add
{
    protected global::System.Web.UI.WebControls.TextBox hap_02;
    protected global::System.Web.UI.WebControls.TextBox hap_04;
    protected global::System.Web.UI.WebControls.TextBox hap_05;
    protected global::System.Web.UI.WebControls.TextBox hap_07;
    protected global::System.Web.UI.WebControls.TextBox client_01;
    protected global::System.Web.UI.WebControls.TextBox hap_08;
    protected global::System.Web.UI.WebControls.TextBox hap_09;
    protected global::System.Web.UI.WebControls.TextBox hap_10;
    protected global::System.Web.UI.WebControls.TextBox hap_11;
    protected global::System.Web.UI.WebControls.TextBox hap_12;
    protected global::System.Web.UI.WebControls.Literal label_13;
    protected global::System.Web.UI.WebControls.TextBox hap_14;
    protected global::System.Web.UI.WebControls.Literal label_15;
    protected global::System.Web.UI.WebControls.Literal label_16;
    protected global::System.Web.UI.WebControls.TextBox txtopener;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
