/*
 * Reads servFile\messdata.xml from the application base directory on every page load and binds its
 * messageRoll table to the rp_mess repeater, but only when that table has link, target and text
 * columns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class control_messge : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Repeater rp_mess;

    protected void Page_Load(object sender, EventArgs e)
    {
        string xmlUrl = "\\servFile\\messdata.xml";
        string rootUrl = System.AppDomain.CurrentDomain.BaseDirectory;
        // A missing file skips all loading, leaving the repeater unbound.
        if (System.IO.File.Exists(rootUrl + xmlUrl) == true)
        {
            // Any read or parse failure is swallowed, so the repeater simply stays unbound.
            try
            {
                DataSet ds = new DataSet();
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                // Prohibiting DTDs and clearing the resolver stops the file from pulling in
                // external definitions or entities.
                settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(rootUrl + xmlUrl, settings))
                {
                    ds.ReadXml(reader);
                }
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName == "messageRoll" && dt.Columns["link"] != null && dt.Columns["target"] != null && dt.Columns["text"] != null)
                    {
                        rp_mess.DataSource = dt;
                        rp_mess.DataBind();
                    }
                }
            }
            catch { }
        }
    }
}
