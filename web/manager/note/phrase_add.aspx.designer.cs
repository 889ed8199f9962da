public partial class manager_note_phrase_add
{
    protected global::System.Web.UI.WebControls.Label l_tit;
    protected global::System.Web.UI.WebControls.TextBox phrase_02;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
