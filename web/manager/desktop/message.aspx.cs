/*
 * Lists notices for the current user and lets that user hide notices from their own view.
 * Recipient and unread lists are stored as comma-wrapped user ids such as ",3,7,", so both removal
 * and filtering match ",id," and do not hit part of a longer number. The read parameter selects
 * notices the user published, has read, or has not read. The go parameter adds a keyword search,
 * and PageGo1 then pages the result.
 */
using System;
using System.Data;
using System.Collections;
using cbClass;
using System.Web.Profile;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manager_desktop_message : manager
{
    protected void Page_Load(object sender, EventArgs e) {
        string sql;
        string delid = Request["delid"];
        if (delid != null)
        {
            sql = "select top 1 message_08 from tbmessage where message_01=@message_01";
            string[] arr = delid.Trim(',').Split(',');
            int i = 0;
            for (int j = 0; j < arr.Length; j++)
            {
                object rV = DataClass.ExecuteScalar(sql, new object[][]{
                    new object[]{"message_01",DbType.String,0,arr[j]}
                });
                if (rV != null)
                {
                    string recipients=rV.ToString();
                    if (recipients != "")
                    {
                        // Deleting only takes the user out of message_08: with userID 3, ",3,7,"
                        // becomes ",7,". The row itself stays, and i counts the rows that were
                        // updated.
                        recipients = recipients.Replace("," + cookies.userID + ",", ",");
                        string upSql = "update tbmessage set message_08=@message_08 where message_01=@message_01";
                        if (DataClass.ExecuteNonQuery(upSql, new object[][]{
                            new object[]{"message_08",DbType.String,0,recipients},
                            new object[]{"message_01",DbType.String,0,arr[j]}
                        }) > 0)
                        {
                            i++;
                        }
                    }
                }
            }
            if (i > 0)
            {
                staticClass.messBox(this, "删除成功");
            }
        }
        sql = "select message_01 as 编号,message_02 as 通知主题,message_03 as 通知类型,message_04 as 发布人,message_05 as 时间,message_07 as 阅读,message_10 as 附件 from tbmessage where message_01>0";
        //附加
        if (Request["read"] == "my")
        {
            sql += " and user_01 =@user_01";
            l_tit.Text = "我发布的通知";
        }
        else
        {
            // Unless read is "my", only notices whose recipient list contains the user are shown.
            sql += " and message_08 like @userLike";
        }
        if (Request["read"] == "1")
        {
            l_tit.Text = "已阅通知";
            // message_07 holds the users who have not yet read the notice, so read=1 selects rows
            // where this user is absent from it.
            sql += " and message_07 not like @userLike";
        }
        if (Request["read"] == "0")
        {
            l_tit.Text = "未阅通知";
            sql += " and message_07 like @userLike";
        }
        if (Request["go"] != null)
        {
            sql += " and (message_02 like @keyName or message_09 like @keyName)";
        }
        // All three parameters are added whatever filters were appended; keyName wraps the
        // URL-decoded search text in % wildcards.
        ArrayList myArrayList = new ArrayList();
        myArrayList.Add(new object[] { "keyName", DbType.String, 0, "%" + Server.UrlDecode(Request["go"]) + "%" });
        myArrayList.Add(new object[] { "user_01", DbType.Int32, 4, cookies.userID });
        myArrayList.Add(new object[] { "userLike", DbType.String, 0, "%," + cookies.userID + ",%" });
        sql += " order by message_01 desc";
        rp.DataSource = PageGo1.getData(sql, myArrayList);
        rp.DataBind();
    }
}
