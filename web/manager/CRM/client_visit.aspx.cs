/*
 * Deletes one visit record when delid is supplied. It then lists, newest id first and paged
 * through PageGo1, the visit records whose client_call_05 equals the current user's name from the
 * cookie.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using cbClass;

public partial class manager_CRM_client_visit : cbClass.manager
{
    protected Label l_tit;
    protected Repeater rp;
    protected control_pageGo PageGo1;

    protected void Page_Load(object sender, EventArgs e)
    {
        string delid = Request["delid"];
       
        // The delete runs before the list query, so the list already omits the removed record. Its
        // result is not checked and no message is shown.
        if (delid != null)
        {

            string sql = "delete from tbclient_call where client_call_01=@client_call_01";
            DataClass.ExecuteNonQuery(sql, new object[][]{
                new object[]{"client_call_01",DbType.String,0,delid}
            });
        }

        string strsql = "select client_call_01 as 编号,client_call_02  as 联系人,client_call_03  as 联系主题,client_call_04  as 回访方式,client_call_05  as 处理人,client_call_06  as 状态,client_call_07  as 联系时间,client_call_08  as 处理时间 from tbclient_call where client_call_05=@client_call_05";
        object[][] ps = new object[][]{
                new object[]{"client_call_05",DbType.String,0,Server.UrlDecode(cookies.userNetName)}
            };

        strsql += " order by client_call_01 desc";
        rp.DataSource = PageGo1.getData(strsql, ps);
        rp.DataBind();
        
    }
}
