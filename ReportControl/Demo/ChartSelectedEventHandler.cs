/*
 * Defines the event a chart raises for a selected item, whose arguments carry that item's label,
 * and ChartBlock, which holds one chart item's label, value and share of the total.
 */
namespace ReportControl.Demo
{
	/// <summary>
	/// Summary description for ChartSelectedEventHandler.
	/// </summary>
	// 自定义委托
	public delegate void ChartSelectedEventHandler(object s, ChartSelectedEventArgs e);

	public class ChartSelectedEventArgs
	{
		private string _label;

		/// <summary>
		///		选中的内容的标签
		/// </summary>
		public string SelectedLabel
		{
			get { return _label; }
			set { _label = value; }
		}
		public ChartSelectedEventArgs(string label)
		{
			_label = label;
		}		

	}
	public class ChartBlock 
	{
		public string Label;
		public double Value;
		public double Percent;
	}
}
