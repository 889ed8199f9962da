/*
 * Adds a new phrase, or edits an existing one when keyid is in the request. The first load fills
 * the text box from the stored row. Saving runs an insert or an update with the same two
 * parameters, then redirects to phrase_ok.aspx carrying keyid so that page can tell an add from an
 * edit.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using cbClass;

public partial class manager_note_phrase_add : manager
{
    protected DataTable dt = new DataTable();
    private string keyid;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        keyid = Request["keyid"];

        if (!IsPostBack)
        {
            bind();
        }
        if (keyid != null)
        {
            l_tit.Text = "编辑短语";
            bt_save.Text = "编辑短语";
        }

    }

    private void bind()
    {
        if (keyid != null)
        {
            string sql = "select * from tbphrase where phrase_01=@keyid";
            object[][] param =
            {
                new object[]{"keyid", DbType.Int32, 4, keyid}
            };
            dt = DataClass.GetTable(sql, param);
            if (dt.Rows.Count > 0)
            {
                Page.DataBind();
                DataRow dr = dt.Rows[0];
                phrase_02.Text = dr["phrase_02"].ToString();
            }
        }
    }

    protected void bt_save_Click(object sender, System.EventArgs e)
    {
        string sql = "";
        if (keyid == null)
        {
            sql = "insert into tbphrase(phrase_02) values(@phrase_02)";
        }
        else
        {
            sql = "update tbphrase set phrase_02=@phrase_02 where phrase_01=@phrase_01";
        }
        // Both parameters are always supplied. The insert only uses @phrase_02, and keyid is null
        // in that case.
        object[][] param =
        {
            new object[]{"phrase_02",DbType.String,0,phrase_02.Text},
            new object[]{"phrase_01",DbType.Int32,4,keyid}
        };
        if (DataClass.ExecuteNonQuery(sql, param) > 0)
        {
            // With no keyid the link ends in 'keyid=' with an empty value, which phrase_ok reads
            // as a new phrase.
            Response.Redirect("phrase_ok.aspx?keyid=" + keyid);
        }
        else
        {
            staticClass.messBox(this, "操作失败!");
        }
        // Reached only when the save affected no rows, because Response.Redirect ends the response
        // otherwise. It reloads the stored text for an edit.
        bind();
    }
}
