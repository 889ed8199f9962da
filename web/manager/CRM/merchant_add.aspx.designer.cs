public partial class manager_CRM_merchant_add
{
    protected global::System.Web.UI.WebControls.Label l_option;
    protected global::System.Web.UI.WebControls.Literal l_unit;
    protected global::System.Web.UI.WebControls.TextBox merchant_02;
    protected global::System.Web.UI.WebControls.TextBox merchant_03;
    protected global::System.Web.UI.WebControls.TextBox merchant_04;
    protected global::System.Web.UI.WebControls.TextBox merchant_05;
    protected global::System.Web.UI.WebControls.TextBox merchant_06;
    protected global::System.Web.UI.WebControls.TextBox merchant_07;
    protected global::System.Web.UI.WebControls.TextBox merchant_09;
    protected global::System.Web.UI.WebControls.TextBox merchant_10;
    protected global::System.Web.UI.WebControls.TextBox merchant_11;
    protected global::System.Web.UI.WebControls.CheckBox check_12;
    protected global::System.Web.UI.WebControls.Image pic_13;
    protected global::System.Web.UI.WebControls.TextBox merchant_14;
    protected global::System.Web.UI.WebControls.TextBox merchant_15;
    protected global::control_dropTree drop;
    protected global::control_upFile UpFile1;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
