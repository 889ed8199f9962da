/*
 * Shows every product line a client has ordered by joining order headers to their line items on
 * the client id from the keyid request value. It then fills three labels with the quantity total,
 * the amount total and the highest unit price.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using cbClass;

public partial class manager_CRM_client_info_zj : cbClass.manager
{
    protected Repeater rp;
    protected Label l_info;
    protected Label l_maxprice;
    protected Label l_num;
    protected Label l_price;
    protected control_pageGo PageGo1;

    protected void Page_Load(object sender, EventArgs e)
    {
        string strID = Request["keyid"];

        string strsql = "select a.order_01 as 编号,order_02 as 流水号,order_list_02 as 产品名,order_list_03 as 数量,order_list_04 as 售价,order_list_05 as 金额,order_07 as 出售时间,order_14 as 付款,order_11 as 付款方式,order_17 as 入款时间 from tborder a inner join tborder_list b on a.order_01=b.order_01 where client_01=@client_01";
        object[][] ps = new object[][]{
                new object[]{"client_01",DbType.String,0,strID}
            };
        // The DataTable returned by PageGo1 is both the repeater's source and the input for the
        // three totals below.
        DataTable dt = PageGo1.getData(strsql, ps);
        rp.DataSource = dt;
        rp.DataBind();

        // Compute uses an empty filter, so it works over every row of that table. When no rows
        // match it yields DBNull, and the labels then show empty text rather than 0.
        l_num.Text = dt.Compute("sum(数量)", "").ToString();
        l_price.Text=dt.Compute("sum(金额)","").ToString();
        l_maxprice.Text=dt.Compute("max(售价)","").ToString();
    }
}
