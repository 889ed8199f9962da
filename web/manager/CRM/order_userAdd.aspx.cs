/*
 * Shows and saves the client form and also answers client callbacks. On the first load, bindOption
 * builds the select options, then bind sets the add labels or fills the controls from the tbclient
 * row named by keyid. The save handler inserts when keyid is null and updates otherwise, then
 * redirects to client_ok or reports failure and rebinds. For callbacks, ASP.NET calls
 * RaiseCallbackEvent and then GetCallbackResult in the same request, and the Result field carries
 * the converted text from the first call to the second.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using cbClass;


    public partial class manager_CRM_order_userAdd : manager , ICallbackEventHandler {
        protected DataTable dt = new DataTable();
        private string keyid;
        protected string Result = "";


        protected void Page_Load(object sender, EventArgs e) {
            keyid = Request["keyid"];
            // Binding only on the first load keeps postbacks from replacing the user's input
            // before the save handler reads it.
            if (!IsPostBack) bind();
        }

        private void bind()
        {
            bindOption();
            // Only null counts as add; an empty keyid goes to the edit lookup.
            if (keyid == null) { 
                l_tit.Text = "增加客户";
                bt_save.Text = "添加客户";
            }

            
            //生成修改框架
            if (keyid != null)
            {
                string sql = "select * from tbclient where client_01=@keyid";
                var dbParamList = new object[][]{
					new object[]{"keyid",DbType.Int32,4,keyid}
				};
                //数据字典
                dt = DataClass.GetTable(sql, dbParamList);
                //绑定表格
                if (dt.Rows.Count > 0)
                {
                    Page.DataBind();
                    DataRow r = dt.Rows[0];
                    client_02.Text = r["client_02"].ToString();
                    client_04.Text = r["client_04"].ToString();
                    client_05.Text = r["client_05"].ToString();
                    client_06.Text = r["client_06"].ToString();
                    client_07.Text = r["client_07"].ToString();
                    client_08.Text = r["client_08"].ToString();
                    client_09.Text = r["client_09"].ToString();
                    client_10.Text = r["client_10"].ToString();
                    client_11.Text = r["client_11"].ToString();
                    client_12.Text = r["client_12"].ToString();
                    client_101.Text = r["client_101"].ToString();
                    client_102.Text = r["client_102"].ToString();
                    client_103.Text = r["client_103"].ToString();
                    client_108.Text = r["client_108"].ToString();
                
                    // drop_city is a server control, so its value is set directly, unlike the
                    // plain selects below.
                    drop_city.Value = r["city_01"].ToString();
                    // Plain HTML selects get their stored value from a script appended after their
                    // options. The value is JavaScript-escaped so quotes cannot break the script.
                    // This relies on bindOption having already run, since it replaces these
                    // labels.
                    label_15.Text += "<script>document.getElementById('drop_15').value='" + HttpUtility.JavaScriptStringEncode(r["client_15"].ToString())+"'</script>";
                    label_104.Text += "<script>document.getElementById('drop_104').value='" + HttpUtility.JavaScriptStringEncode(r["client_104"].ToString()) + "'</script>";
                    label_105.Text += "<script>document.getElementById('drop_105').value='" + HttpUtility.JavaScriptStringEncode(r["client_105"].ToString()) + "'</script>";
                    label_106.Text += "<script>document.getElementById('drop_106').value='" + HttpUtility.JavaScriptStringEncode(r["client_106"].ToString()) + "'</script>";

                    label_107.Text += "<script>document.getElementById('drop_107').value='" + HttpUtility.JavaScriptStringEncode(r["client_107"].ToString()) + "'</script>";
                   
                }
            }

        }


        private void bindOption() {
            //职务绑定
            string sql = "select user_03 from tbuser";
            // Each tbuser row gives an option whose value and text are both user_03.
            DataTable dt = DataClass.GetTable(sql);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow r in dt.Rows)
            {
                sb.Append("<option value=" + r["user_03"] + ">" + r["user_03"] + "</option>");
            }
            label_15.Text = sb.ToString();
          

            //客户选项查询
            sql = "select type_01,type_02 from tbtype where type_01 like '030%' or  type_01 like '040%' or type_01 like '050%' or  type_01 like '060%'";
            dt = DataClass.GetTable(sql);
            
            DataView d = dt.DefaultView;
            // Each RowFilter assignment replaces the previous one, so every loop sees only the
            // rows of its own prefix.
            d.RowFilter = "type_01 like '030%'";
            sb = new StringBuilder();
            foreach(DataRowView r in d){
                sb.Append("<option value=" + r["type_02"] + ">" + r["type_02"] + "</option>");
            }
            label_104.Text = sb.ToString();

            d.RowFilter = "type_01 like '040%'";
            sb = new StringBuilder();
            foreach (DataRowView r in d)
            {
                sb.Append("<option value=" + r["type_02"] + ">" + r["type_02"] + "</option>");
            }
            label_105.Text = sb.ToString();

            d.RowFilter = "type_01 like '050%'";
            sb = new StringBuilder();
            foreach (DataRowView r in d)
            {
                sb.Append("<option value=" + r["type_02"] + ">" + r["type_02"] + "</option>");
            }
            label_106.Text = sb.ToString();


            d.RowFilter = "type_01 like '060%'";
            sb = new StringBuilder();
            foreach (DataRowView r in d)
            {
                sb.Append("<option value=" + r["type_02"] + ">" + r["type_02"] + "</option>");
            }
            label_107.Text = sb.ToString();



        }

      
        protected void bt_save_Click(object sender, EventArgs e) {

            string sql = "";
            if (keyid == null)
            {
                sql = "insert into tbclient(client_02,client_03,client_04,client_05,client_06,client_07,client_08,client_09,client_10,client_11,client_12,client_14,client_15,client_101,client_102,client_103,client_104,client_105,client_106,client_107,client_108,city_01) values(@client_02,@client_03,@client_04,@client_05,@client_06,@client_07,@client_08,@client_09,@client_10,@client_11,@client_12,@client_14,@client_15,@client_101,@client_102,@client_103,@client_104,@client_105,@client_106,@client_107,@client_108,@city_01)";
                // On insert, client_103 is forced to the current user's decoded name; on update it
                // keeps whatever the form posted.
                client_103.Text = Server.UrlDecode(cookies.userNetName);
            }
            else
            {
                sql = "update tbclient set client_02=@client_02,client_03=@client_03,client_04=@client_04,client_05=@client_05,client_06=@client_06,client_07=@client_07,client_08=@client_08,client_09=@client_09,client_10=@client_10,client_11=@client_11,client_12=@client_12,client_14=@client_14,client_15=@client_15,client_101=@client_101,client_102=@client_102,client_103=@client_103,client_104=@client_104,client_105=@client_105,client_106=@client_106,client_107=@client_107,client_108=@client_108,city_01=@city_01 where client_01=@client_01";

            }
            // Radio and select values come from the raw request; the city comes from the posted
            // field named "d_" plus drop_city's UniqueID. The final client_01 entry is used only
            // by the update statement.
            var dbParamList = new object[][]{
					new object[]{"client_02",DbType.String,0,client_02.Text},
                    new object[]{"client_03",DbType.String,0,Request["radio_Sex"]},
                    new object[]{"client_04",DbType.String,0,client_04.Text},
                    new object[]{"client_05",DbType.String,0,client_05.Text},
                    new object[]{"client_06",DbType.String,0,client_06.Text},
                    new object[]{"client_07",DbType.String,0,client_07.Text},
                    new object[]{"client_08",DbType.String,0,client_08.Text},
                    new object[]{"client_09",DbType.String,0,client_09.Text},
                    new object[]{"client_10",DbType.String,0,client_10.Text},
                    new object[]{"client_11",DbType.String,0,client_11.Text},
                    new object[]{"client_12",DbType.String,0,client_12.Text},
                    new object[]{"client_14",DbType.String,0,Request["user_sort"]},
                    new object[]{"client_15",DbType.String,0,Request["drop_15"]},
                    new object[]{"client_101",DbType.String,0,client_101.Text},
                    new object[]{"client_102",DbType.String,0,client_102.Text},
                    new object[]{"client_103",DbType.String,0,client_103.Text},
                    new object[]{"client_104",DbType.String,0,Request["drop_104"]},
                    new object[]{"client_105",DbType.String,0,Request["drop_105"]},
                    new object[]{"client_106",DbType.String,0,Request["drop_106"]},
                    new object[]{"client_107",DbType.String,0,Request["drop_107"]},
                    new object[]{"client_108",DbType.String,0,client_108.Text},
                    new object[]{"city_01",DbType.String,0,Request["d_"+drop_city.UniqueID]},

                    new object[]{"client_01",DbType.Int32,4,keyid}
                };
            if (DataClass.ExecuteNonQuery(sql, dbParamList) > 0)
            {
                // When adding, keyid is null, so the redirect carries an empty keyid value.
                Response.Redirect("client_ok.aspx?keyid=" + keyid);
            }
            else
            {
                staticClass.messBox(this, "操作失败!");
            }
            // Reached only on failure, because the redirect ends the request; it rebuilds the
            // options and reloads the stored row in edit mode.
            bind();
        }

        public void RaiseCallbackEvent(string eventArgument) {
            // The callback argument is converted by staticClass.getPinYin and lowercased, then
            // kept for GetCallbackResult.
            Result = staticClass.getPinYin(eventArgument).ToLower();
        }

        public string GetCallbackResult() {
            return Result;
        }
    }
}
