public partial class manager_user_password
{
    protected global::System.Web.UI.WebControls.TextBox txt_oldpass;
    protected global::System.Web.UI.WebControls.TextBox txt_newpass;
    protected global::System.Web.UI.WebControls.TextBox txt_passOK;
    protected global::System.Web.UI.WebControls.Button bt_submtit;
}
