/*
 * Builds a sales report from orders inner-joined to their lines. It filters on optional start and
 * end sale dates, a category and a brand, and shows the result with quantity and amount totals.
 * bt_Click only displays the report. bt_stat_Click binds it too, then renders PanPrint into an
 * HTML document that is sent as an .xls attachment.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using cbClass;

public partial class manager_CRM_order_xls : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //分类
        drop_sort.TableName = "tbmerchant_sort";
        //品牌
        drop_brand.TableName = "tbtype";
        drop_brand.TreeClass = "09";
    }
    #region data
    private void bind()
    {
        // The fixed condition a.order_01>0 lets every optional filter begin with " and ".
        string s = "select a.order_01 as 编号,order_02 as 流水号,order_list_02 as 产品名,order_list_03 as 数量,order_list_04 as 售价,order_list_05 as 金额,order_07 as 出售时间,order_08 as 销售人员,order_11 as 付款方式,order_17 as 入款时间 from tborder a inner join tborder_list b on a.order_01=b.order_01 where a.order_01>0";
        System.Collections.ArrayList arr = new System.Collections.ArrayList();
        // Each filter adds one {name, DbType, size, value} array to arr, and GetTable receives the
        // whole list. Dates are passed as the raw box text, typed as DbType.Date.
        object[] p;
        if (boxStart.Text != "")
        {
            s += " and order_07>=@starDate";
            p = new object[] { "starDate", DbType.Date, 0, boxStart.Text };
            arr.Add(p);
        }
        if (boxEnd.Text != "")
        {
            s += " and order_07<=@endDate";
            p = new object[] { "endDate", DbType.Date, 0, boxEnd.Text };
            arr.Add(p);
        }
        if (boxSort.Text != "")
        {
            // Uses the same trim set as the product page, so a box holding only spaces, ╋ or ├
            // adds no filter.
            string s1 = boxSort.Text.Trim(" 　╋├".ToCharArray());
            if (s1 != "")
            {
                s += " and order_list_07=@order_list_07";
                p = new object[] { "order_list_07", DbType.String, 0, s1 };
                arr.Add(p);
            }
        }
        if (boxBrand.Text != "")
        {
            string s1 = boxBrand.Text.Trim(" 　╋├".ToCharArray());
            if (s1 != "")
            {
                s += " and order_list_08=@order_list_08";
                p = new object[] { "order_list_08", DbType.String, 0, s1 };
                arr.Add(p);
            }
        }
        s += " order by a.order_01 desc";
        DataTable t = DataClass.GetTable(s, arr);
        //附值
        rp.DataSource = t;
        rp.DataBind();
        // The totals use the aliased columns. An empty result gives DBNull, whose ToString is
        // empty text.
        l_num.Text = t.Compute("sum(数量)", "").ToString();
        l_price.Text = t.Compute("sum(金额)", "").ToString();
    }
    #endregion

    protected void bt_stat_Click(object sender, EventArgs e)
    {
        this.bind();
        ToSave();
    }
    /// <summary>
    /// Must run after bind so PanPrint holds the bound repeater. Response.Clear drops any output
    /// already buffered, and Response.End stops normal page rendering, so only the wrapped table is
    /// sent. The file name is the server's local time in yyyyMMddHHmmss form, and the meta tag
    /// declares GB2312.
    /// </summary>
    protected void ToSave()
    {
        StringWriter tw = new StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(tw);

        this.PanPrint.RenderControl(hw);
        Response.Clear();
        Response.ContentType = "application/vnd.ms-excel";
        Response.Charset = "";
        this.EnableViewState = false;
        Response.AppendHeader("Content-Disposition", "attachment;filename=" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls");
        Response.Write("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=GB2312\"><title>                                Copyright by ALLEZA</title></head><body><center>");
        Response.Write(tw.ToString());
        Response.Write("</center></body></html>");
        Response.End();
    }
    protected void bt_Click(object sender, EventArgs e)
    {
        //统计
        this.bind();
    }
}
