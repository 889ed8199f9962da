/*
 * Lists orders from tborder, newest by order_18 first. Passing delid deletes an order together
 * with its rows in tborder_list. Passing go filters the list by a keyword matched against serial
 * number, subject and customer name.
 */
using System;
using System.Collections;

using System.Data;
using cbClass;

public partial class manager_CRM_order : cbClass.manager
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
        string delId = Request["delid"];
        if (delId != null)
        {
            string textCmd = "delete from tborder where order_01=@delid"; //删除表内数据
            object[][] dbParams = new object[][] { new object[] { "delid",DbType.String,0, delId }};
            // Line items are removed and the message shown only when the order row itself was
            // deleted, so an unknown id changes nothing.
            if (DataClass.ExecuteNonQuery(textCmd, dbParams) > 0)
            {
                textCmd = "delete from tborder_list where order_01=@delid";
                DataClass.ExecuteNonQuery(textCmd, dbParams);//删除附表内的内容
                staticClass.messBox(this, "删除成功");
            }
        }

        string strCmd = "select order_01 as 编号,order_02 as 流水号,order_03 as 主题,order_04 as 客户名,order_05 as 联系人,order_06 as 联系电话,order_15 as 付款,order_07 as 出售时间 from tborder";
        ArrayList dbParams1 = new ArrayList();
        if (Request["go"] != null)
        {
            strCmd += " where (order_02 like @keyName or order_03 like @keyName or order_04 like @keyName)";
            // One @keyName parameter serves all three LIKE tests; the % wrapping makes it a
            // substring match, so go=abc matches "xabcx".
            dbParams1.Add(new object[] { "keyName", DbType.String, 0, "%" + Server.UrlDecode(Request["go"]) + "%" });
        }
        strCmd += " order by order_18 desc";


        rp.DataSource = PageGo1.getData(strCmd, dbParams1);
        rp.DataBind();
    }
}
