/*
 * Adds or edits one contact person. Here keyid is the contact id, and the owning client is chosen
 * by typing the client's name. On the first request bind loads an existing contact together with
 * its client's name. bt_save_Click turns the typed name into a client id, inserts or updates the
 * contact, and on success redirects to a confirmation page carrying keyid.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using cbClass;

public partial class manager_CRM_client_man_add : cbClass.manager
{
    /// <summary>
    /// Contact id from the keyid request value. Null selects add mode for the title, the button
    /// text and the insert statement.
    /// </summary>
    private string keyid;
    protected TextBox client_linkman_03;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox client_02;
    protected TextBox client_linkman_02;
    protected TextBox client_linkman_05;
    protected TextBox client_linkman_07;
    protected TextBox client_linkman_08;
    protected TextBox client_linkman_09;
    protected TextBox client_linkman_10;
    protected TextBox client_linkman_11;
    protected TextBox client_linkman_12;
    protected TextBox client_linkman_13;
    protected TextBox client_linkman_14;
    protected TextBox client_linkman_06;
    protected TextBox client_linkman_15;
    protected Button bt_save;
    protected DataTable dt = new DataTable();
    protected string title = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];

        if (!IsPostBack)
        {
            bind();
        }

        // The title is set on every request, postbacks included. It defaults to edit, switches to
        // add when keyid is absent, and is then copied to the page title.
        title = "编辑联系人";
        if (keyid == null)
        {
            title = "添加联系人";
            bt_save.Text = "添加信息";
        }
        Title = title;
    }
    private void bind()
    {
        if (keyid != null)
        {
            // The left join keeps the contact even when its client_01 matches no client. In that
            // case client_02 is DBNull and the name box shows empty.
            string strsql = "select a.*,b.client_02 from tbclient_linkman a left join tbclient b on a.client_01=b.client_01 where client_linkman_01=@client_linkman_01";
            dt = DataClass.GetTable(strsql, new object[][]{
                new object[]{"client_linkman_01",DbType.String,0,keyid}
            });
            if (dt.Rows.Count > 0)
            {
                // Runs before the explicit assignments below, which therefore decide what the
                // boxes finally hold.
                Page.DataBind();
                DataRow dr = dt.Rows[0];
                client_linkman_02.Text = dr["client_linkman_02"].ToString();
                client_linkman_03.Text = dr["client_linkman_03"].ToString();
                client_linkman_05.Text = dr["client_linkman_05"].ToString();
                client_linkman_06.Text = dr["client_linkman_06"].ToString();
                client_linkman_07.Text = dr["client_linkman_07"].ToString();
                client_linkman_08.Text = dr["client_linkman_08"].ToString();
                client_linkman_09.Text = dr["client_linkman_09"].ToString();
                client_linkman_10.Text = dr["client_linkman_10"].ToString();
                client_linkman_11.Text = dr["client_linkman_11"].ToString();
                client_linkman_12.Text = dr["client_linkman_12"].ToString();
                client_linkman_13.Text = dr["client_linkman_13"].ToString();
                client_linkman_14.Text = dr["client_linkman_14"].ToString();
                client_linkman_15.Text = dr["client_linkman_15"].ToString();
                client_02.Text = dr["client_02"].ToString();
            }
        }
    }

    protected void bt_save_Click(object sender, EventArgs e)
    {
        string strsql = "";
        if (keyid == null)
        {
            strsql = "insert into tbclient_linkman(client_linkman_02,client_linkman_03,client_linkman_04,client_linkman_05,client_linkman_06,client_linkman_07,client_linkman_08,client_linkman_09,client_linkman_10,client_linkman_11,client_linkman_12,client_linkman_13,client_linkman_14,client_linkman_15,client_01) values(@client_linkman_02,@client_linkman_03,@client_linkman_04,@client_linkman_05,@client_linkman_06,@client_linkman_07,@client_linkman_08,@client_linkman_09,@client_linkman_10,@client_linkman_11,@client_linkman_12,@client_linkman_13,@client_linkman_14,@client_linkman_15,@client_01)";
        }
        else
        {
            strsql = "update tbclient_linkman set client_linkman_02=@client_linkman_02,client_linkman_03=@client_linkman_03,client_linkman_04=@client_linkman_04,client_linkman_05=@client_linkman_05,client_linkman_06=@client_linkman_06,client_linkman_07=@client_linkman_07,client_linkman_08=@client_linkman_08,client_linkman_09=@client_linkman_09,client_linkman_10=@client_linkman_10,client_linkman_11=@client_linkman_11,client_linkman_12=@client_linkman_12,client_linkman_13=@client_linkman_13,client_linkman_14=@client_linkman_14,client_linkman_15=@client_linkman_15,client_01=@client_01 where client_linkman_01=@client_linkman_01";
        }
        // An empty client_linkman_06 defaults to the current server time as text. The value is
        // written into the box so that it is what gets saved.
        if (client_linkman_06.Text == "")
        {
            this.client_linkman_06.Text = System.DateTime.Now.ToString();
        }
        // client_01 stays 0 when the name box is blank, when no client has exactly that name, or
        // when the stored id does not parse as an int. For example, typing a name no client has
        // saves the contact with client_01 = 0.
        int client_01 = 0;
        if (client_02.Text.Trim() != "")
        {
            // When several clients share the name, top 1 picks one of them. With no order by,
            // which one is returned is up to the database.
            string sql = "select top 1 client_01 from tbclient where client_02=@client_02";
            object obj = DataClass.ExecuteScalar(sql, new object[][]{
                new object[]{"client_02",DbType.String,0,client_02.Text}
            });
            if (obj != null)
            {
                int.TryParse(obj.ToString(), out client_01);
            }
        }

        // More than zero affected rows counts as success. @client_linkman_01 is referenced only by
        // the update statement.
        if (DataClass.ExecuteNonQuery(strsql, new object[][]{
            new object[]{"client_linkman_02",DbType.String,0,client_linkman_02.Text},
            new object[]{"client_linkman_03",DbType.String,0,client_linkman_03.Text},
            new object[]{"client_linkman_04",DbType.String,0,Request["radio_Sex"]},
            new object[]{"client_linkman_05",DbType.String,0,client_linkman_05.Text},
            new object[]{"client_linkman_06",DbType.String,0,client_linkman_06.Text},
            new object[]{"client_linkman_07",DbType.String,0,client_linkman_07.Text},
            new object[]{"client_linkman_08",DbType.String,0,client_linkman_08.Text},
            new object[]{"client_linkman_09",DbType.String,0,client_linkman_09.Text},
            new object[]{"client_linkman_10",DbType.String,0,client_linkman_10.Text},
            new object[]{"client_linkman_11",DbType.String,0,client_linkman_11.Text},
            new object[]{"client_linkman_12",DbType.String,0,client_linkman_12.Text},
            new object[]{"client_linkman_13",DbType.String,0,client_linkman_13.Text},
            new object[]{"client_linkman_14",DbType.String,0,client_linkman_14.Text},
            new object[]{"client_linkman_15",DbType.String,0,client_linkman_15.Text},
            new object[]{"client_01",DbType.Int32,4,client_01},
            new object[]{"client_linkman_01",DbType.Int32,4,keyid}
        }) > 0)
        {
            // In add mode keyid is null, so the URL ends with an empty keyid value.
            // Response.Redirect ends the response, so the bind below runs only after a failed
            // save.
            Response.Redirect("client_man_ok.aspx?keyid=" + keyid);
        }
        else
        {
            cbClass.staticClass.messBox(this, "操作失败!");
        }
        // After a failure this reloads the stored contact into the boxes when keyid is set,
        // replacing the typed values.
        bind();
    }
}
