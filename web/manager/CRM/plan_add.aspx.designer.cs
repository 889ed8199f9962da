public partial class manager_CRM_plan_add
{
    protected global::System.Web.UI.WebControls.TextBox plan_02;
    protected global::System.Web.UI.WebControls.TextBox plan_04;
    protected global::System.Web.UI.WebControls.TextBox plan_07;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected global::System.Web.UI.WebControls.Button bt_save;
}
