namespace ASP
{
    public partial class manager_CRM_order_userAdd
    {
        protected global::System.Web.UI.WebControls.Label l_tit;
        protected global::System.Web.UI.WebControls.Button bt_save;
        protected global::System.Web.UI.WebControls.TextBox client_02;
        protected global::System.Web.UI.WebControls.TextBox client_04;
        protected global::System.Web.UI.WebControls.TextBox client_05;
        protected global::System.Web.UI.WebControls.TextBox client_06;
        protected global::System.Web.UI.WebControls.TextBox client_07;
        protected global::System.Web.UI.WebControls.TextBox client_08;
        protected global::System.Web.UI.WebControls.TextBox client_09;
        protected global::System.Web.UI.WebControls.TextBox client_10;
        protected global::System.Web.UI.WebControls.TextBox client_11;
        protected global::System.Web.UI.WebControls.TextBox client_12;
        protected global::System.Web.UI.WebControls.TextBox client_101;
        protected global::System.Web.UI.WebControls.TextBox client_102;
        protected global::System.Web.UI.WebControls.TextBox client_103;
        protected global::System.Web.UI.WebControls.TextBox client_108;
        protected global::control_dropTree drop_city;
        protected global::System.Web.UI.WebControls.Literal label_15;
        protected global::System.Web.UI.WebControls.Literal label_104;
        protected global::System.Web.UI.WebControls.Literal label_105;
        protected global::System.Web.UI.WebControls.Literal label_106;
        protected global::System.Web.UI.WebControls.Literal label_107;
    }
}
