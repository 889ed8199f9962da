/*
 * Lists the contact log entries of the client named by keyid, newest first, through the PageGo1
 * pager. When delid is present, the log entries it names are deleted first, one statement per id,
 * before the list is queried.
 */
namespace ASP {
    using cbClass;
    using System;
    using System.Data;


    public partial class manager_CRM_client_info_lx : manager {
    

        protected void Page_Load(object sender, EventArgs e) {
            string sql = null;
            object[][] dbParamList;
            
            //删除联系记录
            string delid = Request["delid"];
            if (delid != null) {
                sql = "delete from tbclient_linklog where client_linklog_01=@client_linklog_01";
                // Outer commas are trimmed before splitting, so "3,5," gives the ids 3 and 5 with
                // no empty entry.
                string[] ids= delid.Trim(',').Split(',');
                int num = 0;
                for(int i=0;i<ids.Length;i++){
                    dbParamList = new object[][]{
					new object[]{"delid",DbType.String,0, ids[i]}
				};
                    if (DataClass.ExecuteNonQuery(sql, dbParamList) > 0)
                    {
                        num++;
                    }
                }


            }



            //根据跳过来的客户编号，查询联系记录
            sql = "select client_linklog_01 as 编号,client_linklog_06  as 主题,client_linklog_08  as 方式,client_linklog_09  as 类别,client_linklog_11  as 执行人,client_linklog_04  as 联系时间,client_linklog_10  as 联系描述 from tbclient_linklog where client_01=@client01";

            // The list query always runs after any deletions, so the repeater shows the log as it
            // stands after them.
            dbParamList = new object[][]{
					new object[]{"client01",DbType.String,0,Request["keyid"]}
				};
             sql += " order by client_linklog_01 desc";
            rp.DataSource = PageGo1.getData(sql, dbParamList);
            rp.DataBind();
      
          
        }
    }
}
