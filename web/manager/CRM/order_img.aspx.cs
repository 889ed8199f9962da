/*
 * Draws order statistics as a chart, one slice or bar per merchant_02 value. Pressing the stat
 * button calls bind. bind normalises the date range, then sums either order_list_03 or
 * order_list_05 from tborder_list joined to tbmerchant into the dt field. ConstructData turns
 * those rows into Item objects, which the chart binds through their Text and Value properties. The
 * chart is added to Panel1 only while bind runs.
 */
using System;


using cbClass;
using System.Collections;
using ReportControl.Demo;
using System.Data;

public partial class manager_CRM_order_img : cbClass.manager
{
    #region 属性列表
    /// <summary>
    /// Filled by bind and read by ConstructData, so bind must query before a chart is built.
    /// </summary>
    DataTable dt = new DataTable();
    string title = "";
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "订单统计";
        if (!IsPostBack)
        {
            // On first load the range defaults to the first of the current month through today.
            dateStart.Text = DateTime.Now.ToString("yyyy-MM-") + "01";
            dateEnd.Text = DateTime.Now.ToString("yyyy-MM-dd");
        }
    }

    /// <summary>
    /// Column 0 becomes the label and column 1 the value; a value that fails to parse becomes 0,
    /// because TryParse sets its out argument to 0 on failure.
    /// </summary>
    private ArrayList ConstructData()
    {

        ArrayList arrylist = new ArrayList();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            decimal d_value = 0;
            decimal.TryParse(dt.Rows[i][1].ToString(),out d_value);
            arrylist.Add(new Item(dt.Rows[i][0].ToString(), d_value));

        }
        return arrylist;
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void bind()
    {
        #region 格式化时间
        // Dates are rewritten as yyyy-MM-dd, and text that is not a date is cleared, which drops
        // that bound from the filter.
        if (dateStart.Text != "")
        {
            try
            {
                dateStart.Text = Convert.ToDateTime(dateStart.Text).ToString("yyyy-MM-dd");
            }
            catch
            {
                dateStart.Text = "";
            }
        }
        if (dateEnd.Text != "")
        {
            try
            {
                dateEnd.Text = Convert.ToDateTime(dateEnd.Text).ToString("yyyy-MM-dd");
            }
            catch
            {
                dateEnd.Text = "";
            }
        }
        #endregion

        #region 查询条件
        string strWhere = "";

        if (dateStart.Text != "")
        {
            // Dates are written into the SQL as #-delimited literals rather than as parameters.
            strWhere += "order_list_06>=#" + dateStart.Text + "#";
        }
        if (dateEnd.Text != "")
        {
            if (strWhere.Length > 0)
            {
                strWhere += " and ";
            }
            // One day is added so the end day counts in full: an end of the 10th becomes "up to
            // midnight starting the 11th".
            strWhere += "order_list_06<=#" + Convert.ToDateTime(dateEnd.Text).AddDays(1) + "#";
        }
        if (strWhere.Length > 0)
        {
            strWhere = " where " + strWhere;
        }
        #endregion

        #region 执行数据操作
        string selCmd = "";

        // When neither option matches, dt stays as an empty table and the chart has no data.
        if (radio_style.SelectedValue == "销量")//销量
        {
            selCmd = "select merchant_02,sum(order_list_03) as num from tbmerchant a inner join tborder_list b on a.merchant_01=b.merchant_01 " + strWhere + " group by merchant_02";
            dt = DataClass.GetTable(selCmd);
        }
        else if (radio_style.SelectedValue == "销售额")//销售额
        {
            selCmd = "select merchant_02,sum(order_list_05) as num from tbmerchant a inner join tborder_list b on a.merchant_01=b.merchant_01 " + strWhere + " group by merchant_02";
            dt = DataClass.GetTable(selCmd);
        }
        #endregion
        #region 显示图表
        
        // Any selection other than 柱状 falls through to the pie chart.
        if (radio_pole.SelectedValue == "柱状")
        {
            ColumnChart();
            return;
        }
        PieChart();
        #endregion
    }

    /// <summary>
    /// 饼状图
    /// </summary>
    private void PieChart()
    {
        
        // The chart reads its Text and Value fields from the Item list and appends itself to
        // Panel1.
        ReportControl.Demo.WebChart maschart = new ReportControl.Demo.PieChart();
        maschart.ScriptUrl = "/js/PieChart.js";
        maschart.DataSource = ConstructData();
        maschart.DataTextField = "Text";
        maschart.DataValueField = "Value";
        maschart.ReportTitle = title;
        maschart.Width = 720;
        maschart.Height = 400;
        maschart.Top = 120;
        maschart.DataBind();
        Panel1.Controls.Add(maschart);
    }

    /// <summary>
    /// 柱状图
    /// </summary>
    private void ColumnChart()
    {
        ReportControl.Demo.WebChart maschart = new ReportControl.Demo.ColumnChart();
        maschart.ScriptUrl = "/js/ColumnChart.js";
        maschart.ReportTitle = title;
        maschart.DataSource = ConstructData();
        maschart.DataTextField = "Text";
        maschart.DataValueField = "Value";

        maschart.Width = 720;
        maschart.Height = 400;
        maschart.Top = 120;
        maschart.DataBind();
        Panel1.Controls.Add(maschart);
    }
   
    protected void bt_stat_Click(object sender, EventArgs e)
    {
        bind();
    }
    /// <summary>
    /// The property names Text and Value must match the DataTextField and DataValueField strings
    /// the charts bind by.
    /// </summary>
    public class Item
    {
        private string _text;
        private decimal _value;

        public Item(string text, decimal value)
        {
            this._text = text;
            this._value = value;
        }

        public string Text
        {
            get
            {
                return _text;
            }
        }

        public decimal Value
        {
            get
            {
                return _value;
            }
        }
    }
}
