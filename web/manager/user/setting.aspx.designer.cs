public partial class manager_user_setting
{
    protected global::System.Web.UI.WebControls.TextBox user_03;
    protected global::System.Web.UI.WebControls.TextBox user_07;
    protected global::System.Web.UI.WebControls.TextBox user_08;
    protected global::System.Web.UI.WebControls.TextBox user_09;
    protected global::System.Web.UI.WebControls.TextBox user_10;
    protected global::System.Web.UI.WebControls.TextBox user_11;
    protected global::System.Web.UI.WebControls.TextBox user_12;
    protected global::System.Web.UI.WebControls.TextBox user_13;
    protected global::System.Web.UI.WebControls.TextBox user_20;
    protected global::System.Web.UI.WebControls.Image imgPhoto;
    protected global::control_upFile UpFile1;
    protected global::control_dropTree drop;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
