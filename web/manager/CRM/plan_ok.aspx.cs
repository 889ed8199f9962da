/*
 * Sets the plan form title from keyid: a non-empty value means editing, an empty one means adding,
 * and a missing one leaves the title blank.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;

public partial class manager_CRM_plan_ok : cbClass.manager
{
    protected string keyid;
    protected string title = "";
    protected string avi = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        //获取编辑添加
        keyid = Request["keyid"];
        if (keyid!=null)
        {
            if (keyid.Length > 0)
            {
                title = "编辑计划";
            }
            else
            {
                // After an add, keyid becomes the highest plan_01 owned by the current user, so
                // the page lands on the plan just created.
                title = "添加计划";
                //刚添加的文档跳转
                object obj = DataClass.ExecuteScalar("select top 1 plan_01 from tbplan where user_01=@user_01 order by plan_01 desc",
                    new object[][] { new object[] { "user_01", System.Data.DbType.Int32, 4, cookies.userID } });
                // With no plans for the user, keyid stays empty.
                if (obj != null)
                {
                    keyid = obj.ToString();
                }
            }
        }
        //标题
        Title = title;
        //loading
        if(title.Length>2)
        {
            // avi keeps the first two characters; with no keyid the title is empty and avi stays
            // empty.
            avi = title.Substring(0, 2);
        }
    }
}
