/*
 * Shows the operation log from tbhistory, newest first, after deleting any entries named in the
 * delid query value. Each id in the comma-separated list is deleted with its own parameterised
 * statement, and one message appears if at least one row was removed.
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

public partial class manager_setting_history : manager
{

    protected void Page_Load(object sender, EventArgs e)
    {
        string delid = Request["delid"];
        string sql = "";
        if (delid != null)
        {
            sql = "delete from tbhistory where history_01=@delid";
            // Trim(',') drops leading and trailing commas, so ",3,5," yields the ids "3" and "5".
            string[] aID = delid.Trim(',').Split(',');
            int okNum = 0;
            for (int i = 0; i < aID.Length; i++)
            {
                object[][] para ={new object[]{"delid",DbType.String,0,aID[i]}};
                if (DataClass.ExecuteNonQuery(sql, para) > 0)
                {
                    okNum += 1;
                }
            }
            if (okNum > 0)
            {
                staticClass.messBox(this, "删除成功");
            }
        }
        // The list is built after any deletion, on every request, so removed rows no longer
        // appear.
        sql = "select history_01 as 编号,history_02 as 操作内容,history_03 as 操作人,history_04 as 操作时间 from tbhistory order by history_01 desc";
        rp.DataSource = PageGo1.getData(sql);
        rp.DataBind();
    }
}
