/*
 * Edits or creates one tbplan row. The first request fills the form, from the row whose plan_01
 * equals the keyid query value when there is one. The save button then inserts or updates that row
 * and redirects to plan_ok.aspx.
 */
using System;
using System.Data;
using cbClass;
using System.Web.Profile;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manager_CRM_plan_add : manager
{
    protected DataTable dt = new DataTable();
    private string keyid;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Read on every request, postbacks included, so the save handler still knows which row it
        // is working on; null means a new plan.
        keyid = Request["keyid"];
        if (!Page.IsPostBack)
        {
            bind();
        }
    }
    private void bind()
    {
        // Defaults the author box to the current user's decoded name; when a row loads below, its
        // stored plan_04 replaces it.
        plan_04.Text = Server.UrlDecode(cookies.userNetName);
        if (keyid == null)
        {
            bt_save.Text = "添加计划";
        }
        if (keyid != null)
        {
            dt = DataClass.GetTable("select * from tbplan where plan_01=@keyid", new object[][]{
                new object[]{"keyid",DbType.Int32,4,keyid}
            });
            if (dt.Rows.Count > 0)
            {
                // Evaluates any binding expressions on the page while dt holds the row; the
                // controls are filled afterwards, so the values set below are the ones shown.
                Page.DataBind();
                DataRow dr = dt.Rows[0];
                plan_02.Text = dr["plan_02"].ToString();
                plan_04.Text = dr["plan_04"].ToString();
                FCKeditor1.Value = dr["plan_05"].ToString();
                plan_07.Text = dr["plan_07"].ToString();
            }
        }
    }
    protected void bt_save_Click(object sender, EventArgs e)
    {
        string sql = "";
        if (keyid == null)
        {
            sql = "insert into tbplan(plan_02,plan_04,plan_05,plan_07,branch_01,user_01) values(@plan_02,@plan_04,@plan_05,@plan_07,@branch_01,@user_01)";
            // A new plan always records the current user as its author, whatever was typed in the
            // box.
            plan_04.Text = Server.UrlDecode(cookies.userNetName); 
        }
        else
        {
            sql = "update tbplan set plan_02=@plan_02,plan_04=@plan_04,plan_05=@plan_05,plan_07=@plan_07 where plan_01=@plan_01";
        }
        if (plan_07.Text == "")
        {
            // An empty plan_07 falls back to the current server time, written in the default
            // culture's format.
            plan_07.Text = DateTime.Now.ToString();
        }
        if (DataClass.ExecuteNonQuery(sql, new object[][]{
            new object[]{"plan_02",DbType.String,0,plan_02.Text},
            new object[]{"plan_04",DbType.String,0,plan_04.Text},
            new object[]{"plan_05",DbType.String,0,FCKeditor1.Value},
            new object[]{"plan_07",DbType.String,0,plan_07.Text},
            new object[]{"plan_01",DbType.Int32,4,keyid},
            new object[]{"branch_01",DbType.String,0,cookies.userBranch},
            new object[]{"user_01",DbType.Int32,4,cookies.userID}
            }) > 0)
        {
            Response.Redirect("plan_ok.aspx?keyid=" + keyid);//返回成功,注意不要让它弹出一次提交
        }
        else
        {
            staticClass.messBox(this, "操作失败!");
        }
        bind();//处理完成后再执行绑定，不然内容不会改变
    }
}
