public partial class manager_desktop_file_add
{
    protected global::System.Web.UI.WebControls.TextBox file_02;
    protected global::System.Web.UI.WebControls.Literal l_option;
    protected global::System.Web.UI.WebControls.TextBox file_04;
    protected global::System.Web.UI.WebControls.TextBox file_05;
    protected global::System.Web.UI.WebControls.TextBox file_08;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected global::control_upFile UpFile1;
    protected global::System.Web.UI.WebControls.Literal l_file;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
