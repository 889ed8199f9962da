public partial class error_delbox
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.HtmlControls.HtmlTable table2;
    protected System.Web.UI.WebControls.TextBox txt_user;
    protected System.Web.UI.WebControls.TextBox txt_validate;
    protected System.Web.UI.WebControls.Label lab_jh;
    protected System.Web.UI.WebControls.Button bt_validate;
    protected System.Web.UI.WebControls.Label lab_info;
}
