public partial class manager_note_list
{
    protected global::System.Web.UI.WebControls.TextBox txtsear;
    protected global::System.Web.UI.WebControls.Repeater rp;
    protected global::control_pageGo PageGo1;
}
