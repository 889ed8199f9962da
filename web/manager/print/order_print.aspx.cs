/*
 * Builds a printable order report by joining orders to their line items and narrowing the rows
 * with optional date, category and brand filters typed into text boxes. Each filter appends a SQL
 * condition and adds a matching parameter array to paramList, so the two must stay in step. The
 * resulting table replaces the report viewer's data source.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.SessionState;
using cbClass;

public partial class manager_print_order_print : manager, IRequiresSessionState
{
    #region 页面 加载
    protected void Page_Load(object sender, EventArgs e)
    {
        // The report is built only on postback, so the first visit shows just the filter form.
        if (IsPostBack)
        {
            bind();
        }
    }
    #endregion

    #region 数据
    private void bind()
    {

        drop_sort.TableName = "tbmerchant_sort";
        drop_brand.TableName = "tbtype";
        drop_brand.TreeClass = "09";

        // The order_01>0 condition opens a WHERE clause that each optional filter below extends
        // with " and ".
        string SQL = @"select
 a.order_01 as 编号
,order_02 as 流水号
,order_list_02 as 产品名
,order_list_03 as 数量
,order_list_04 as 售价
,order_list_05 as 金额
,order_07 as 出售时间
,order_08 as 销售人员
,order_11 as 付款方式
,order_17 as 入款时间
from tborder a
inner join tborder_list b on a.order_01=b.order_01
where a.order_01>0";

        ArrayList paramList = new ArrayList();
        object[] param;


        if (boxStart.Text != "")
        {
            SQL += " and order_07>=@starDate";
            // Each parameter is an array of name, DbType, a zero and the raw text. The start bound
            // uses >= and the end bound uses <=, so both are inclusive.
            param = new object[] { "starDate", DbType.Date, 0, boxStart.Text };
            paramList.Add(param);
        }

        if (boxEnd.Text != "")
        {
            SQL += " and order_07<=@endDate";
            param = new object[] { "endDate", DbType.Date, 0, boxEnd.Text };
            paramList.Add(param);
        }

        if (boxSort.Text != "")
        {
            // Spaces, full-width spaces and the tree characters ╋ and ├ are trimmed from both
            // ends, so "├ Shoes" becomes "Shoes". If nothing is left after trimming, no filter is
            // added.
            string sort = boxSort.Text.Trim(" 　╋├".ToCharArray());
            if (sort != "")
            {
                SQL += " and order_list_07=@order_list_07";
                param = new object[] { "order_list_07", DbType.String, 0, sort };
                paramList.Add(param);
            }
        }

        if (boxBrand.Text != "")
        {
            // The same trimming as the category filter applies here, so a brand picked from the
            // tree list matches its stored name.
            string brand = boxBrand.Text.Trim(" 　╋├".ToCharArray());
            if (brand != "")
            {
                SQL += " and order_list_08=@order_list_08";
                param = new object[] { "order_list_08", DbType.String, 0, brand };
                paramList.Add(param);
            }
        }



        DataTable dt = DataClass.GetTable(SQL, paramList);
        if (rv.LocalReport.DataSources.Count > 0)
        {
            rv.LocalReport.DataSources.RemoveAt(0);
        }
        // The name dSet_order_tborder must match the dataset declared in Report_order.rdlc.
        rv.LocalReport.DataSources.Add(new Microsoft.Reporting.WebForms.ReportDataSource("dSet_order_tborder", dt));
        rv.LocalReport.ReportPath = Server.MapPath("Report_order.rdlc");
    }
    #endregion
}
