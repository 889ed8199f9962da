public partial class manager_setting_user_add
{
    protected global::System.Web.UI.WebControls.TextBox user_02;
    protected global::System.Web.UI.WebControls.TextBox user_03;
    protected global::System.Web.UI.WebControls.TextBox user_04;
    protected global::System.Web.UI.WebControls.TextBox user_07;
    protected global::System.Web.UI.WebControls.TextBox user_08;
    protected global::System.Web.UI.WebControls.TextBox user_09;
    protected global::System.Web.UI.WebControls.TextBox user_10;
    protected global::System.Web.UI.WebControls.TextBox user_11;
    protected global::System.Web.UI.WebControls.TextBox user_12;
    protected global::System.Web.UI.WebControls.TextBox user_13;
    protected global::System.Web.UI.WebControls.TextBox user_15;
    protected global::System.Web.UI.WebControls.TextBox user_16;
    protected global::System.Web.UI.WebControls.TextBox user_17;
    protected global::System.Web.UI.WebControls.TextBox user_19;
    protected global::System.Web.UI.WebControls.TextBox user_20;
    protected global::System.Web.UI.WebControls.Image imgPhoto;
    protected global::control_upFile UpFile1;
    protected global::control_dropTree drop;
    protected global::control_dropTree dropbranch;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
