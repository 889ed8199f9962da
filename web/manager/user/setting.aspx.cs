/*
 * Shows and saves the signed-in user's profile row from tbuser. bind reads the row for
 * cookies.userID into dt, copies its columns into the text boxes, the photo control and the city
 * dropdown, and shows a default picture if the stored image path has no file. bt_save_Click first
 * lets UpFile1 handle the upload and stops if that returns null, then writes every field in one
 * update and redirects to setting_ok.aspx on success.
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
using System.IO;
public partial class manager_user_setting : manager
{
    protected DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            bind();
        }
    }
    private void bind()
    {
        string sql = "select * from tbuser where user_01=@keyid";
        object[][] para ={new object[]{"keyid",DbType.Int32,4,cookies.userID}};
        dt = DataClass.GetTable(sql, para);
        if (dt.Rows.Count > 0)
        {
            // Page.DataBind runs after dt is filled, so binding expressions see the user's row.
            this.Page.DataBind();
            DataRow dr = dt.Rows[0];
            user_03.Text = dr["user_03"].ToString();
            user_07.Text = dr["user_07"].ToString();
            user_08.Text = dr["user_08"].ToString();
            user_09.Text = dr["user_09"].ToString();
            user_10.Text = dr["user_10"].ToString();
            user_11.Text = dr["user_11"].ToString();
            user_12.Text = dr["user_12"].ToString();
            user_13.Text = dr["user_13"].ToString();
            // UpFile1 receives the stored photo path before any new upload is handled.
            UpFile1.FileName = dr["user_14"].ToString();
            // An empty stored path leaves imgPhoto's current URL for the file check below.
            if (dr["user_14"].ToString() != "")
            {
                imgPhoto.ImageUrl = dr["user_14"].ToString();
            }
            user_20.Text = dr["user_20"].ToString();
            drop.Value = dr["city_01"].ToString();
        }
        // This check runs even when no row was found; if the mapped path is not an existing file,
        // the default picture is shown.
        if (!File.Exists(Server.MapPath(imgPhoto.ImageUrl)))
        {
            imgPhoto.ImageUrl = "/images/myphoto.gif";
        }
    }
    protected void bt_save_Click(object sender, EventArgs e)
    {
        string sql = "update tbuser set user_03=@user_03,user_06=@user_06,user_07=@user_07,user_08=@user_08,user_09=@user_09,user_10=@user_10,user_11=@user_11,user_12=@user_12,user_13=@user_13,user_14=@user_14,user_20=@user_20,city_01=@city_01 where user_01=@user_01";
        // Sex comes from the raw posted radio value, not from a server control.
        string sex = Request["radio_Sex"];
        if (UpFile1.uploadFile() == null) //图片被拒则不保存
        {
            bind();
            return;
        }
        // city_01 is read from the posted field named "d_" plus drop's UniqueID, not from
        // drop.Value, which bind sets.
        object[][] para ={
      new object[]{"user_03",DbType.String,0,user_03.Text},
      new object[]{"user_06",DbType.String,0,sex},
      new object[]{"user_07",DbType.String,0,user_07.Text},
      new object[]{"user_08",DbType.String,0,user_08.Text},
      new object[]{"user_09",DbType.String,0,user_09.Text},
      new object[]{"user_10",DbType.String,0,user_10.Text},
      new object[]{"user_11",DbType.String,0,user_11.Text},
      new object[]{"user_12",DbType.String,0,user_12.Text},
      new object[]{"user_13",DbType.String,0,user_13.Text},
      new object[]{"user_14",DbType.String,0,UpFile1.FileName},
      new object[]{"user_20",DbType.String,0,user_20.Text},
      new object[]{"city_01",DbType.String,0,Request["d_" + drop.UniqueID]},
      new object[]{"user_01",DbType.Int32,4,cookies.userID}};
        if (DataClass.ExecuteNonQuery(sql, para) > 0)
        {
            // Response.Redirect ends the request here, so the bind below runs only after a failed
            // update.
            Response.Redirect("setting_ok.aspx");
        }
        else
        {
            staticClass.messBox(this, "操作失败!");
        }
        // Redisplays the stored row, so the form shows what the database holds after the failure.
        bind();
    }
}
