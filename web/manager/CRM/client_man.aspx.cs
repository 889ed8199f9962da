/*
 * Lists client contacts joined to their client name, newest id first. Before listing, it
 * optionally deletes the contact given by delid and filters by the go keyword.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;
public partial class manager_CRM_client_man : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql;
        object[][] param = null;

        // The delete runs before the select, so the removed row no longer appears in the same
        // response.
        string delid = Request["delid"];
        if (delid != null)
        {
            sql = "delete from tbclient_linkman where client_linkman_01=@client_linkman_01";
            param = new object[][]{
                new object[]{"client_linkman_01",DbType.String,0,delid}
            }; DataClass.ExecuteNonQuery(sql, param);
        }

        // The left join keeps contacts whose client_01 has no matching client. The aliases name
        // the result columns.
        sql = "select client_linkman_01 as 编号,client_02  as 业务员,client_linkman_03  as 联系人,client_linkman_04  as 性别,client_linkman_08  as 职位,client_linkman_09  as 联系电话,client_linkman_10  as 联系手机,client_linkman_12  as 联系QQ,client_linkman_11  as 电子邮件 from tbclient_linkman a left join tbclient b on a.client_01=b.client_01";

        ArrayList listParams = new ArrayList();
        // The go value is URL-decoded and matched as a substring against client name, contact name
        // and position through one shared keyName parameter.
        if (Request["go"] != null)
        {
            sql += " where (client_02 like @keyName or client_linkman_03 like @keyName or client_linkman_08 like @keyName)";
            listParams.Add(new object[] { "keyName", DbType.String, 0, "%" + Server.UrlDecode(Request["go"]) + "%" });
        }
        sql += " order by client_linkman_01 desc";
        rp.DataSource = PageGo1.getData(sql, listParams);
        rp.DataBind();
    }
}
