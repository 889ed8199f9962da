public partial class manager_note_listmobile
{
    protected global::System.Web.UI.WebControls.TextBox dateStart;
    protected global::System.Web.UI.WebControls.TextBox dateEnd;
    protected global::System.Web.UI.WebControls.TextBox txt_name;
    protected global::System.Web.UI.WebControls.TextBox txt_phone;
    protected global::System.Web.UI.WebControls.Repeater rp_client;
    protected global::System.Web.UI.WebControls.Repeater rp_user;
    protected global::control_pageGo PageGo1;
    protected global::control_pageGo PageGo2;
}
