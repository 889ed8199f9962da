/*
 * Add or edit form for one tbuser row, where a keyid query value means edit. On first load, bind()
 * fills the controls from the row with that user_01. The save handler uploads the photo, then runs
 * an insert or update with one parameter list. On success it redirects to user_ok.aspx with keyid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass.encrypt;

public partial class manager_setting_user_add : cbClass.manager
{
	private string keyid;//传入修改的关键字
	protected DataTable dt = new DataTable();
	protected void Page_Load(object sender, EventArgs e)
	{
		//接收传值

		keyid = Request["keyid"];//关键字
		// Filling the controls only on the first request keeps the user's posted edits from being
		// overwritten before the save handler reads them.
		if (!IsPostBack)
		{
			bind();
		}
	}

	private void bind()
	{


		if (keyid == null)
		{
			bt_save.Text = "添加员工";
		}
		//编辑状态，填充数据
		if (keyid != null)
		{

			string sql = "select * from tbuser where user_01=@keyid";
			{
				object[][] objSqlParm = new object[][]{
														new object[]{"keyid",System.Data.DbType.Int32,4,keyid},
													};

				dt = cbClass.DataClass.GetTable(sql, objSqlParm);
			}
			if (dt.Rows.Count > 0)//是否有数据
			{
				this.Page.DataBind();//将页面编号加载进入，初始化表达式
				DataRow dr = dt.Rows[0];
				user_02.Text = dr["user_02"].ToString();
				user_03.Text = dr["user_03"].ToString();
				// user_04 is kept encrypted in the table; it is decrypted for the text box and
				// encrypted again when saved.
				user_04.Text = encrypt.Decrypt(dr["user_04"].ToString());
				user_07.Text = dr["user_07"].ToString();
				user_08.Text = dr["user_08"].ToString();
				user_09.Text = dr["user_09"].ToString();
				user_10.Text = dr["user_10"].ToString();
				user_11.Text = dr["user_11"].ToString();
				user_12.Text = dr["user_12"].ToString();
				user_13.Text = dr["user_13"].ToString();
				// The stored photo path is handed back to the upload control, and is shown in
				// imgPhoto only when it is not empty.
				UpFile1.FileName = dr["user_14"].ToString();
				if (dr["user_14"].ToString() != "")
				{
					imgPhoto.ImageUrl = dr["user_14"].ToString();
				}
				user_15.Text = dr["user_15"].ToString();
				user_16.Text = dr["user_16"].ToString();
				user_17.Text = dr["user_17"].ToString();
				user_19.Text = dr["user_19"].ToString();
				user_20.Text = dr["user_20"].ToString();
				drop.Value = dr["city_01"].ToString();
				dropbranch.Value = dr["branch_01"].ToString();
			}
		}

		// Runs in both modes: when the photo URL does not map to an existing file on disk, the
		// default image is shown instead.
		if (!System.IO.File.Exists(Server.MapPath(imgPhoto.ImageUrl)))
		{
			imgPhoto.ImageUrl = "/images/myphoto.gif";
		}

	}
	protected void bt_save_Click(object sender, EventArgs e)
	{
		string upFile = UpFile1.uploadFile();//图片
		// A null upload result skips the insert or update entirely, so no field is saved.
		if (upFile != null) //图片成功上传才执行
		{
			//添加
			string sql = "";
			if (keyid == null)
			{
				sql = "insert into tbuser(user_02,user_03,user_04,user_06,user_07,user_08,user_09,user_10,user_11,user_12,user_13,user_14,user_15,user_16,user_17,user_18,user_19,user_20,city_01,branch_01) values(@user_02,@user_03,@user_04,@user_06,@user_07,@user_08,@user_09,@user_10,@user_11,@user_12,@user_13,@user_14,@user_15,@user_16,@user_17,@user_18,@user_19,@user_20,@city_01,@branch_01)";
			}
			else //修改
			{
				sql = "update tbuser set user_02=@user_02,user_03=@user_03,user_04=@user_04,user_06=@user_06,user_07=@user_07,user_08=@user_08,user_09=@user_09,user_10=@user_10,user_11=@user_11,user_12=@user_12,user_13=@user_13,user_14=@user_14,user_15=@user_15,user_16=@user_16,user_17=@user_17,user_18=@user_18,user_19=@user_19,user_20=@user_20,city_01=@city_01,branch_01=@branch_01 where user_01=@user_01";
			}
			string sex = Request["radio_Sex"];//取得性别值
			string radio_duty = Request["radio_duty"];//职务
			{
				// Both statements use this one list, and only the update's where clause refers to
				// user_01. City and branch are read from the posted fields named d_ plus each
				// control's UniqueID, not from drop.Value.
				object[][] objSqlParm = new object[][]{
														new object[]{"user_02",DbType.String,0,user_02.Text},
														new object[]{"user_03",DbType.String,0,user_03.Text},
														new object[]{"user_04",DbType.String,0,encrypt.Encrypt(user_04.Text)},
														new object[]{"user_06",DbType.String,0,sex},
														new object[]{"user_07",DbType.String,0,user_07.Text},
														new object[]{"user_08",DbType.String,0,user_08.Text},
														new object[]{"user_09",DbType.String,0,user_09.Text},
														new object[]{"user_10",DbType.String,0,user_10.Text},
														new object[]{"user_11",DbType.String,0,user_11.Text},
														new object[]{"user_12",DbType.String,0,user_12.Text},
														new object[]{"user_13",DbType.String,0,user_13.Text},
														new object[]{"user_14",DbType.String,0,upFile},
														new object[]{"user_15",DbType.String,0,user_15.Text},
														new object[]{"user_16",DbType.String,0,user_16.Text},
														new object[]{"user_17",DbType.String,0,user_17.Text},
														new object[]{"user_18",DbType.String,0,radio_duty},
														new object[]{"user_19",DbType.String,0,user_19.Text},
														new object[]{"user_20",DbType.String,0,user_20.Text},
														new object[]{"city_01",DbType.String,0,Request["d_" + drop.UniqueID]},
														new object[]{"branch_01",DbType.String,0,Request["d_" + dropbranch.UniqueID]},
														new object[]{"user_01",DbType.Int32,4,keyid},
													};

				if (cbClass.DataClass.ExecuteNonQuery(sql, objSqlParm) > 0)
				{
					// In add mode keyid is null, so the link ends with an empty keyid, which
					// user_ok.aspx treats as an add and resolves to the newest user_01.
					Response.Redirect("user_ok.aspx?keyid=" + keyid);
				}
				else
				{
					cbClass.staticClass.messBox(this, "操作失败!");
				}
			}
			// Response.Redirect ends the request, so this rebind runs only when the save failed,
			// refilling the form from the stored row in edit mode.
			bind();
		}
	}
}
