public partial class manager_CRM_order_edit
{
    protected global::System.Web.UI.WebControls.Label l_option;
    protected global::System.Web.UI.WebControls.Literal label_11;
    protected global::System.Web.UI.WebControls.Literal label_12;
    protected global::System.Web.UI.WebControls.TextBox order_13;
    protected global::System.Web.UI.WebControls.TextBox order_16;
    protected global::System.Web.UI.WebControls.TextBox order_17;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::System.Web.UI.WebControls.Label statNum;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
