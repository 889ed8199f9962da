/*
 * Lists sales opportunities from tbhap, newest hap_03 first, after deleting any rows whose IDs
 * arrive comma-separated in delid. A keyid value limits the list to one client. PageGo1 pages the
 * query for rp.
 */
using System;
using System.Collections;
using System.Data;

using cbClass;

public partial class manager_CRM_client_info_jh : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string textCmd = "";
        string delid = Request["delid"];
        if (delid != null)
        {
            textCmd = "delete from tbhap where hap_01=@delid";
            // Trimming stray commas first keeps "3,4," from producing an empty ID.
            string[] dels = delid.Trim(',').Split(',');
            int num = 0;
            for (int i = 0; i < dels.Length; i++)
            {
                object[][] dbParams = new object[][] { new object[] { "delid",DbType.String,0,dels[i]} };
                if (DataClass.ExecuteNonQuery(textCmd, dbParams) > 0)
                {
                    num++;
                }
            }
            if (num > 0)
            {
                staticClass.messBox(this, "删除成功");
            }
        }
        string selCmd = "select hap_01 as 编号,hap_02 as 机会主题,hap_13 as 阶段,hap_15 as 来源,hap_16 as 状态,hap_09 as 发现时间,hap_14 as 可能性,hap_04 as 负责人,hap_07 as 客户,client_01 as 客户id from tbhap";
        string keyid = Request["keyid"];
        ArrayList selParams = new ArrayList();
        // Without keyid the query has no where clause, so every opportunity is listed.
        if (keyid != null) { selCmd += " where client_01=@client_01"; selParams.Add(new object[] { "client_01", DbType.String, 0, keyid }); }

        selCmd += " order by hap_03 desc";

        rp.DataSource = PageGo1.getData(selCmd, selParams);
        rp.DataBind();
    }
}
