/*
 * Lists tbuser rows with display aliases as column names. When go is present, it filters them by a
 * contains-match on nine columns, and rp is bound to the result of PageGo1.getData.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public class manager_user_userList : cbClass.manager
{
    protected Repeater rp;
    protected control_pageGo PageGo1;
    protected void Page_Load(object sender, EventArgs e)
    {
        string queryStr = "select user_01 as 编号,user_03 as 姓名,user_06 as 性别,user_08 as 电话,user_09 as 手机,user_12 as 电子邮件,user_13 as QQ,user_20 as 地址 from tbuser";
        if (Request["go"] != null)
        {
            // All nine LIKE tests share one keyName parameter, so a row matches if any column
            // contains the text.
            queryStr += " where (user_02 like @keyName or user_03 like @keyName or user_07 like @keyName or user_06 like @keyName or user_08 like @keyName or user_10 like @keyName or user_11 like @keyName or user_17 like @keyName or user_20 like @keyName)";
        } 
        System.Collections.ArrayList array = new System.Collections.ArrayList();
        // keyName is added even without a filter. go=abc becomes "%abc%", a contains-match.
        array.Add(new object[]{"keyName",DbType.String,0,"%"+Server.UrlDecode(Request["go"])+"%"});
        rp.DataSource = PageGo1.getData(queryStr,array);
        rp.DataBind();
    }
}
