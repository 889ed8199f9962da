/*
 * An add/edit form for knowledge entries in tbknow: a keyid request value selects the entry to
 * edit. On first load bind writes the type options and fills the fields. The save handler inserts
 * or updates, then redirects to know_ok with the same keyid. Type options come from tbtype rows
 * whose type_01 starts with 02, excluding the first row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public partial class manager_CRM_know_add : cbClass.manager
{
    private string keyid;
    protected Repeater rp_title;
    protected TextBox know_02;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox know_04;
    protected TextBox know_06;
    protected Label l_option;
    protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected Button bt_save;
    protected DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        // Binding only on first load keeps posted edits from being overwritten before
        // bt_save_Click reads them.
        if (!IsPostBack)
        {
            bind();
        }
    }
    private void bind()
    {
        bindOption();
        // In edit mode the button keeps its markup text.
        if (keyid == null)
        {
            bt_save.Text = "添加知识";
        }
        if (keyid != null)
        {
            string qStr = "select * from tbknow where know_01=@keyid";
            object[][] qPar = { 
                new object[]{"keyid",DbType.Int32,4,keyid}
            };
            dt = cbClass.DataClass.GetTable(qStr, qPar);
            if (dt.Rows.Count > 0)
            {
                this.Page.DataBind();
                DataRow dr = dt.Rows[0];
                know_02.Text = dr["know_02"].ToString();
                know_04.Text = dr["know_04"].ToString();
                FCKeditor1.Value = dr["know_05"].ToString();
                know_06.Text = dr["know_06"].ToString();
                // Appended after the option HTML that bindOption wrote, so the script runs after
                // drop_class exists and selects the stored type.
                l_option.Text += "<script>document.getElementById('drop_class').value='" + HttpUtility.JavaScriptStringEncode(dr["type_01"].ToString()) + "'</script>";
            }
        }
    }
    private void bindOption()
    {
        string qStr = "select type_01 as ID,type_02 as 名称 from tbtype where type_01 like '02%'";
        // This local table shadows the dt field, so loading types never disturbs the edited row.
        DataTable dt = cbClass.DataClass.GetTable(qStr);
        if (dt.Rows.Count > 0)
        {
            // The guard avoids an exception when no 02 types exist.
            dt.Rows.RemoveAt(0);
        }
        rp_title.DataSource = dt;
        rp_title.DataBind();
        // Assigns rather than appends, so bind must call this before adding the selection script.
        l_option.Text = cbClass.staticClass.getOption(dt);
    }
    protected void bt_save_Click(object sender, EventArgs e)
    {
        string sqlString = "";
        if (keyid == null)
        {
            sqlString = "insert into tbknow(know_02,know_04,know_05,know_06,type_01) values(@know_02,@know_04,@know_05,@know_06,@type_01)";
            // Only new entries take the current user's cookie name as know_04; updates keep
            // whatever the box holds.
            know_04.Text = Server.UrlDecode(cbClass.cookies.userNetName);
        }
        else
        {
            sqlString = "update tbknow set know_02=@know_02,know_04=@know_04,know_05=@know_05,know_06=@know_06,type_01=@type_01 where know_01=@know_01";
        }
        int times = 0;
        // A blank or non-numeric know_06 is saved as 0.
        int.TryParse(know_06.Text, out times);
        object[][] sqlPar ={ 
            new object[] { "know_02", DbType.String, 0, know_02.Text },
            new object[] { "know_04", DbType.String, 0, know_04.Text },
            new object[] { "know_05", DbType.String, 0, FCKeditor1.Value },
            new object[] { "know_06", DbType.String, 0,times },
            new object[] { "type_01", DbType.String, 0, Request["drop_class"] },
            new object[] { "know_01", DbType.Int32, 4, keyid } };
        if(cbClass.DataClass.ExecuteNonQuery(sqlString, sqlPar)>0)
        {
            // For an insert keyid is null, so the target becomes "know_ok.aspx?keyid=".
            Response.Redirect("know_ok.aspx?keyid="+keyid);
        }
        else
        {
            cbClass.staticClass.messBox(this, "操作失败!");
        }
        // Reached only when the save fails, since the redirect ends the request.
        bind();
    }
}
