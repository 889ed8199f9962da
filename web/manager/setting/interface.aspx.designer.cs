public partial class manager_setting_interface
{
    protected manager_setting_setting Setting1;
    protected System.Web.UI.WebControls.TextBox txt_user001;
    protected System.Web.UI.WebControls.TextBox txt_pass001;
    protected System.Web.UI.WebControls.TextBox txt_IncCode004;
    protected System.Web.UI.WebControls.TextBox txt_user004;
    protected System.Web.UI.WebControls.TextBox txt_pass004;
    protected System.Web.UI.WebControls.TextBox txt_user002;
    protected System.Web.UI.WebControls.TextBox txt_pass002;
    protected System.Web.UI.WebControls.TextBox txt_user003;
    protected System.Web.UI.WebControls.TextBox txt_pass003;
    protected System.Web.UI.WebControls.TextBox txt_url003;
    protected System.Web.UI.WebControls.Button bt_link;
    protected System.Web.UI.WebControls.Label l_text;
}
