/*
 * Lists the contacts of the client given by keyid from tbclient_linkman. Any contacts named in
 * delid are deleted first. The remaining rows are then fetched through PageGo1.getData, newest id
 * first, and bound to the repeater rp.
 */
using System;
using System.Data;

using cbClass;

public partial class manager_CRM_client_info_home : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string textCmd = "";
        string keyid = Request["keyid"];

        string delid = Request["delid"];
        if (delid != null)
        {
            textCmd = "delete from tbclient_linkman where client_linkman_01=@client_linkman_01";
            // Leading and trailing commas are trimmed before splitting, so "3,5," yields "3" and
            // "5", and each id is deleted by its own statement.
            string[] dels = delid.Trim(',').Split(',');
            int num = 0;
            for (int i = 0; i < dels.Length; i++)
            {
                object[][] dbParams = new object[][] { new object[] { "delid",DbType.String,0 ,dels[i]} };
                if (DataClass.ExecuteNonQuery(textCmd, dbParams) > 0)
                {
                    num++;
                }
            }
        }
        // The query runs after any deletion, so the rows just removed never appear in the list.
        string selCmd = "select client_linkman_01 as 编号,client_linkman_03  as 联系人,client_linkman_04  as 性别,client_linkman_08  as 职位,client_linkman_09  as 联系电话,client_linkman_10  as 联系手机,client_linkman_12  as 联系QQ,client_linkman_11  as 电子邮件 from tbclient_linkman where client_01=@client01";
        object[][] selParams = new object[][] { new object[] { "client01",DbType.String,0, keyid }};

        selCmd += " order by client_linkman_01 desc";

        rp.DataSource = PageGo1.getData(selCmd, selParams);
        rp.DataBind();
    }
}
