/*
 * Adds or edits one contact person of a client. Page_Load reads keyid as the client id and child
 * as the contact id on every request. On the first request only, bind fills the boxes from the
 * client row when keyid is present, then from the contact row when child is present. bt_save_Click
 * inserts when child is absent and updates that contact otherwise. It sends the same sixteen
 * parameters in both cases and redirects to a confirmation page on success.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using cbClass;

public partial class manager_CRM_client_manAdd : cbClass.manager
{
    protected TextBox client_linkman_02;
    protected TextBox client_01;
    protected TextBox client_linkman_03;
    protected TextBox client_linkman_05;
    protected TextBox client_linkman_06;
    protected TextBox client_linkman_07;
    protected TextBox client_linkman_08;
    protected TextBox client_linkman_09;
    protected TextBox client_linkman_10;
    protected TextBox client_linkman_11;
    protected TextBox client_linkman_12;
    protected TextBox client_linkman_13;
    protected TextBox client_linkman_14;
    protected TextBox client_linkman_15;
    protected Button bt_save;

    /// <summary>
    /// Client id from the keyid request value, or null when absent. It pre-fills two boxes and is
    /// saved as the contact's client_01.
    /// </summary>
    private string keyid = "";
    /// <summary>
    /// Contact id from the child request value. Null means add mode for the button text and the
    /// insert statement; any value means the contact is loaded and later updated.
    /// </summary>
    private string child = "";
    protected string title = "添加联系人";
    /// <summary>
    /// Holds the loaded contact row. bind fills it before calling Page.DataBind, and it stays an
    /// empty table in add mode.
    /// </summary>
    protected DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        child = Request["child"];
        // Filling only on the first request keeps what the user typed, because on a postback the
        // boxes carry the posted values into bt_save_Click.
        if (!IsPostBack)
        {
            bind();
        }
        if (child == null)
        {
            bt_save.Text = "添加信息";
        }
    }
    private void bind()
    {
        if (keyid != null)
        {
            string strsql = "select * from tbclient where client_01=@client_01";
            DataTable clientTable = DataClass.GetTable(strsql, new object[][]{
                new object[]{"client_01",DbType.String,0,keyid}
            });
            if (clientTable.Rows.Count > 0)
            {
                // The client row's client_101 and client_02 seed the first two contact boxes. When
                // child is also given, the contact row's own values below replace them.
                client_linkman_02.Text = clientTable.Rows[0]["client_101"].ToString();
                client_linkman_03.Text = clientTable.Rows[0]["client_02"].ToString();
            }
        }
        if (child != null)
        {
            string strsql = "select * from tbclient_linkman where client_linkman_01=@client_linkman_01";
            dt = DataClass.GetTable(strsql, new object[][]{
                new object[]{"client_linkman_01",DbType.String,0,child}
            });
            if (dt.Rows.Count > 0)
            {
                // DataBind runs before the boxes are set from dr, so the explicit assignments that
                // follow decide the final values of these boxes.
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
            }
        }
    }

    protected void bt_save_Click(object sender, EventArgs e)
    {
        string strsql = "";
        if (child == null)
        {
            strsql = "insert into tbclient_linkman(client_linkman_02,client_linkman_03,client_linkman_04,client_linkman_05,client_linkman_06,client_linkman_07,client_linkman_08,client_linkman_09,client_linkman_10,client_linkman_11,client_linkman_12,client_linkman_13,client_linkman_14,client_linkman_15,client_01) values(@client_linkman_02,@client_linkman_03,@client_linkman_04,@client_linkman_05,@client_linkman_06,@client_linkman_07,@client_linkman_08,@client_linkman_09,@client_linkman_10,@client_linkman_11,@client_linkman_12,@client_linkman_13,@client_linkman_14,@client_linkman_15,@client_01)";
        }
        else
        {
            strsql = "update tbclient_linkman set client_linkman_02=@client_linkman_02,client_linkman_03=@client_linkman_03,client_linkman_04=@client_linkman_04,client_linkman_05=@client_linkman_05,client_linkman_06=@client_linkman_06,client_linkman_07=@client_linkman_07,client_linkman_08=@client_linkman_08,client_linkman_09=@client_linkman_09,client_linkman_10=@client_linkman_10,client_linkman_11=@client_linkman_11,client_linkman_12=@client_linkman_12,client_linkman_13=@client_linkman_13,client_linkman_14=@client_linkman_14,client_linkman_15=@client_linkman_15,client_01=@client_01 where client_linkman_01=@client_linkman_01";
        }
        // An empty client_linkman_06 is replaced by the current server time in its default string
        // format. The box itself is updated, so that text is what gets saved.
        if (client_linkman_06.Text == "")
        {
            this.client_linkman_06.Text = System.DateTime.Now.ToString();
        }
        // client_linkman_04 comes straight from the posted radio_Sex field and is null when no
        // radio is checked. Both ids are sent as Int32, but @client_linkman_01 appears only in the
        // update statement. More than zero affected rows counts as success.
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
            new object[]{"client_01",DbType.Int32,4,keyid},
            new object[]{"client_linkman_01",DbType.Int32,4,child}
        }) > 0)
        {
            // Add and edit send different titles. Response.Redirect ends the response here, so the
            // bind call below runs only after a failed save.
            if (child == null)
            {
                Response.Redirect("client_child_ok.aspx?title="+Server.HtmlEncode("客户联系人信息添加成功"));
            }
            else
            {
                Response.Redirect("client_child_ok.aspx?title=" + Server.HtmlEncode("阅读/编辑客户联系人记录"));
            }
        }
        else
        {
            cbClass.staticClass.messBox(this, "操作失败!");
        }
        // After a failure, bind reloads the stored client and contact values into the boxes it
        // fills, replacing what was typed there.
        bind();
    }
}
