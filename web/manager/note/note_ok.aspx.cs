/*
 * Shows the send result. The title is fixed, so avi always becomes its first two characters, 发送.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using cbClass;

public partial class manager_note_note_ok : manager
{
    protected string title = "发送短信";
    protected string avi = "";

    protected void Page_Load(object sender, System.EventArgs e)
    {
        Title = title;
        if (title.Length > 2)
        {
            avi = title.Substring(0, 2);
        }
    }
}
