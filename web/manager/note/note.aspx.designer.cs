public partial class manager_note_note
{
    protected global::System.Web.UI.WebControls.TextBox txt_mobile;
    protected global::System.Web.UI.WebControls.TextBox txtCon;
}
