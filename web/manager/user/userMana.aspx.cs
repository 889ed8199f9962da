/*
 * Lists users joined to their branch, after first deleting any users named in the delid query
 * value.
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

public partial class manager_user_userMana : manager
{
	protected void Page_Load(object sender, EventArgs e)
	{
		string delid = Request["delid"];//传入的要删除的用户ID
		if (delid != null)//当操作的是删除
		{
			string sqldel = "delete from tbuser where user_01=@delid";
			// For example, ",3,7," trims to "3,7" and splits into "3" and "7"; each id runs its
			// own delete statement.
			string[] ids = delid.Trim(',').Split(',');
			int num = 0;
			for (int i = 0; i < ids.Length; i++)
			{
				object[][] objSqlParm = {
											new object[]{"delid",DbType.String,0,ids[i]}
										};
				if (DataClass.ExecuteNonQuery(sqldel, objSqlParm) > 0)
				{
					num++;
				}
			}
			// The message shows only when at least one row was removed; otherwise nothing is
			// reported.
			if (num > 0)
			{
				staticClass.messBox(this, "删除成功");
			}

		}
		//取数据

		string SQLStr = "select user_01 as 编号,user_02 as 账号,user_03 as 姓名,user_17 as 职务,branch_02 as 权限,user_09 as 手机,user_05 as 注册时间 from tbuser a left join tbbranch b on a.branch_01=b.branch_01";


		//取在职职员
		string inDuty = Request["inDuty"];
		// Any inDuty value, even an empty one, limits the list to rows whose user_18 is not 0.
		if (inDuty != null)
		{
			l_tit.Text = "在职员工";
			SQLStr += " where user_18<>0";
		}
		rp.DataSource = PageGo1.getData(SQLStr);
		rp.DataBind();
	}
}
