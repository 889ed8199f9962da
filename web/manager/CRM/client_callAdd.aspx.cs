/*
 * Shows and saves the form for one follow-up record of a client. On the first load, bind fills the
 * option list and the form. In add mode the form is blank apart from the current user's name and
 * the client id from keyid. When child is supplied, the form is filled from the tbclient_call row
 * whose id is child. The save handler inserts when child is absent and updates that row otherwise,
 * filling blank dates with the current time. It then redirects to a confirmation page, or shows an
 * error and rebinds. keyid and child are read from the request on every load, including postbacks,
 * and they decide between insert and update.
 */
namespace ASP {
    using cbClass;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;


    public partial class manager_CRM_client_client_callAdd : manager {
        protected string title = "添加回访";
        protected DataTable dt = new DataTable();
        /// <summary>
        /// Client id taken from the query string; it prefills client_01 in add mode.
        /// </summary>
        string keyid = "";
        /// <summary>
        /// Id of the follow-up row to edit; null means add mode.
        /// </summary>
        string child = "";


        protected void Page_Load(object sender, EventArgs e) {
            keyid = Request["keyid"];
            child = Request["child"];
          
          
            // Binding only on the first load keeps postbacks from overwriting what the user typed
            // with fresh defaults.
            if (!IsPostBack) bind();

            
            // Only null is tested, so an empty child value still switches the page into edit mode.
            if (child != null)
            {
                bt_save.Text = title = "编辑回访";
            }
            bt_save.Text = title;
        }

        private void bind()
        {
            bindOption();
            // Default author is the current user's name decoded from the cookie; in edit mode the
            // stored value replaces it below.
            client_call_05.Text = Server.UrlDecode(cookies.userNetName);

            client_01.Text = keyid;

            //生成修改框架
            if (child != null)
            {
                string sql = "select * from tbclient_call where client_call_01=@client_call_01";
                var dbParamList = new object[][]{
					new object[]{"client_call_01",DbType.String,0,child}
				};
                //数据字典
                dt = DataClass.GetTable(sql, dbParamList);
                //绑定表格
                if (dt.Rows.Count > 0)
                {
                    // Runs the page's binding expressions first, so the assignments below are what
                    // the controls finally hold.
                    Page.DataBind();
                    DataRow r = dt.Rows[0];
                    client_call_02.Text = r["client_call_02"].ToString();
                    client_call_03.Text = r["client_call_03"].ToString();
                    client_call_05.Text = r["client_call_05"].ToString();
                    client_call_07.Text = r["client_call_07"].ToString();
                    client_call_08.Text = r["client_call_08"].ToString();
                    client_call_09.Text = r["client_call_09"].ToString();
                    client_01.Text = r["client_01"].ToString();
                    // drop_04 and drop_06 are plain HTML selects, so the stored value is set by a
                    // script added to the label, JavaScript-escaped so quotes cannot end the
                    // string.
                    label_04.Text += "<script>document.getElementById('drop_04').value='" + HttpUtility.JavaScriptStringEncode(r["client_call_04"].ToString()) + "'</script>";
                    label_06.Text += "<script>document.getElementById('drop_06').value='" + HttpUtility.JavaScriptStringEncode(r["client_call_06"].ToString()) + "'</script>";
                }
            }

        }
        /// <summary>
        /// Must run before the edit branch of bind, because it replaces label_04 and would wipe the
        /// selection script appended there.
        /// </summary>
        private void bindOption() {
            StringBuilder sb = new StringBuilder();
            // Options come from tbtype rows whose type_01 begins with 160; each option's value and
            // text are both type_02.
            string sql = "select type_01,type_02 from tbtype where type_01 like '160%'";
            DataTable dt = DataClass.GetTable(sql);
            foreach (DataRow r in dt.Rows)
            {
                sb.Append("<option value=" + r["type_02"] + ">" + r["type_02"] + "</option>");
            }
            label_04.Text = sb.ToString();
        }

        protected void bt_save_Click(object sender, EventArgs e) {
            string sql = "";
            if (child == null)
            {
                sql = "insert into tbclient_call(client_call_02,client_call_03,client_call_04,client_call_05,client_call_06,client_call_07,client_call_08,client_call_09,client_01) values(@client_call_02,@client_call_03,@client_call_04,@client_call_05,@client_call_06,@client_call_07,@client_call_08,@client_call_09,@client_01)";
            }
            else
            {
                sql = "update tbclient_call set client_call_02=@client_call_02,client_call_03=@client_call_03,client_call_04=@client_call_04,client_call_05=@client_call_05,client_call_06=@client_call_06,client_call_07=@client_call_07,client_call_08=@client_call_08,client_call_09=@client_call_09,client_01=@client_01 where client_call_01=@client_call_01";

            }

            //如果为空日期，则默认为当前日期
            if (client_call_07.Text == "") {
                // The default is written back into the textbox, so it is saved and also shown if
                // the form is redisplayed; its format follows the server culture.
                client_call_07.Text = DateTime.Now.ToString();
            
            }
            if (client_call_08.Text == "")
            {
                client_call_08.Text = DateTime.Now.ToString();

            }

            int i = 0;
            // Empty or non-numeric text leaves i at 0, so the row is saved with client_01 = 0.
            int.TryParse(client_01.Text, out i);

            // One list serves both statements; the insert has no @client_call_01, so that last
            // entry only matters for the update. The select values are read from the raw request
            // because drop_04 and drop_06 are not server controls.
            var dbParamList = new object[][]{
					new object[]{"client_call_02",DbType.String,0,client_call_02.Text},
                    new object[]{"client_call_03",DbType.String,0,client_call_03.Text},
                    new object[]{"client_call_04",DbType.String,0,Request["drop_04"]},
                    new object[]{"client_call_05",DbType.String,0,client_call_05.Text},
                    new object[]{"client_call_06",DbType.String,0,Request["drop_06"]},
                    new object[]{"client_call_07",DbType.String,0,client_call_07.Text},
                    new object[]{"client_call_08",DbType.String,0,client_call_08.Text},
                    new object[]{"client_call_09",DbType.String,0,client_call_09.Text},
                    new object[]{"client_01",DbType.Int32,4,i},
                    new object[]{"client_call_01",DbType.Int32,4,child}
                };

            if (DataClass.ExecuteNonQuery(sql, dbParamList) > 0)
            {
                if (child == null)
                {
                    // Response.Redirect ends the request here, so the bind call below runs only
                    // when no row was affected.
                    Response.Redirect("client_child_ok.aspx?title=" + Server.HtmlEncode("客户回访信息添加成功"));
                }
                else
                {
                    Response.Redirect("client_child_ok.aspx?title=" + Server.HtmlEncode("阅读/编辑客户回访记录"));
                }
            }
            else
            {
                staticClass.messBox(this, "操作失败!");
            }
            // Refills the options and, in edit mode, reloads the stored values into the form.
            bind();
        }
    }
}
