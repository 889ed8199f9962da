namespace ASP
{
    public partial class manager_CRM_client_client_callAdd
    {
        protected global::System.Web.UI.WebControls.TextBox client_01;
        protected global::System.Web.UI.WebControls.TextBox client_call_02;
        protected global::System.Web.UI.WebControls.TextBox client_call_03;
        protected global::System.Web.UI.WebControls.Literal label_04;
        protected global::System.Web.UI.WebControls.TextBox client_call_05;
        protected global::System.Web.UI.WebControls.Literal label_06;
        protected global::System.Web.UI.WebControls.TextBox client_call_07;
        protected global::System.Web.UI.WebControls.TextBox client_call_08;
        protected global::System.Web.UI.WebControls.TextBox client_call_09;
        protected global::System.Web.UI.WebControls.Button bt_save;
    }
}
