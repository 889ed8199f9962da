/*
 * Draws a 3D pie chart as VML markup with hooks for hover script. Render first calls
 * InitReportData, which fills _charts with labels, values and Percent and writes the script tag.
 * It then writes two shape templates, a background, and a group holding the title, backdrop,
 * legend box, total and one legend row per item. After the group it writes one extruded slice and
 * one hidden percentage label per item. Slice, label and legend-row ids share a 1-based number so
 * each hover handler can reach all three, and a closing script block passes slice rotations and
 * adj values to Init().
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ReportControl.Demo
{
	/// <summary>
	/// Summary description for PieChart.
	/// </summary>
	public class PieChart:WebChart
	{
		/// <summary>
		/// Tooltip: encoded label, formatted value, and Percent as a percentage.
		/// </summary>
		private const string LABELTITLE="&nbsp;名&nbsp;&nbsp;称：{0}&#13;&#10;&nbsp;数&nbsp;&nbsp;值：{1}&#13;&#10;&nbsp;所占比例：{2}&nbsp;&nbsp;";
		public PieChart()
		{
			_reportTitle = "饼图报表";
			// This replaces the base default of an empty path, and InitReportData writes a script
			// tag for it before any markup below.
			_scriptUrl = "~/Scripts/PieChart.js";
		}
		protected override void Render(HtmlTextWriter writer)
		{
			// On a null or empty source the placeholder has already been written and _charts is
			// not filled, so stopping here keeps the loops below from running.
			if(!InitReportData(writer))
				return;
			//绘制饼图
			writer.WriteLine("<v:shapetype id='Cake_3D' coordsize='21600,21600' o:spt='95' adj='11796480,5400' path='al10800,10800@0@0@2@14,10800,10800,10800,10800@3@15xe'></v:shapetype>");
			// Each percentage label uses this template as type='#3dtxt', just as each slice uses
			// the Cake_3D template above as type='#Cake_3D'.
			writer.WriteLine("<v:shapetype id='3dtxt' coordsize='21600,21600' o:spt='136' adj='10800' path='m@7,l@8,m@5,21600l@6,21600e'> ");
			writer.WriteLine(" <v:path textpathok='t' o:connecttype='custom' o:connectlocs='@9,0;@10,10800;@11,21600;@12,10800' o:connectangles='270,180,90,0'/>");
			writer.WriteLine(" <v:textpath on='t' fitshape='t'/>");
			writer.WriteLine(" <o:lock v:ext='edit' text='t' shapetype='t'/>");
			writer.WriteLine("</v:shapetype>");

			//背景
			writer.WriteLine("<v:rect id='background' style='position:absolute;left:{0}px;top:{1}px;WIDTH:{2}px;HEIGHT:{3}px;' fillcolor='#EFEFEF' strokecolor='gray'>", _left, _top, Width.Value ,Height.Value);
			writer.WriteLine(" <v:shadow on='t' type='single' color='silver' offset='4pt,4pt'/>");
			writer.WriteLine("</v:rect>");
			//容器
			writer.WriteLine("<v:group ID='table' style='position:absolute;left:{0}px;top:{1}px;WIDTH:{2}px;HEIGHT:{3}px;' coordsize = '21000,11500'>", _left, _top, Width.Value ,Height.Value);
			//标题
			writer.WriteLine(" <v:Rect style='position:relative;left:500;top:200;width:20000;height:800'filled='false' stroked='false'>");
			writer.WriteLine(" <v:TextBox inset='0pt,0pt,0pt,0pt'>");
			writer.WriteLine(" <table width='100%' border='0' align='center' cellspacing='0'>");
			writer.WriteLine(" <tr>");
			writer.WriteLine(" <td align='center' valign='middle'><div style='font-size:15pt; font-family:黑体;'><B>{0}</B></div></td>", _reportTitle);
			writer.WriteLine(" </tr>");
			writer.WriteLine(" </table>");
			writer.WriteLine(" </v:TextBox>");
			writer.WriteLine(" </v:Rect>");
			//图示表
			writer.WriteLine(" <v:rect id='back' style='position:relative;left:500;top:1000;width:20000; height:10000;' onmouseover='movereset(1)' onmouseout='movereset(0)' fillcolor='#9cf' strokecolor='#888888'>");
			writer.WriteLine(" <v:fill rotate='t' angle='-45' focus='100%' type='gradient'/>");
			writer.WriteLine(" </v:rect>");
			//图例表
			writer.WriteLine(" <v:rect id='back' style='position:relative;left:14000;top:1400;width:5600; height:{0};' fillcolor='#9cf' stroked='t' strokecolor='#0099ff'>",(_dataSource.Count+1)*9000/11 + 200);
			writer.WriteLine(" <v:fill rotate='t' angle='-175' focus='100%' type='gradient'/>");
			writer.WriteLine(" <v:shadow on='t' type='single' color='silver' offset='3pt,3pt'/>");
			writer.WriteLine(" </v:rect>");
			//总数
			writer.WriteLine(" <v:Rect style='position:relative;left:14400;top:1500;width:5000;height:700' fillcolor='#000000' stroked='f' strokecolor='#000000'>");
			// _valueFormat is a composite format with one placeholder; the default "{0}" prints
			// the total unchanged.
			writer.WriteLine(" <v:TextBox inset='8pt,4pt,3pt,3pt' style='font-size:11pt;'><div align='left'><font color='#ffffff' style='word-break:keep-all;'><B>总数:{0}</B></font></div></v:TextBox>", string.Format(_valueFormat, _totalValue));
			writer.WriteLine(" </v:Rect> ");
			
			//图标
			for(int i=0;i<_charts.Length;i++)
			{
				// Highlight rows start hidden; ids rec1..recN are 1-based to match the cake and
				// txt ids passed to the hover handlers.
				writer.WriteLine(" <v:Rect id='rec{0}' style='position:relative;left:14200;top:{1};width:5200;height:800;display:none' fillcolor='#efefef' strokecolor='{2}'>",i+1,(i+1)*9000/11+1450,GetColor(i));
				writer.WriteLine(" <v:fill opacity='.6' color2='fill darken(118)' o:opacity2='.6' rotate='t' method='linear sigma' focus='100%' type='gradient'/>");
				writer.WriteLine(" </v:Rect>");
				// Rows use group units: (i+1)*9000/11 is integer arithmetic, so rows are 818
				// apart. For i = 0 the swatch top is 818+1500 = 2318, and its highlight rect above
				// starts 50 units higher at 2268.
				writer.WriteLine(" <v:Rect style='position:relative;left:14400;top:{0};width:600;height:700' fillcolor='{1}' stroked='f'/>",(i+1)*9000/11+1500,GetColor(i));
				writer.WriteLine(" <v:Rect style='position:relative;left:15200;top:{0};width:5000;height:700' filled='f' stroked='f'>",(i+1)*9000/11+1500);
				// The label is encoded, while the value goes only through the caller's format
				// string.
				writer.WriteLine(" <v:TextBox inset='0pt,5pt,0pt,0pt' style='font-size:9pt;'><div align='left'>{0}:{1}</div></v:TextBox>", HtmlText(_charts[i].Label), string.Format(_valueFormat, _charts[i].Value));
				writer.WriteLine(" </v:Rect>");
			}
			writer.WriteLine("</v:group>");
			//绘制饼图
			double angle = 180;
			// This is the starting z-index for slices; labels use a fixed 20.
			int index = 10;
			// Both arrays are kept until all slices are written so the script block can emit them
			// together.
			double[] rotates = new double[_charts.Length];
			double[] adjs = new double[_charts.Length];
			for(int i=0;i<_charts.Length;i++)
			{
				ChartBlock c = _charts[i];
				// A slice of Percent 0.25 has a half sweep of 45 degrees.
				double halfSweep = 360*c.Percent/2;
				// Rotation is the slice's mid-angle: a first slice of 25% sweeps 90 and gets
				// 180+45 = 225.
				rotates[i] = angle + halfSweep;

				// angle stays below 360 and a half sweep is at most 180, so one subtraction keeps
				// this in 0..359.
				if(rotates[i] >= 360)
					rotates[i] = rotates[i]-360;

				// Linear in Percent: 0 gives 5898240, 0.25 gives 2949120, 0.5 gives 0 and 1 gives
				// -5898240.
				adjs[i] = -11796480*c.Percent+5898240;

				//图片标签显示坐标
				double arcAngle = Math.PI*2*(180-(rotates[i]-180))/360;
				// The centre is measured inside the slice's own Height-square, and the 0.7 factor
				// below places the label at 70% of the radius.
				double radius = Height.Value/2, centerX = radius, centerY = radius;
				// Worked case with Height 300 and rotation 225: arcAngle is 135 degrees in
				// radians. labelLeft = _left + 7.5 + 150 + 150*0.707*0.7 ≈ _left+231.8. labelTop =
				// _top - 17.6 + 150 - 150*0.707*0.35 ≈ _top+95.3.
				double labelLeft = _left+Height.Value/8-30 + centerX + centerX*Math.Sin(arcAngle)*0.7;
				double labelTop = _top+Height.Value/14-39 + centerY + centerY*Math.Cos(arcAngle)*0.7*0.5;

				// {0:0.00%} turns 0.25 into "25.00%".
				string tooltip = string.Format(LABELTITLE, HtmlText(c.Label), string.Format(_valueFormat,c.Value), string.Format("{0:0.00%}", c.Percent));

				// The div wraps the slice and its label. With _autoPostBack set, a click posts
				// back with the slice's label as the argument, and RaisePostBackEvent passes that
				// argument to OnSelected.
				writer.WriteLine(" <div style='cursor:hand;'");
				if(_autoPostBack)
					writer.WriteLine(" onclick='javascript:{0}'>", HtmlText(Page.GetPostBackEventReference(this, _charts[i].Label)));
				else
					writer.WriteLine(">");
				writer.WriteLine(" <v:shape id='cake{0}' type='#Cake_3D' title='{1}'", i+1, tooltip);
				// Every slice is a Height-by-Height pixel square at the same offset, so slices
				// overlap and z-index decides the stacking.
				writer.WriteLine(" style='position:absolute;left:{0}px;top:{1}px;WIDTH:{2}px;HEIGHT:{2}px;rotation:{3};z-index:{4}'", _left+Height.Value/8, _top+Height.Value/14, Height.Value, rotates[i], index);
				// The hover handlers receive the slice, its resting top in pixels, its label shape
				// and its legend row, all matched by the same 1-based number.
				writer.WriteLine(" adj='{0},0' fillcolor='{1}' onmouseover='moveup(cake{2},{3},txt{2},rec{2})'; onmouseout='movedown(cake{2},{3},txt{2},rec{2});'>", adjs[i], GetColor(i), i+1, _top+Height.Value/14);
				writer.WriteLine(" <v:fill opacity='60293f' color2='fill lighten(120)' o:opacity2='60293f' rotate='t' angle='-135' method='linear sigma' focus='100%' type='gradient'/>");
				writer.WriteLine(" <o:extrusion v:ext='view' on='t'backdepth='25' rotationangle='60' viewpoint='0,0'viewpointorigin='0,0' skewamt='0' lightposition='-50000,-50000' lightposition2='50000'/>");
				writer.WriteLine(" </v:shape>");
				// The percentage label starts hidden.
				writer.WriteLine(" <v:shape id='txt{0}' type='#3dtxt' style='position:absolute;left:{1}px;top:{2}px;z-index:20;display:none;width:50; height:18;' fillcolor='#ffffff' ", i+1, labelLeft, labelTop);
				writer.WriteLine(" onmouseover='ontxt(cake{0},{1},txt{0},rec{0})'>", i+1,_top+Height.Value/14);
				writer.WriteLine(" <v:fill opacity='60293f' color2='fill lighten(120)' o:opacity2='60293f' rotate='t' angle='-135' method='linear sigma' focus='100%' type='gradient'/>");
				// The label shows the same two-decimal percentage as the tooltip.
				writer.WriteLine(" <v:textpath style='font-family:'宋体';v-text-kern:t' trim='t' fitpath='t' string='{0}'/>", string.Format("{0:0.00%}", c.Percent));
				writer.WriteLine(" <o:extrusion v:ext='view' backdepth='8pt' on='t' lightposition='0,0' lightposition2='0,0'/>");
				writer.WriteLine(" </v:shape>");
				writer.WriteLine(" </div>");

				// Advance by the full sweep and wrap; z-index rises while the next start is past
				// 180 and falls otherwise.
				angle = angle+halfSweep*2;
				// After the last slice of a full pie the angle is back at 180.
				if(angle >= 360)
					angle = angle-360;
				if(angle > 180)
					index ++;
				else
					index --;
			}
			writer.WriteLine("<Script Language='javascript'>");
			// 0-based arrays of rotations and adj values, written after all slices and before
			// Init().
			writer.WriteLine("this_rotate = [];");
			writer.WriteLine("this_adj = [];");
			// Index i here is the 0-based position of cake{i+1}.
			for(int i=0;i<rotates.Length;i++)
			{
				writer.WriteLine("this_rotate[{0}] = {1};",i,rotates[i]);
				writer.WriteLine("this_adj[{0}] = {1};",i,adjs[i]);
			}
			writer.WriteLine("Init();");
			writer.WriteLine("</Script>");
		}
		private static string HtmlText(string text)
		{
			if(text == null)
				return text;
			// Apostrophes are escaped because the attributes written here are single-quoted; null
			// passes through.
			return HttpUtility.HtmlEncode(text).Replace("'", "&#39;");
		}
	}
}
