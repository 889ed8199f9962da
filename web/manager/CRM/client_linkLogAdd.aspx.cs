/*
 * An add/edit form for one contact log entry: keyid carries a client ID whose company and contact
 * names prefill the form, and child carries an existing entry's ID, which switches the page to
 * edit mode. Both values are read on every request, so the save handler knows the mode on
 * postback. bind fills the contact-purpose options and the fields only on first load.
 * bt_save_Click inserts or updates, redirects on success, and rebinds the form on failure.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using cbClass;

public partial class manager_CRM_client_client_linkLogAdd : cbClass.manager
{
    string keyid = "";
    string child = "";
    protected String title = "添加联系";
    /// <summary>
    /// Filled with the edited row before the page-wide DataBind runs.
    /// </summary>
    protected DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        child = Request["child"];
        // Binding only on first load keeps the database values from overwriting what the user
        // posted before the click handler reads it.
        if (!IsPostBack)
        {
            bind();
        }
        if (child != null)
        {
            title = "编辑联系";
        }
        bt_save.Text = title;
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void bind()
    {
        bindOption();//绑定联系途径
        // Defaults the executor to the current user; in edit mode the stored value replaces it.
        client_linklog_11.Text = Server.UrlDecode(cookies.userNetName);//联系人
        if (keyid != null)
        {
            client_01.Text = keyid;
            string selCmd = "select * from tbclient where client_01=@client_01";
            object[][] selParams = new object[][] { new object[] { "client_01",DbType.String,0, keyid} };

            DataTable table = DataClass.GetTable(selCmd, selParams);
            // No matching client leaves the company and contact boxes empty.
            if (table.Rows.Count > 0)
            {
                client_linklog_02.Text = table.Rows[0]["client_101"].ToString();
                client_linklog_03.Text = table.Rows[0]["client_02"].ToString();
            }
        }
        if (child != null)
        {
            string selCmd = "select * from tbclient_linklog where client_linklog_01=@client_linklog_01";
            object[][] selParams = new object[][] { new object[] { "client_linklog_01",DbType.String,0, child} };
            dt = DataClass.GetTable(selCmd, selParams);
            if (dt.Rows.Count > 0)
            {
                this.Page.DataBind();
                DataRow row = dt.Rows[0];
                client_linklog_02.Text = row["client_linklog_02"].ToString();
                client_linklog_03.Text = row["client_linklog_03"].ToString();
                client_linklog_04.Text = row["client_linklog_04"].ToString();
                client_linklog_05.Text = row["client_linklog_05"].ToString();
                client_linklog_06.Text = row["client_linklog_06"].ToString();
                client_linklog_09.Text = row["client_linklog_09"].ToString();
                client_linklog_10.Text = row["client_linklog_10"].ToString();
                client_linklog_11.Text = row["client_linklog_11"].ToString();
                // Only the exact stored value "是" ticks the box; anything else leaves it unticked.
                if (row["client_linklog_12"].ToString() == "是")
                {
                    check_wait.Checked = true;
                }
                client_01.Text = row["client_01"].ToString();
                // This script is appended after the options that bindOption wrote into label_08,
                // and it selects the stored value in drop_08 on the client. JavaScriptStringEncode
                // keeps quotes in the value from ending the script string.
                this.label_08.Text += "<script>document.getElementById('drop_08').value='" + HttpUtility.JavaScriptStringEncode(row["client_linklog_08"].ToString()) + "'</script>";
            }
        }
    }

    /// <summary>
    /// 联系途径 option
    /// </summary>
    private void bindOption()
    {
        StringBuilder sb = new StringBuilder();
        string selCmd = "select type_01,type_02 from tbtype where type_01 like '160%'";//联系目的
        DataTable table = DataClass.GetTable(selCmd);
        foreach (DataRow row in table.Rows)
        {
            // Each value is attribute-encoded so quotes in a type name cannot break the option
            // tag.
            sb.Append("<option value=\"" + HttpUtility.HtmlAttributeEncode(row["type_02"].ToString()) + "\">" + row["type_02"] + "</option>");
        }
        // This assignment replaces label_08's content, which is why bind calls this before
        // appending the selection script.
        this.label_08.Text =sb.ToString();
    }

    /// <summary>
    /// 保存
    /// </summary>
    protected void bt_save_Click(object sender, EventArgs e)
    {
        string strCmd = "";
        if (child == null)
        {
            strCmd = "insert into tbclient_linklog(client_linklog_02,client_linklog_03,client_linklog_04,client_linklog_05,client_linklog_06,client_linklog_07,client_linklog_08,client_linklog_09,client_linklog_10,client_linklog_11,client_linklog_12,client_01) values(@client_linklog_02,@client_linklog_03,@client_linklog_04,@client_linklog_05,@client_linklog_06,@client_linklog_07,@client_linklog_08,@client_linklog_09,@client_linklog_10,@client_linklog_11,@client_linklog_12,@client_01)";
        }
        else
        {
            strCmd = "update tbclient_linklog set client_linklog_02=@client_linklog_02,client_linklog_03=@client_linklog_03,client_linklog_04=@client_linklog_04,client_linklog_05=@client_linklog_05,client_linklog_06=@client_linklog_06,client_linklog_07=@client_linklog_07,client_linklog_08=@client_linklog_08,client_linklog_09=@client_linklog_09,client_linklog_10=@client_linklog_10,client_linklog_11=@client_linklog_11,client_linklog_12=@client_linklog_12,client_01=@client_01 where client_linklog_01=@client_linklog_01";
        }


        // Blank times default to the server's current time in the current culture's format.
        if (client_linklog_04.Text == "") { client_linklog_04.Text = DateTime.Now.ToString(); }
        if (client_linklog_05.Text == "") { client_linklog_05.Text = DateTime.Now.ToString(); }
        int client01 = 0;
        // A blank or non-numeric client ID is stored as 0.
        int.TryParse(client_01.Text, out client01);//客户id
        // client_linklog_07 and client_linklog_08 come straight from the posted radio_way and
        // drop_08 form fields, because drop_08 is rendered as raw HTML, not as a server control;
        // the checkbox is stored as "是" or "否".
        object[][] dbParams = new object[][] 
        {
            new object[] {"client_linklog_02",DbType.String,0, client_linklog_02.Text},
            new object[] {"client_linklog_03",DbType.String,0, client_linklog_03.Text},
            new object[] {"client_linklog_04",DbType.String,0, client_linklog_04.Text},
            new object[] {"client_linklog_05",DbType.String,0, client_linklog_05.Text},
            new object[] {"client_linklog_06",DbType.String,0, client_linklog_06.Text},
            new object[] {"client_linklog_07",DbType.String,0, Request["radio_way"]},
            new object[] {"client_linklog_08",DbType.String,0, Request["drop_08"]},
            new object[] {"client_linklog_09",DbType.String,0, client_linklog_09.Text},
            new object[] {"client_linklog_10",DbType.String,0, client_linklog_10.Text},
            new object[] {"client_linklog_11",DbType.String,0, client_linklog_11.Text},
            new object[] {"client_linklog_12",DbType.String,0, check_wait.Checked?"是":"否"},
            new object[] {"client_01",DbType.Int32,4, client01},
            new object[] {"client_linklog_01",DbType.Int32,4, child}
        };
        // Response.Redirect ends the request, so the bind call below runs only when the save
        // affected no rows.
        if (DataClass.ExecuteNonQuery(strCmd, dbParams) > 0)
        {
            if (child == null)
            {
                Response.Redirect("client_child_ok.aspx?title=" + Server.HtmlEncode("客户联系人信息添加成功"));//成功提示页
            }
            else
            {
                Response.Redirect("client_child_ok.aspx?title=" + Server.HtmlEncode("阅读/编辑客户联系人记录"));//成功提示页
            }
        }
        else
        {
            staticClass.messBox(this, "操作失败!");
        }
        // Refills the options and fields from the database after a failed save.
        bind();
    }

}
