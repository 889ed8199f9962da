/*
 * Shows a popup message on page load, built from a cached XML file. The file is downloaded again
 * when it is missing or was last written before today. bindMess checks the file and calls downFile
 * when needed. It then reads the XML into a DataSet, takes an encoded title from the "message"
 * table and an HTML list from "messageInfo", and writes a script into l_mess only when both are
 * non-empty. Any failure while reading leaves l_mess unchanged.
 */
using System;

public partial class main : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.bindMess();
    }

    private void bindMess()
    {
        string messFile = @"\servFile\messdata.xml";
        string path = AppDomain.CurrentDomain.BaseDirectory;
        if (!System.IO.File.Exists(path + messFile))
        {
            downFile();
            // When the file was missing, this request only downloads it and shows nothing.
            return;
        }
        // Only dates are compared, so a file written late yesterday is refreshed today, while one
        // written earlier today is reused.
        DateTime LastWriteTime = System.IO.File.GetLastWriteTime(path + messFile).Date;
        if (LastWriteTime < DateTime.Now.Date)
            downFile();
        // Checked again before reading, since a refresh has just been attempted.
        if (System.IO.File.Exists(path + messFile))
        {
            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();

                ds.ReadXml(path + messFile);
                string title = "";
                string info = "";
                foreach (System.Data.DataTable dt in ds.Tables)
                {
                    if (dt.TableName.StartsWith("message"))
                    {
                        if (dt.TableName == "message")
                        {
                            if (dt.Rows.Count > 0)
                            {
                                DateTime date = new DateTime();
                                int day = 0;
                                DateTime.TryParse(dt.Rows[0]["date"].ToString(), out date);
                                int.TryParse(dt.Rows[0]["day"].ToString(), out day);
                                // The title is kept while date plus day is later than yesterday.
                                // For example, date the 1st and day 3 gives the 4th, which is
                                // shown through the 4th and dropped on the 5th. An unparsable date
                                // or a day of zero always shows.
                                if (date.AddDays(day) > DateTime.Today.AddDays(-1) || date == new DateTime() || day == 0)
                                    title = System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["title"].ToString());
                                else
                                    continue;
                            }
                        }
                        else if (dt.TableName == "messageInfo")
                        {
                            foreach (System.Data.DataRow dr in dt.Rows)
                            {
                                // Rows with a link become anchors and rows without one become
                                // plain text, with every value HTML-encoded.
                                if (dr["link"].ToString() != "")
                                    info += " &nbsp; &nbsp;<a target=\"" + System.Web.HttpUtility.HtmlAttributeEncode(dr["target"].ToString()) + "\" href=\"" + System.Web.HttpUtility.HtmlAttributeEncode(dr["link"].ToString()) + "\">" + System.Web.HttpUtility.HtmlEncode(dr["text"].ToString()) + "</a><br>";
                                else
                                    info += " &nbsp; &nbsp;" + System.Web.HttpUtility.HtmlEncode(dr["text"].ToString()) + "<br>";
                            }
                        }
                    }
                }
                // Both a title and at least one info line are needed before the popup script is
                // written.
                if (title != "" && info != "")
                {
                    this.l_mess.Text = "<script language='javascript' src='/js/messShow.js'></script><script>upwinpop('" + System.Web.HttpUtility.JavaScriptStringEncode(title) + "','" + System.Web.HttpUtility.JavaScriptStringEncode(info) + "')</script>";
                }
            }
            catch { }
        }
    }
    private void downFile()
    {
        // Three files go into servFile, but bindMess reads only messdata.xml.
        cbClass.staticClass.Download("http://down.vendor.example/downfile/CRM/messdata.xml", AppDomain.CurrentDomain.BaseDirectory + "\\servFile");
        cbClass.staticClass.Download("http://down.vendor.example/downfile/CRM/mRight.html", AppDomain.CurrentDomain.BaseDirectory + "\\servFile");
        cbClass.staticClass.Download("http://down.vendor.example/downfile/CRM/note.html", AppDomain.CurrentDomain.BaseDirectory + "\\servFile");
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// Receives the popup script and stays empty when no current message exists.
    /// </summary>
    protected System.Web.UI.WebControls.Label l_mess;
}
