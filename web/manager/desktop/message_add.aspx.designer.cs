public partial class manager_desktop_message_add
{
    protected global::System.Web.UI.WebControls.TextBox message_02;
    protected global::System.Web.UI.WebControls.Literal l_option;
    protected global::System.Web.UI.WebControls.Repeater rp_man;
    protected global::System.Web.UI.WebControls.TextBox message_06;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected global::control_upFile UpFile1;
    protected global::System.Web.UI.WebControls.Literal l_file;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
