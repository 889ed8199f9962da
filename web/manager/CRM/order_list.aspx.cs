/*
 * Shows order line items, newest first. With a non-empty keyid it shows the lines of that order;
 * otherwise it shows the lines of the current user taken from the cookie. The query runs on every
 * request, postbacks included.
 */
namespace ASP {
    using cbClass;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;


    public partial class manager_CRM_order_list : manager {
        protected DataTable dt_child = new DataTable();
        private string keyid = "";
      


        protected void Page_Load(object sender, EventArgs e) {
            keyid = Request["keyid"];
            bind();
        }

        private void bind()
        {
            // A fresh table each call, so rows never carry over between binds.
            dt_child = new DataTable();

            //绑定报价产品
           
                string sql = null;
                var dbParamList = new object[][]{
					new object[]{"user_01",DbType.String,0,cookies.userID}
				};
                sql = "select order_list_01 as 编号,order_list_02 as 产品名称,order_list_03 as 数量,order_list_04 as 定价,order_list_05 as 小计 from tborder_list where user_01=@user_01";
                // Both null and an empty keyid fall back to the per-user query.
                if (keyid != null && keyid !="")
                {
                    // The user parameter list is replaced, not extended, so the order query
                    // carries only @order_01.
                    dbParamList = new object[][]{
					new object[]{"order_01",DbType.String,0,keyid}
				};
                    sql = "select order_list_01 as 编号,order_list_02 as 产品名称,order_list_03 as 数量,order_list_04 as 定价,order_list_05 as 小计 from tborder_list where order_01=@order_01";
                }

                sql += " order by order_list_01 desc";
               dt_child = DataClass.GetTable(sql, dbParamList);
               rp.DataSource = dt_child;
               rp.DataBind();


        }

      
        protected void Button1_Click(object sender, EventArgs e)
        {

        }
    }
}
