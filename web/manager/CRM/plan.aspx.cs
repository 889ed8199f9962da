/*
 * Lists the user's own work plans, or subordinates' plans when type is under, after first deleting
 * any plan IDs passed in a comma-separated delid value. Each delete and the listing are
 * parameterized statements, and the listing adds each condition together with its matching
 * parameter entry before PageGo1 fills the repeater rp.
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
using cbClass;

public partial class manager_CRM_plan : cbClass.manager 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string strsql = "";
        //删除文章
        string delid = Request["delid"];//传递过来删除ID            
        if (delid != null)
        {
            // The branch test is a prefix match, so a user in branch 01 may also delete plans
            // recorded under branch 0101.
            strsql = "delete from tbplan where plan_01=@delid and (user_01=@userID or branch_01 like @userBranch)";//只删本人或下属计划
            // Trimming first turns ",5,7," into 5 and 7; an empty delid still yields one empty
            // entry.
            string[] strdelid = delid.Trim(',').Split(',');//去掉逗号以逗号否符串截取数组
            int num = 0;//记录删除总数
            for (int i = 0; i < strdelid.Length; i++)
            {
                // A fresh parameter set is built for each ID.
                object[][] arrdel = 
                {
                    new object[]{"delid",DbType.String,0,strdelid[i]},
                    new object[]{"userID",DbType.String,0,cookies.userID},
                    new object[]{"userBranch",DbType.String,0,cookies.userBranch + "%"}
                };
                if (DataClass.ExecuteNonQuery(strsql, arrdel) > 0)
                {
                    num += 1;//记录条数
                }
            }
            // The message appears only if at least one row was removed, so IDs outside the user's
            // reach are skipped silently.
            if (num > 0)
            {
                staticClass.messBox(this, "删除成功");
            }
        }

        //查询
        string strDo = Request["type"];             //查询上一层数据               
        // plan_01>0 serves as a base condition so every later filter can be appended starting with
        // and.
        strsql = "select plan_01 as 编号,plan_02 as 计划名称,plan_04 as 发布者,plan_03 as 发布时间,plan_07 as 计划时间 from tbplan where plan_01>0";
        ArrayList arr = new ArrayList();
        if (strDo == "under")
        {
            l_tit.Text = "下属计划";           
            // Subordinate view covers the user's branch and every branch under its prefix, minus
            // the user's own plans.
            strsql += " and branch_01 like @userBranch and user_01<>@userID";//对应部门            
            arr.Add(new object[] { "userBranch", DbType.String, 0, cookies.userBranch + "%" });
            arr.Add(new object[] { "userID", DbType.String, 0, cookies.userID });
        }
        else
        {
            strsql += " and user_01=@userID";
            arr.Add(new object[] { "userID", DbType.String, 0, cookies.userID });
        }

        string drop_sear = Request["drop_sear"];        
        // Null and empty both skip this filter, and it is an exact branch match rather than a
        // prefix match.
        if (drop_sear != "" && drop_sear!=null)
        {
            strsql += " and branch_01 =@branch_01";
            arr.Add(new object[] { "branch_01", DbType.String, 0, drop_sear });
        }
        // Either date bound is optional; both are inclusive and passed as strings.
        if (dateStart.Text.Trim() != "")
        {
            strsql += " and plan_07 >= @dateStart";
            arr.Add(new object[] { "dateStart", DbType.String, 0, dateStart.Text });
        }
        if (dateEnd.Text.Trim() != "")
        {
            strsql += " and plan_07 <= @dateEnd";
            arr.Add(new object[] { "dateEnd", DbType.String, 0, dateEnd.Text });
        }
        // Newest publication time first.
        strsql += " order by plan_03 desc";
        rp.DataSource = PageGo1.getData(strsql, arr);
        rp.DataBind();
    }   
}
