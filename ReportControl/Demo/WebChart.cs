/*
 * Base class for chart web controls fed from a bound collection. A subclass's Render calls
 * InitReportData first. That call turns DataSource into the _charts array with labels, values and
 * percentages and links the stylesheet and script, or writes a no-data message and returns false.
 * GetColor supplies a repeating palette, and postbacks aimed at the control become the OnSelected
 * event.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace ReportControl.Demo
{
	/// <summary>
	/// Summary description for WebChart.
	/// </summary>
	public abstract class WebChart:WebControl,IPostBackEventHandler
	{		
		/// <summary>
		/// Pixel offsets of the chart's absolutely positioned shapes, set through Left and Top.
		/// </summary>
		protected int _left = 30;
		protected int _top = 100;
		protected string[] _bgColor;
		protected ICollection _dataSource;
		protected string _dataTextField;
		protected string _dataValueField;
		/// <summary>
		/// Composite format string with the value as argument {0}; the default shows it
		/// unformatted.
		/// </summary>
		protected string _valueFormat = "{0}";
		protected string _reportTitle;
		protected string _styleFileUrl;
		protected string _scriptUrl = "";
		
		/// <summary>
		/// Filled by InitReportData with one entry per data source item in enumeration order; null
		/// before the first call.
		/// </summary>
		protected ChartBlock[] _charts;
		protected double _totalValue;
		protected bool _autoPostBack;

		public WebChart()
		{
			_bgColor = new string[10];
			_bgColor[0]="#ff8c19";   //橙色
			_bgColor[1]="#ff1919";   //红色
			_bgColor[2]="#ffff19";   //黄色
			_bgColor[3]="#1919ff";   //蓝色
			_bgColor[4]="#19ff19";   //绿色
			_bgColor[5]="#fc0";
			_bgColor[6]="#3cc";
			_bgColor[7]="#ff19ff";
			_bgColor[8]="#993300";
			_bgColor[9]="#f60";
			_styleFileUrl = "~/Scripts/WebChart.css";
			_autoPostBack = false;
		}
		[Description("返回或设置当选中指定内容后是否自动回发到服务器。"),
			Category("行为")]
		public bool AutoPostBack
		{
			get { return _autoPostBack; }
			set { _autoPostBack = value; }
		}
		[Description("返回或设置饼图要显示的内容的原始数据。"),
			Category("数据绑定")]
		public ICollection DataSource
		{
			get {return _dataSource;}
			set {_dataSource = value;}
		}

		[Description("返回或设置饼图显示标签所对应的标签类型的列名。"),
			Category("数据绑定")]
		public string DataTextField
		{
			get {return _dataTextField;}
			set {_dataTextField = value;}
		}
		
		[Description("返回或设置饼图中局部块对应的值类型的列名。"),
			Category("数据绑定")]
		public string DataValueField
		{
			get {return _dataValueField;}
			set {_dataValueField = value;}
		}	

		[Description("返回或设置报表的显示抬头。"),
			Category("数据显示")]
		public string ReportTitle
		{
			get {return _reportTitle;}
			set {_reportTitle = value;}
		}

		[Description("返回或设置饼图数值项的格式化方式。"),
			Category("数据显示")]
		public string DataValueFormat
		{
			get {return _valueFormat;}
			set {_valueFormat = value;}
		}

		[Description("返回或设置样式文件路径。"),
		Category("客户端资源")]
		public string StyleFileUrl
		{
			get {return _styleFileUrl;}
			set {_styleFileUrl = value;}
		}
		
		[Description("返回或设置脚本路径。"),
		Category("客户端资源")]
		public string ScriptUrl
		{
			get {return _scriptUrl;}
			set {_scriptUrl = value;}
		}
		[Description("返回或设置报表的垂直高度位置。"),
			Category("布局")]
		public int Top
		{
			get {return _top;}
			set {_top = value;}
		}
		[Description("返回或设置报表的水平位置。"),
		Category("布局")]
		public int Left
		{
			get {return _left;}
			set {_left = value;}
		}

		protected bool InitReportData(HtmlTextWriter writer)
		{
			// Null or empty data writes the message instead of a chart, and the false result tells
			// the caller to stop rendering.
			if(_dataSource == null || _dataSource.Count == 0)
			{
				writer.WriteLine("<span align='center' id='DataEmpty' class='DataEmpty'>没有统计数据。</span>");
				return false;
			}
			_charts = new ChartBlock[_dataSource.Count];
			_totalValue = 0;
			if(_dataSource is System.Data.DataView)
			{
				//如果是DataView，直接取分量
				for(int i=0; i<((DataView)_dataSource).Count;i++)
				{
					DataRowView row = ((DataView)_dataSource)[i];
					_charts[i] = new ChartBlock();
					_charts[i].Label = row[_dataTextField].ToString();
					// Values are parsed from their string form with the current culture, so a null
					// cell (DBNull gives an empty string) or non-numeric text throws
					// FormatException.
					_charts[i].Value = double.Parse(row[_dataValueField].ToString());
					_totalValue += _charts[i].Value;
				}
			}
			else
			{
				//其它方式，反射获取分量
				IEnumerator enumerator = _dataSource.GetEnumerator();
				int index = 0;
				while(enumerator.MoveNext())
				{
					// Reads the named public instance properties of each item; a missing property
					// makes InvokeMember throw. The array was sized by Count, so the enumerator
					// must yield exactly that many items.
					string label = enumerator.Current.GetType().InvokeMember(_dataTextField, BindingFlags.GetProperty|BindingFlags.Instance|BindingFlags.Public, null, enumerator.Current, null).ToString();
					double value = double.Parse(enumerator.Current.GetType().InvokeMember(_dataValueField, BindingFlags.GetProperty|BindingFlags.Instance|BindingFlags.Public, null, enumerator.Current, null).ToString());
					_charts[index] = new ChartBlock();
					_charts[index].Label = label;
					_charts[index].Value = value;
					_totalValue += _charts[index].Value;
					index++;
				}
			}
			//计算各分量比值
			for(int i=0;i<_charts.Length;i++)
			{
				// Example: values 30 and 10 give a total of 40 and Percent 0.75 and 0.25; a total of 0
				// gives 0.
				_charts[i].Percent = _totalValue == 0 ? 0 : (1.0*_charts[i].Value/_totalValue);
			}
			//注册样式和脚本
			Page.RegisterStartupScript("Style", string.Format("<link href='{0}' rel='stylesheet' type='text/css'>", ResolveUrl(_styleFileUrl)));
			writer.WriteLine("<Script Language='javascript' src='{0}'></script>", ResolveUrl(_scriptUrl));
			return true;
		}
		/// <summary>
		/// Palette wraps every 10 items: index 12 gets _bgColor[2].
		/// </summary>
		protected string GetColor(int index)
		{
			if(index < _bgColor.Length)
				return _bgColor[index];
			else
				return _bgColor[index % 10];
		}
		public event ChartSelectedEventHandler OnSelected;
		/// <summary>
		/// Called by the page when a postback targets this control; the argument is whatever the
		/// subclass put in its postback reference, the item label in ColumnChart. Without handlers
		/// nothing happens.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			if(OnSelected != null)
				OnSelected(this, new ChartSelectedEventArgs(eventArgument));
		}
		
	}
}
