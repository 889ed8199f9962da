/*
 * Builds a fixed list of eight labelled amounts, shows it in a grid on each request and, when one
 * of two buttons is clicked, draws the same list as a pie or column chart in Panel1. ConstructData
 * makes a new list on every call, so the grid and each chart bind to separate copies of the same
 * data.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using cbClass;
using ReportControl;
using ReportControl.Demo;

public class graph : manager
{
    protected DataGrid DataGrid1;
    protected Button Button1;
    protected Button Button2;
    protected Panel Panel1;
    protected HtmlForm form1;

    /// <summary>
    /// Holds one label and amount. The charts look up the properties Text and Value by name, so
    /// renaming them breaks the charts.
    /// </summary>
    public class Item
    {
        private string _text;
        private double _value;

        public Item(string text, double value)
        {
            _text = text;
            _value = value;
        }

        public string Text
        {
            get { return _text; }
        }

        public double Value
        {
            get { return _value; }
        }
    }

    /// <summary>
    /// Paired with value by index, so the two arrays must keep the same order, and value needs at
    /// least as many entries as this array.
    /// </summary>
    private readonly string[] text = new[]
                                         {
                                             "客户甲",
                                             "客户乙",
                                             "客户丙",
                                             "客户丁",
                                             "客户戊",
                                             "客户己",
                                             "客户庚",
                                             "客户辛",
                                         };

    private readonly double[] value = new[]
                                          {
                                              80.5,
                                              33,
                                              500,
                                              23,
                                              100,
                                              31,
                                              77,
                                              11
                                          };

    /// <summary>
    /// Pairs text[i] with value[i], so index 2 becomes an Item with value 500. An empty text array
    /// yields an empty list.
    /// </summary>
    private ArrayList ConstructData()
    {
        ArrayList data = new ArrayList();

        for (int i = 0; i < text.Length; i++)
        {
            data.Add(new Item(text[i], value[i]));
        }

        return data;
    }

    /// <summary>
    /// Binds on every request, postbacks included, so the grid is filled before either button
    /// handler runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        DataGrid1.DataSource = ConstructData();
        DataGrid1.DataBind();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        PieChart();
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        ColumnChart();
    }

    /// <summary>
    /// Builds a new chart on each click and adds it to Panel1. A control added this way is not
    /// recreated on later postbacks, so the chart shows only in this response.
    /// </summary>
    private void PieChart()
    {
        WebChart pieChart = new PieChart();
        pieChart.ScriptUrl = "/js/PieChart.js";
        pieChart.DataSource = ConstructData();
        pieChart.DataTextField = "Text";
        pieChart.DataValueField = "Value";
        pieChart.ReportTitle = "项目收入统计";
        pieChart.Width = 800;
        pieChart.Height = 400;
        pieChart.Left = 200;
        pieChart.Top = 20;

        pieChart.DataBind();

        Panel1.Controls.Add(pieChart);
    }

    /// <summary>
    /// Set up like PieChart but with its own script file. All properties are assigned before
    /// DataBind so the binding uses them.
    /// </summary>
    private void ColumnChart()
    {
        WebChart columnChart = new ColumnChart();
        columnChart.ScriptUrl = "/js/ColumnChart.js";
        columnChart.ReportTitle = "项目收入统计";
        columnChart.DataSource = ConstructData();
        columnChart.DataTextField = "Text";
        columnChart.DataValueField = "Value";
        columnChart.Width = 800;
        columnChart.Height = 400;
        columnChart.Left = 200;
        columnChart.Top = 20;
        
        columnChart.DataBind();

        Panel1.Controls.Add(columnChart);
    }
}
