/*
 * Shows one tbmessage row by keyid and marks it read for the current user. It removes that user's
 * ID from the comma-delimited list in message_07 and writes the list back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public class manager_desktop_message_show : cbClass.manager
{
    private string keyid = "";
    protected DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        if (keyid != null)
        {
            string qStr = "select * from tbmessage where message_01=@message_01";
            object[][] qPar = { 
                new object[]{"message_01",DbType.String,0,keyid}
            };
            dt = cbClass.DataClass.GetTable(qStr, qPar);
            if (dt.Rows.Count > 0)
            {
                // Binding runs before the update, so the page shows message_07 as it was read.
                this.Page.DataBind();
                string unreadUsers=dt.Rows[0]["message_07"].ToString();
                // The list is wrapped in commas. With ",3,7,12," and userID 7 this gives ",3,12,".
                // If the ID is absent, the same value is written back.
                unreadUsers = unreadUsers.Replace(","+cbClass.cookies.userID+",",",");
                qStr = "update tbmessage set message_07=@message_07 where message_01=@message_01";
                object[][] qPar1 = { 
                new object[]{"message_07",DbType.String,0,unreadUsers},
                 new object[]{"message_01",DbType.String,0,keyid}
                };
                cbClass.DataClass.ExecuteNonQuery(qStr, qPar1);
            }
        }
    }
}
