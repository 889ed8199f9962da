// Stand-in for Microsoft.Reporting.WebForms (ReportViewer, a renderer NuGet does not serve):
// a plain control that renders each data source of its local report as an HTML table.
using System.Collections.ObjectModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalReport
    {
        private readonly Collection<ReportDataSource> dataSources = new Collection<ReportDataSource>();
        public Collection<ReportDataSource> DataSources { get { return dataSources; } }
        public string ReportPath { get; set; }
    }

    public class ReportViewer : WebControl
    {
        private readonly LocalReport localReport = new LocalReport();
        public LocalReport LocalReport { get { return localReport; } }

        /// <summary>
        /// Unlike the real ReportViewer, which lays data out by the report at ReportPath, this stub
        /// ignores ReportPath and writes each DataTable source whole as a plain table.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (ReportDataSource source in localReport.DataSources)
            {
                DataTable dt = source.Value as DataTable;
                if (dt == null) continue;
                writer.Write("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\" class=\"report\"><tr>");
                foreach (DataColumn c in dt.Columns)
                    writer.Write("<th>" + HttpUtility.HtmlEncode(c.ColumnName) + "</th>");
                writer.Write("</tr>");
                foreach (DataRow dr in dt.Rows)
                {
                    writer.Write("<tr>");
                    foreach (object v in dr.ItemArray)
                        writer.Write("<td>" + HttpUtility.HtmlEncode(v.ToString()) + "</td>");
                    writer.Write("</tr>");
                }
                writer.Write("</table>");
            }
        }
    }
}
