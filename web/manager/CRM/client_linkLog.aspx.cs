/*
 * Shows the contact log entries whose executor, client_linklog_11, equals the current user's
 * URL-decoded cookie name. Before listing, it runs a delete for each comma-separated ID in delid.
 * PageGo1 pages the query into rp.
 */
using System;
using System.Data;
using System.Data.OleDb;
using cbClass;

public partial class manager_CRM_client_linkLog : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //删除
        string sqlstr;
        object[][] pars;
        string delid = Request["delid"];
        if (delid != null)
        {
            sqlstr = "delete from tbclient_linklog where client_linklog_01=@client_linklog_01";

            // Leading and trailing commas are trimmed so "8,9," gives two IDs.
            string[] ids = delid.Trim(',').Split(',');
            int deln = 0;
            for (int j = 0; j < ids.Length; j++)
            {
                pars = new object[][]{
                    new object[] { "delid", DbType.String,0,ids[j]}	
                };
                if (DataClass.ExecuteNonQuery(sqlstr, pars) > 0) { deln++; }
            }
        }
        //设置语句
        sqlstr = "select client_linklog_01 as 编号,client_linklog_06  as 主题,client_linklog_08  as 方式,client_linklog_09  as 类别,client_linklog_11  as 执行人,client_linklog_04  as 联系时间,client_linklog_10  as 联系描述 from tbclient_linklog where client_linklog_11=@client_linklog_11";
        // pars is reassigned here, so the delete parameters never reach the select.
        pars = new object[][]{
                new object[] { "client_linklog_11", DbType.String,0,Server.UrlDecode(cookies.userNetName)}	
            };
         
        rp.DataSource = PageGo1.getData(sqlstr, pars);
        rp.DataBind();
    }
    
   
}
