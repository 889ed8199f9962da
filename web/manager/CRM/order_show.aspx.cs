/*
 * Shows one order. Page_Load loads the header row by keyid into the dt field for page data
 * binding. bindChild then lists that order's line items and appends a quantity total and a
 * subtotal sum to statNum.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using cbClass;

public partial class manager_CRM_order_show : cbClass.manager
{
    protected Label l_tit;
    protected Repeater rp;
    protected Label statNum;
    protected DataTable dt = new DataTable();
    private string keyid;

    protected void Page_Load(object sender, EventArgs e)
    {
        keyid=Request["keyid"];
        if (keyid != null)
        {
            string strsql = "select * from tborder where order_01=@keyid";
            dt=DataClass.GetTable(strsql, new object[][]{
                new object[]{"keyid",DbType.Int32,4,keyid}
            });
            // When no header row matches, neither page data binding nor the line list runs, so the
            // page stays unfilled.
            if (dt.Rows.Count > 0)
            {

                Page.DataBind();
                bindChild();
            }
        }
    }

    private void bindChild()
    {
        // This local dt hides the dt field, so the header row used by the page binding is left
        // untouched.
        DataTable dt = new DataTable();
        string strsql = "select order_list_01 as 编号,order_list_02 as 产品名称,order_list_03 as 数量,order_list_04 as 定价,order_list_05 as 小计 from tborder_list where order_01=@order_01";
        dt=DataClass.GetTable(strsql,new object[][]{
            new object[]{"order_01",DbType.String,0,keyid}
        });
        rp.DataSource=dt;
        rp.DataBind();
        // Both totals are appended to whatever statNum already holds. Compute with an empty filter
        // sums every line row.
        statNum.Text = statNum.Text + "数量：" + dt.Compute("sum(数量)","");
        statNum.Text = statNum.Text + " &nbsp; 合计：" + dt.Compute("sum(小计)", "");
    }
}
