/*
 * Picks the title of a client confirmation page from the keyid query value. A non-empty keyid
 * means editing, and an empty keyid means adding. In the adding case keyid is replaced with the
 * largest client_01 in tbclient.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using cbClass;


public partial class manager_CRM_client_ok : cbClass.manager
{
    protected string title = "";
    protected string avi = "";
    protected string keyid;

    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        if (keyid != null)
        {
            if (keyid.Length > 0)
            {
                title = "编辑客户";
            }
            else
            {
                title = "添加客户";
                // Taking the first row in descending order returns the highest client_01, which is
                // treated as the newly added client.
                object id = DataClass.ExecuteScalar("select top 1 client_01 from tbclient order by client_01 desc");
                if (id != null)
                {
                    keyid = id.ToString();
                }
            }
        }
        this.Title = title;
        // Both titles are four characters long, so avi gets their first two characters. Without a
        // keyid the title stays empty, and so does avi.
        if (title.Length > 2)
        {
            avi = title.Substring(0, 2);
        }
    }
}
