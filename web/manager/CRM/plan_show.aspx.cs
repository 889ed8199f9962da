/*
 * Reads one tbplan row by the keyid request value into dt. It binds the page only when that row
 * exists.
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
public class manager_CRM_plan_show : cbClass.manager
{
    protected DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        string keyid = Request["keyid"];
        if (keyid != null)
        {
            // The parameter entry lists name, DbType, 0 and value, the form DataClass takes in
            // these pages.
            string qStr = "select * from tbplan where plan_01=@plan_01";
            object[][] qPar = { 
                new object[]{"plan_01",DbType.String,0,keyid}
            };
            dt = cbClass.DataClass.GetTable(qStr, qPar);
            // With no match, dt stays an empty table and the page is not bound.
            if (dt.Rows.Count > 0)
            {
                this.Page.DataBind();
            }
        }
    }
}
