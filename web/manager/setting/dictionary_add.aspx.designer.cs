public partial class manager_setting_dictionary_add
{
    protected global::System.Web.UI.WebControls.Repeater rp_title;
    protected global::System.Web.UI.WebControls.Label l_title;
    protected global::System.Web.UI.WebControls.TextBox txt_name;
    protected global::System.Web.UI.WebControls.Literal l_select;
    protected global::System.Web.UI.WebControls.Button bt_edit;
}
