/*
 * Builds a client statistics chart for a chosen date range. The stat button runs bind, which
 * normalizes the two date boxes, runs one grouped count query chosen by radio_style into the dt
 * field, and then draws either a column chart or a pie chart. Both chart methods turn dt into Item
 * objects through ConstructData and add the chart to Panel1, so the chart only appears in the
 * response to a stat click.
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
using cbClass;
using ReportControl.Demo;

public partial class manager_CRM_client_img : cbClass.manager
{
    /// <summary>
    /// Shared between bind and ConstructData. bind replaces it with the grouped result; if
    /// radio_style matches none of the three values, it stays empty and the chart gets no points.
    /// </summary>
    DataTable dt = new DataTable();
    private string title = "";

    /// <summary>
    /// Reads column 0 of each row as the label and column 1 as the count. A value that does not
    /// parse as a decimal becomes 0, because TryParse sets its out value to zero on failure.
    /// </summary>
    private ArrayList ConstructData()
    {
        ArrayList arrayList = new ArrayList();

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            decimal totalValue = 0;
            decimal.TryParse(dt.Rows[i][1].ToString(), out totalValue);
            arrayList.Add(new Item(dt.Rows[i][0].ToString(), totalValue));
        }

        return arrayList;
    }

    /// <summary>
    /// The Text and Value property names are the ones set as DataTextField and DataValueField in
    /// both chart methods, so renaming them breaks the binding.
    /// </summary>
    public class Item
    {
        private string _text;
        private decimal _value;

        public Item(string text, decimal value)
        {
            _text = text;
            _value = value;
        }

        public string Text { get { return _text; } }
        public decimal Value { get { return _value; } }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "客户统计";
        if (!IsPostBack)
        {
            // On first load the range defaults to the first day of the current month through
            // today.
            dateStart.Text = System.DateTime.Now.ToString("yyyy-MM-")+"01";
            dateEnd.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
        }
    }

    private void bind()
    {
        //日期
        if (dateStart.Text != "")
        {
            // A date that cannot be parsed is cleared, which drops that bound from the filter
            // instead of failing the request.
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

        string where = "";
        if (dateStart.Text != "") where += "client_13>=#" + dateStart.Text + "#";
        // The dates are written into the SQL text between # delimiters. One day is added to the
        // end date so that rows stamped at any time during the end day still pass the <= test.
        if (dateEnd.Text != "")
        {
            if (where.Length > 0) where += " and ";
            where += "client_13<=#" + Convert.ToDateTime(dateEnd.Text).AddDays(1) + "#";
        }
        if (where.Length > 0) where = " where " + where;

        string sql = "";

        if (radio_style.SelectedValue == "地区")
        {
            // Region grouping joins tbcity to turn city_01 into city_02. Each of the three queries
            // returns the label first and the count second, which matches the column indexes
            // ConstructData reads.
            sql = "select city_02,count(city_02) as num from tbclient a inner join tbcity b on a.city_01=b.city_01 " + where + " group by city_02";
            dt = DataClass.GetTable(sql);
        }

        if (radio_style.SelectedValue == "种类")
        {
            sql = "select client_104,count(client_104) as num from tbclient " + where + " group by client_104";
            dt = DataClass.GetTable(sql);
        }
        if (radio_style.SelectedValue == "行业")
        {
            sql = "select client_105,count(client_105) as num from tbclient " + where + " group by client_105";
            dt = DataClass.GetTable(sql);
        }
        
        // Any value other than the column option, including no selection, falls through to the pie
        // chart.
        if(radio_pole.SelectedValue=="柱状") ColumnChart();
        else PieChart();
    }

    private void PieChart()
    {
        WebChart chart = new PieChart();
        chart.ScriptUrl = "/js/PieChart.js";

        chart.DataSource = ConstructData();

        // 设置将用于提供数据点的属性
        chart.DataTextField = "Text"; // 数据点文本
        chart.DataValueField = "Value"; // 数据点值

        // 设置属性
        chart.ReportTitle = title;
        chart.Width = 720;
        chart.Height = 400;
        chart.Top = 120;

        chart.DataBind();

        Panel1.Controls.Add(chart);
    }

    private void ColumnChart()
    {
        // Same setup as PieChart except for the chart class and the script path.
        WebChart chart = new ColumnChart();
        chart.ScriptUrl = "/js/ColumnChart.js";
        chart.ReportTitle = title;
        chart.DataSource = ConstructData();

        // 设置将用于提供数据点的属性
        chart.DataTextField = "Text"; // 数据点文本
        chart.DataValueField = "Value"; // 数据点值

        chart.Width = 720;
        chart.Height = 400;
        chart.Top = 120;

        chart.DataBind();

        Panel1.Controls.Add(chart);
    }
    protected void bt_stat_Click(object sender, EventArgs e)
    {
        bind();
    }
}
