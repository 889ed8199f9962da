public partial class manager_CRM_order_add
{
    protected global::System.Web.UI.WebControls.Label l_tit;
    protected global::System.Web.UI.WebControls.Label l_option;
    protected global::System.Web.UI.WebControls.Literal label_11;
    protected global::System.Web.UI.WebControls.Literal label_12;
    protected global::System.Web.UI.WebControls.TextBox order_02;
    protected global::System.Web.UI.WebControls.TextBox order_03;
    protected global::System.Web.UI.WebControls.TextBox order_04;
    protected global::System.Web.UI.WebControls.TextBox order_05;
    protected global::System.Web.UI.WebControls.TextBox order_06;
    protected global::System.Web.UI.WebControls.TextBox order_07;
    protected global::System.Web.UI.WebControls.TextBox order_08;
    protected global::System.Web.UI.WebControls.TextBox order_09;
    protected global::System.Web.UI.WebControls.TextBox order_10;
    protected global::System.Web.UI.WebControls.TextBox order_13;
    protected global::System.Web.UI.WebControls.TextBox order_15;
    protected global::System.Web.UI.WebControls.TextBox order_16;
    protected global::System.Web.UI.WebControls.TextBox order_17;
    protected global::System.Web.UI.WebControls.TextBox client_01;
    protected global::System.Web.UI.WebControls.TextBox txtopener;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
