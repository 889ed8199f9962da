/*
 * Renders a VML column chart followed by a client script block. Render stops after InitReportData
 * if that reports no data. Otherwise it sizes the value axis from the largest value and draws the
 * title, axes and five labelled grid rows. It then draws one bar, value caption and label per
 * item, and last writes each bar's target height into a script array. FormatNumber labels the
 * ticks, dividing by the largest magnitude in _units and appending its Chinese suffix.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;

namespace ReportControl.Demo
{
	/// <summary>
	/// Summary description for ColumnChart.
	/// </summary>
	public class ColumnChart : WebChart
	{
		private Hashtable _units;
		private string _xUnit = "";
		private string _yUnit = "";
		/// <summary>
		/// {0} takes the encoded label, {1} the formatted value; &amp;#13;&amp;#10; puts them on
		/// two tooltip lines.
		/// </summary>
		private const string LABELTITLE="&nbsp;名&nbsp;&nbsp;称：{0}&#13;&#10;&nbsp;数&nbsp;&nbsp;值：{1}&nbsp;&nbsp;";
		public ColumnChart()
		{
			_reportTitle = "柱状图报表";
			_scriptUrl = "~/Scripts/ColumnChart.js";
			_units = new Hashtable();
			_units.Add(1,"");
			_units.Add(100, "百");
			_units.Add(1000, "千");
			_units.Add(10000, "万");
			_units.Add(100000000, "亿");
		}

		protected override void Render(HtmlTextWriter writer)
		{
			if(!InitReportData(writer))
				return;
			// Item slots share the 20000 units from x=2200 to x=22200 of the group's coordinate
			// space, and left centres a 1200-wide bar in the first slot. Example: 4 items give
			// barWidth 5000 and left 1900+2200 = 4100.
			int barWidth = (int)(20000/_charts.Length+0.5);
			int left = (barWidth-1200 )/2 + 2200;
			//根据数值范围测算左侧计量单位
			int index;
			//求最大值
			double maxValue = 0;
			for(index=0;index<_charts.Length;index++)
			{
				if(maxValue<_charts[index].Value)
					maxValue = _charts[index].Value;
			}
			//求左侧单位
			int intValue = (int)maxValue;
			double unitValue;
			// Raises the maximum so the top tick lies above it: by 10^(digits-1) when the second
			// digit is 5 or more, and by half that otherwise. Example: 370 gives (3.7+1)*100 = 470
			// and 230 gives 280; maxima from 5 to 9 use 10, smaller ones 5.
			if(intValue > 9)
			{
				int subValue = int.Parse(intValue.ToString().Substring(1,1));
				int ex = intValue.ToString().Length-1;
				if(subValue>4)
					unitValue = (maxValue/Math.Pow(10, ex)+1)*Math.Pow(10.0, ex); //如果第2位>4，则+1
				else
					unitValue = (maxValue/Math.Pow(10, ex)+0.5)*Math.Pow(10.0, ex); //否则+0.5
			}
			else if(intValue > 4)
			{
				unitValue = 10;
			}
			else
				unitValue = 5;
			
			// The cast binds before the division, so this is integer division: 470 gives 94, and
			// the ticks run from unit to 5*unit.
			int unit = (int)unitValue/5;

			//绘制
			writer.WriteLine("<v:shapetype id='Box' coordsize='21600,21600' o:spt='16' adj='5400'></v:shapetype>");
			writer.WriteLine("<v:rect id='background' style='position:absolute;left:{0}px;top:{1}px;WIDTH:{2}px;HEIGHT:{3}px;' fillcolor='#EFEFEF' strokecolor='gray'>", _left, _top, Width.Value ,Height.Value);
			writer.WriteLine(" <v:shadow on='t' type='single' color='silver' offset='4pt,4pt'/>");
			writer.WriteLine("</v:rect>");
			writer.WriteLine("<v:group ID='table' style='position:absolute;left:{0}px;top:{1}px;WIDTH:{2}px;HEIGHT:{3}px;' coordsize = '23500,12700'>", _left, _top, Width.Value ,Height.Value);
			writer.WriteLine(" <v:Rect style='position:relative;left:1500;top:200;width:20000;height:800'filled='false' stroked='false'>");
			writer.WriteLine(" <v:TextBox inset='0pt,0pt,0pt,0pt'>");
			writer.WriteLine(" <table width='100%' border='0' align='center' cellspacing='0'>");
			writer.WriteLine(" <tr>");
			writer.WriteLine(" <td align='center' valign='middle'><div style='font-size:15pt; font-family:黑体;'><B>{0}</B></div></td>", _reportTitle);
			writer.WriteLine(" </tr>");
			writer.WriteLine(" </table>");
			writer.WriteLine(" </v:TextBox>");
			writer.WriteLine(" </v:Rect> ");
			writer.WriteLine(" <v:rect id='back' style='position:relative;left:1700;top:1200;width:20500; height:10500;' fillcolor='#9cf' strokecolor='#DFDFDF'>");
			writer.WriteLine(" <v:fill rotate='t' angle='-45' focus='100%' type='gradient'/>");
			writer.WriteLine(" </v:rect>");
			//绘制坐标轴
			writer.WriteLine(" <v:line ID='X' from='1700,11700' to='22700,11700' style='z-index:2' strokecolor='#000000' strokeWeight=1pt><v:stroke EndArrow='Classic'/></v:line>");
			writer.WriteLine(" <v:line ID='Y' from='1700,900' to='1700,11700' style='z-index:2' strokecolor='#000000' strokeWeight=1pt><v:stroke StartArrow='Classic'/></v:line>");
			writer.WriteLine(" <v:Rect style='position:relative;left:100;top:700;width:1500;height:500' filled='false' stroked='false'>");
			writer.WriteLine(" <v:TextBox inset='0pt,0pt,0pt,0pt' style='font-size:9pt;'><div align='right'>{0}</div></v:TextBox>",_yUnit);
			writer.WriteLine(" </v:Rect> ");
			writer.WriteLine(" <v:Rect style='position:relative;left:22200;top:11700;width:2000;height:500' filled='false' stroked='false'>");
			writer.WriteLine(" <v:TextBox inset='0pt,0pt,0pt,0pt' style='font-size:9pt;'><div align='left'>{0}</div></v:TextBox>",_xUnit);
			writer.WriteLine(" </v:Rect> ");
			//绘制单位
			
			for(int i=0;i<=4;i++)
			{
				// Row i starts 2000*i units down: a tick left of the Y axis, a slant 500 units up
				// and right to the back wall, a solid back line and a dotted front line; its label
				// is unit*(5-i).
				writer.WriteLine(" <v:line from='1200,{0}' to='1700,{1}' style='z-index:2' strokecolor='#000000'></v:line>", i*2000+1700, i*2000+1700);
				writer.WriteLine(" <v:line from='1700,{0}' to='2200,{1}' style='z-index:2' strokecolor='#0099FF'></v:line>", i*2000+1700, i*2000+1200);
				writer.WriteLine(" <v:line from='2200,{0}' to='22200,{1}' style='z-index:2' strokecolor='#0099FF'></v:line>", i*2000+1200, i*2000+1200);
				writer.WriteLine(" <v:line from='2200,{0}' to='22200,{1}' style='z-index:2' strokecolor='#0099FF'>", i*2000+2200, i*2000+2200);
				writer.WriteLine(" <v:stroke dashstyle='Dot'/>");
				writer.WriteLine(" </v:line>");
				writer.WriteLine(" <v:Rect style='position:relative;left:100;top:{0};width:1500;height:500' filled='false' stroked='false'>",i*2000+1250);
				writer.WriteLine(" <v:TextBox inset='0pt,0pt,0pt,0pt' style='font-size:9pt;'><div align='right'>{0}</div></v:TextBox>",FormatNumber(unit,5-i));
				writer.WriteLine(" </v:Rect> ");
			}
			writer.WriteLine(" <v:line from='2200,11200' to='22200,11200' style='z-index:2' strokecolor='#0099FF'></v:line>");
			writer.WriteLine(" <v:line from='2200,1200' to='2200,11200' style='z-index:2' strokecolor='#0099FF'></v:line>");
			writer.WriteLine(" <v:line from='1700,11700' to='2200,11200' style='z-index:2' strokecolor='#0099FF'></v:line>");
			//绘制柱子
			int[] heights = new int[_charts.Length];
			for(int i=1;i<=_charts.Length;i++)
			{
				// Scales against the top tick 5*unit over 10000 units plus a 420 base. Example:
				// 370 with unit 94 gives 7872.3+420, truncated to 8292.
				heights[i-1] = (int)(_charts[i-1].Value/(5*unit)*10000+420); //最高刻度为 5000-420=4580; 4580+11620-10000=6200
				writer.WriteLine("<div style='cursor:hand;' title='{0}'", string.Format(LABELTITLE, HtmlText(_charts[i-1].Label), string.Format(_valueFormat, _charts[i-1].Value)));
				// The postback argument is the item's label, which RaisePostBackEvent passes on;
				// it is encoded because it sits in a single-quoted attribute.
				if(_autoPostBack)
					writer.WriteLine(" onclick='javascript:{0}'>", HtmlText(Page.GetPostBackEventReference(this, _charts[i-1].Label)));
				else
					writer.WriteLine(">");
				// Bars start at height 0 on the baseline 11620; their heights reach the page only
				// through the this_hight array written below.
				writer.WriteLine(" <v:shape id='Box{0}' type='#Box' fillcolor='{1}' strokecolor='#5f5f5f' style='position:relative; left:{2};top:{3};width:1200;height:{4};z-index:10'>", 
					i, GetColor(i-1), (i-1)*barWidth+left,11620, 0);
				writer.WriteLine(" <v:fill o:opacity2='52429f' rotate='t' angle='-45' focus='100%' type='gradient'/>");
				writer.WriteLine(" </v:shape>");
				writer.WriteLine(" <v:Rect id='Txt{0}' style='position:relative;left:{1};top:{2};width:{3};height:500' filled='false' stroked='false'>", i, (i-1)*barWidth+2200, 11100,barWidth);
				writer.WriteLine(" <v:TextBox inset='0pt,0pt,0pt,0pt' style='font-size:9pt;'><div align='center'>{0}</div></v:TextBox>",string.Format(_valueFormat, _charts[i-1].Value));
				writer.WriteLine(" </v:Rect> ");
				writer.WriteLine(" <v:Rect style='position:relative;left:{0};top:11850;width:{1};height:500' filled='false' stroked='false'>", (i-1)*barWidth+2200,barWidth);
				writer.WriteLine(" <v:TextBox inset='0pt,0pt,0pt,0pt' style='font-size:9pt;'><div align='center'>{0}</div></v:TextBox>",HtmlText(_charts[i-1].Label));
				writer.WriteLine(" </v:Rect> ");
			}
			writer.WriteLine("</v:group>");
			writer.WriteLine("<Script Language='javascript'>");
			writer.WriteLine("var bottomLinePosition = 11620;");
			writer.WriteLine("this_hight = [];");
			// Writes one height per item in item order, then calls Init, which the page's scripts
			// must define.
			for(int i=0;i<heights.Length;i++)
				writer.WriteLine("this_hight[{0}] = {1};",i,heights[i]);
			writer.WriteLine("Init();");
			writer.WriteLine("</Script>");
		}
		/// <summary>
		/// Also turns apostrophes into &amp;#39; because every attribute here is single-quoted;
		/// null comes back unchanged.
		/// </summary>
		private static string HtmlText(string text)
		{
			if(text == null)
				return text;
			return HttpUtility.HtmlEncode(text).Replace("'", "&#39;");
		}
		/// <summary>
		/// Multiplies the tick step by index and divides by the largest _units key not above the
		/// result. Example: 94*5 = 470 gives "4.70 百", while anything under 100 keeps divisor 1 and
		/// an empty suffix. Only the maximum is kept, so Hashtable order does not matter.
		/// </summary>
		private string FormatNumber(double value, int index)
		{
			value = value*index;
			double unitValue = 1;
			foreach(object key in _units.Keys)
			{
				double tempValue = double.Parse(key.ToString());
				if(tempValue>unitValue && value>=tempValue)
					unitValue = tempValue;
			}
			return string.Format("{0:0.00} {1}", value/unitValue, _units[(int)unitValue]);
		}
	}
}
