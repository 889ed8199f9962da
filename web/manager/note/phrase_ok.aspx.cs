/*
 * Confirms a phrase save. An empty keyid means a new phrase, so the highest phrase_01 is looked up
 * and used as keyid. A non-empty keyid means an edit, and a missing keyid leaves both the title
 * and avi empty.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using cbClass;

public partial class manager_CRM_phrase_ok : manager
{
    protected string title = "";
    protected string avi = "";
    protected string keyid;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        keyid = Request["keyid"];
        if (keyid != null)
        {
            if (keyid.Length > 0)
            {
                title = "编辑短语";
            }
            else
            {
                title = "添加短语";
                object obj = DataClass.ExecuteScalar("select top 1 phrase_01 from tbphrase order by phrase_01 desc");
                if (obj != null)
                    keyid = obj.ToString();
            }
        }
        Title = title;
        if (title.Length > 2)
        {
            // For either title, avi is the first two characters, such as 编辑 from 编辑短语.
            avi = title.Substring(0, 2);
        }
    }
}
