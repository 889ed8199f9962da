/*
 * Shows one client by reading its tbclient row, left-joined to tbcity on city_01, and data-binds
 * the page when a row comes back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using cbClass;


public partial class manager_CRM_client_show : cbClass.manager
{
    protected String keyid = "";
    protected DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        //绑定
        string s = "select * from tbclient a left join tbcity b on a.city_01=b.city_01 where client_01=@keyid";
        object[][] p = new object[1][];
        // Here the key is sent as a 4-byte Int32, not as a string. Binding happens on every
        // request, postbacks included, because there is no IsPostBack check.
        p[0] = new object[] { "keyid", DbType.Int32, 4, keyid };
        dt = DataClass.GetTable(s, p);
        if (dt.Rows.Count > 0)
        {
            this.Page.DataBind();
        }
    }
}
