public partial class manager_tree_merchant_sort
{
    protected global::System.Web.UI.WebControls.Repeater rp_title;

    protected global::System.Web.UI.WebControls.Repeater rp_tree;

    protected global::System.Web.UI.WebControls.TextBox txt_name;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::control_dropTree drop;

    protected global::System.Web.UI.WebControls.TextBox txt_brand;

    protected global::System.Web.UI.WebControls.Label l_check;

    protected global::System.Web.UI.WebControls.Button bt_add;

    protected global::System.Web.UI.WebControls.Button bt_edit;
}
