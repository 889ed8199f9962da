/*
 * Confirmation page after a user save. A non-empty keyid titles it as an edit; an empty keyid
 * titles it as an add and replaces keyid with the highest user_01. A null keyid leaves the title
 * blank, and avi holds the title's first two characters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manager_CRM_user_ok : cbClass.manager
{
	protected string keyid;//关键字
	protected string title = "";//标题
	protected string avi = "";
	protected void Page_Load(object sender, EventArgs e)
	{
		//获取传值
		keyid = Request["keyid"];//关键字
		if (keyid != null)
		{
			if (keyid.Length > 0)//有值则为编辑
			{
				title = "编辑员工";
			}
			else//无值则为添加
			{
				title = "添加员工";
				object u = cbClass.DataClass.ExecuteScalar("select top 1 user_01 from tbuser order by user_01 desc");
				if (u != null)
				{
					keyid = u.ToString();
				}
			}
		}
		this.Title = title;
		if (title.Length > 2)
		{
			avi = title.Substring(0, 2);
		}
	}
}
