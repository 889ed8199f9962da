/*
 * Lists the contracts in tbpact that belong to the client in the keyid query value, newest first.
 * If a delid value is present, that contract is deleted first. Because the delete runs before the
 * query, the removed row never appears in the bound list.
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


public partial class manager_CRM_client_info_cc : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string keyid = Request["keyid"];
        string delid = Request["delid"];
        // Any non-null delid triggers the delete, including an empty string.
        if (delid != null)
        {
            string sql = "delete from tbpact where pact_01=@pact_01";
            object[][] parms = new object[][] { new object[] { "pact_01", DbType.String, 0, delid } };
            DataClass.ExecuteNonQuery(sql, parms);
        }
        //绑定
        string s = "select pact_01 as 编号,pact_02  as 合同编号,pact_03  as 合同分类,pact_04  as 合同名称,pact_05  as 用户名称,pact_06  as 签约人,pact_07  as 签约时间,pact_08  as 录入人,pact_09  as 录入时间 from tbpact where client_01=@client_01";
        object[][] p = new object[1][];
        p[0] = new object[] { "client_01", DbType.String, 0, keyid };

        // The ordering has to be appended before the finished text and its parameters go to
        // PageGo1.getData, whose result becomes the repeater's data source.
        s += " order by pact_01 desc";
        rp.DataSource = this.PageGo1.getData(s, p);
        rp.DataBind();
    }
}
