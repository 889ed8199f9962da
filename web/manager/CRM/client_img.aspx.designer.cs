public partial class manager_CRM_client_img
{
    protected global::System.Web.UI.WebControls.TextBox dateStart;
    protected global::System.Web.UI.WebControls.TextBox dateEnd;
    protected global::System.Web.UI.WebControls.RadioButtonList radio_style;
    protected global::System.Web.UI.WebControls.RadioButtonList radio_pole;
    protected global::System.Web.UI.WebControls.Button bt_stat;
    protected global::System.Web.UI.WebControls.Panel Panel1;
}
