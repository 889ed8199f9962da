/*
 * Loads one contact row from tbclient_linkman, together with the client_02 value of its client
 * through a left join. It binds the page to that row on the first request only.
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


public partial class manager_CRM_client_man_show : cbClass.manager
{
    private string keyid;
    protected DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        // Postbacks skip bind, so the row is read and bound once.
        if (!Page.IsPostBack)
        {
            this.bind();
        }
    }
    private void bind()
    {
        if (keyid != null)
        {
            //绑定
            string s = "select a.*,b.client_02 from tbclient_linkman a left join tbclient b on a.client_01=b.client_01 where client_linkman_01=@client_linkman_01";
            object[][] p = new object[1][];
            p[0] = new object[] { "client_linkman_01", DbType.String, 0, keyid };
            dt = DataClass.GetTable(s, p);
            // When keyid is missing or no row matches, dt stays empty and Page.DataBind is
            // skipped, so binding expressions never run against an empty table.
            if (dt.Rows.Count > 0)
            {
                this.Page.DataBind();
            }
        }
    }
}
