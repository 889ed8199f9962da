/*
 * Shows one tbfile record: the keyid from the request selects the row by file_01, and the page
 * binds its markup only when that row exists.
 */
using System;
using System.Data;
using cbClass;
using System.Web.Profile;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manager_desktop_file_show : manager
{
    protected DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        string keyid = Request["keyid"];
        if (keyid != null)
        {
            dt = DataClass.GetTable("select * from tbfile where file_01=@file_01", new object[][]{
                new object[]{"file_01",DbType.String,0,keyid}
            });
            // Binding is skipped when no row matches, so markup that reads dt never runs against
            // an empty table.
            if (dt.Rows.Count > 0)
            {
                Page.DataBind();
            }
        }
    }
}
