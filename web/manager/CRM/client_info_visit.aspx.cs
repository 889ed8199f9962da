/*
 * Shows the visit records of the client given by keyid from tbclient_call. A record named by delid
 * is deleted before the query, so the bound list, newest id first, never includes it.
 */
using System;
using System.Data;

using cbClass;

public partial class manager_CRM_client_info_visit : cbClass.manager
{
   protected void Page_Load(object sender, EventArgs e)
    {
        string keyid = Request["keyid"];
        string delid = Request["delid"];

        if (delid != null)
        {
            string strCmd = "delete from tbclient_call where client_call_01=@client_call_01";
            // Here delid is passed whole as one id; a comma-separated list is not split as it is
            // on the contacts page.
            object[][] dbParams = new object[][] { new object[] { "client_call_01",DbType.String,0, delid}};
            DataClass.ExecuteNonQuery(strCmd, dbParams);
        }
        string selCmd = "select client_call_01 as 编号,client_call_02  as 联系人,client_call_03  as 联系主题,client_call_04  as 回访方式,client_call_05  as 处理人,client_call_06  as 状态,client_call_07  as 联系时间,client_call_08  as 处理时间 from tbclient_call where client_01=@client_01";
        object[][] selParams = new object[][] { new object[] { "client_01",DbType.String,0, keyid}};

        selCmd += " order by client_call_01 desc";

        rp.DataSource = PageGo1.getData(selCmd, selParams);
        rp.DataBind();

    }
}
