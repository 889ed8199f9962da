/*
 * Reads the single tbhap row whose hap_01 equals the keyid query value and binds the page to it.
 * Nothing is bound when keyid is missing or no row matches.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class manager_CRM_hap_show : cbClass.manager
{
    protected DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        string keyid = Request["keyid"];
        if (keyid != null)
        {
            //绑定
            string s = "select * from tbhap where hap_01=@hap_01";
            object[][] p = new object[1][];
            p[0] = new object[] { "hap_01", DbType.String, 0, keyid };
            // The key goes in as a string parameter, and binding repeats on every request,
            // postbacks included.
            dt = DataClass.GetTable(s, p);
            if (dt.Rows.Count > 0)
            {
                this.Page.DataBind();
            }
        }
    }
}
