/*
 * Lists sold order lines for finance. It can first delete one order header and its lines. It then
 * joins tborder with tborder_list, adds optional filters for date range, category and brand, binds
 * the rows, and shows the sums of quantity and amount.
 */
namespace ASP {
    using cbClass;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;


    public partial class manager_CRM_order_financing : manager {


        protected void Page_Load(object sender, EventArgs e) {
           
            string delid = Request["delid"]; //删除单号
            // The header is deleted first, and the lines go only when that delete affected a row;
            // both statements reuse the same @delid parameter list.
            if (delid != null)
            {
                //删除主表订单
                string sql = "delete from tborder where order_01=@delid";
               
                var dbParam = new object[][]{
					new object[]{"delid",DbType.String,0,delid}
				};
               

                //删除订单明细,在tborder_list
                if (DataClass.ExecuteNonQuery(sql, dbParam) > 0)
                {

                    sql = "delete from tborder_list where order_01=@delid";
                    DataClass.ExecuteNonQuery(sql, dbParam);
                    staticClass.messBox(this, "删除成功");
                }
            }



          
            // The category and brand drop controls are configured on every load, postbacks
            // included.
            drop_sort.TableName = "tbmerchant_sort";
            drop_brand.TableName = "tbtype";
            drop_brand.TreeClass = "09";
            // The always-true condition a.order_01>0 lets every optional filter below start with "
            // and".
            string sql1 = "select a.order_01 as 编号,order_02 as 流水号,order_list_02 as 产品名,order_list_03 as 数量,order_list_04 as 售价,order_list_05 as 金额,order_07 as 出售时间,order_08 as 销售人员,order_11 as 付款方式,order_17 as 入款时间 from tborder a inner join tborder_list b on a.order_01=b.order_01 where a.order_01>0";
            // Parameters are collected in the same order as the clauses appended to sql1.
            var dbParamList = new ArrayList();
            if (boxStart.Text != "")
            {
                sql1 += " and order_07>=@starDate";
                // The start box text is passed unparsed, typed as a date.
                object[] param = new object[] { "starDate", DbType.Date, 0, boxStart.Text };
                dbParamList.Add(param);
            }

            //编辑搜索条件
            if (boxEnd.Text != "")
            {
                sql1 += " and order_07<=@endDate";
                object[] param = new object[] { "endDate", DbType.Date, 0, boxEnd.Text };
                dbParamList.Add(param);
            }

            if (boxSort.Text != "")
            {
                // Strips spaces, full-width spaces and the ╋ and ├ characters from both ends, so
                // "├ Phones" becomes "Phones"; a value made only of those characters adds no
                // filter.
                string sort = boxSort.Text.Trim(' ', '　', '╋', '├');

                if (sort != "")
                {
                    sql1 += " and order_list_07=@order_list_07";
                    object[] param = new object[] { "order_list_07", DbType.String, 0, sort };
                    dbParamList.Add(param);
                }
            }
            if (boxBrand.Text != "")
            {
                string brand = boxBrand.Text.Trim(' ', '　', '╋', '├');
                if (brand != "")
                {
                    sql1 += " and order_list_08=@order_list_08";
                    object[] param = new object[] { "order_list_08", DbType.String, 0, brand };
                    dbParamList.Add(param);
                }
            }

           


            sql1 += " order by a.order_01 desc";
            DataTable dt = PageGo1.getData(sql1, dbParamList);
           
            rp.DataSource = dt;
            rp.DataBind();

            //绑定统计栏
            l_num.Text = dt.Compute("sum(数量)","").ToString();
            l_price.Text = dt.Compute("sum(金额)", "").ToString();
        }
    }
}
