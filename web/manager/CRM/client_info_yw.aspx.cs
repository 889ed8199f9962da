/*
 * Deletes one order when asked, then lists the orders of one client. When delid is present, the
 * matching tborder row is removed first. Only if that delete affected a row are its product lines
 * in tborder_list removed and a success message shown. The orders whose client_01 equals keyid are
 * then fetched through PageGo1 and bound to rp, with Chinese column aliases as headers.
 */
using System;
using System.Data;
using System.Data.OleDb;
using cbClass;

public partial class manager_CRM_client_info_yw : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //删除
        string delid = Request["delid"];
        if (delid != null)
        {
            string cmdstr = "delete from tborder where order_01=@delid";
            object[][] parameter = new object[][]{
                new object[] { "delid", DbType.String,0,delid}	
            };
            // The same parameter array is reused for the tborder_list delete, because both
            // statements bind the one @delid value.
            if (DataClass.ExecuteNonQuery(cmdstr, parameter) > 0)
            {
                //删除产品列表
                cmdstr = "delete from tborder_list where order_01=@delid";
                DataClass.ExecuteNonQuery(cmdstr, parameter);
                cbClass.staticClass.messBox(this, "删除成功");
            }
        }

        string keyid = Request["keyid"];
        string sqlstr = "select order_01 as 编号,order_02 as 流水号,order_03 as 主题,order_04 as 客户名,order_05 as 联系人,order_06 as 联系电话,order_15 as 付款,order_07 as 出售时间,client_01 as 客户id from tborder where client_01=@client_01";
        object[][] pars = new object[][]{
                new object[] { "client_01", DbType.String,0,keyid}	
            };
        rp.DataSource = PageGo1.getData(sqlstr, pars);
        rp.DataBind();
    }
   
   
}
