public partial class mTop
{
    protected global::System.Web.UI.WebControls.Label l_user;
}
