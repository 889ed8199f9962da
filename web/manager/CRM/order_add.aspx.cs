/*
 * Adds or edits an order together with its detail lines. Page_Load reads keyid, where an absent
 * value means a new order, and on first load bind fills the drop-down options, the detail repeater
 * and the order fields. Detail rows are created and deleted through client callbacks before
 * saving; on a new order they are tied to the current user through user_01. bt_save_Click then
 * writes the order, finds its id and attaches each posted detail row by setting order_01 and
 * clearing user_01. RaiseCallbackEvent stores its reply in Result, which GetCallbackResult returns
 * afterwards.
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

public partial class manager_CRM_order_add : cbClass.manager,System.Web.UI.ICallbackEventHandler
{
    /// <summary>
    /// Read from the query string on every request. Null means a new order; otherwise it holds the
    /// order_01 being edited.
    /// </summary>
    private string keyid;
    protected DataTable dt = new DataTable();
    /// <summary>
    /// Holds the callback reply between RaiseCallbackEvent and GetCallbackResult, which the
    /// callback framework calls in that order.
    /// </summary>
    private string Result;
    protected DataTable dt_child = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];
        if (!IsPostBack)
        {
            bind();
        }
        // When editing, l_tit keeps the text it already has.
        if (keyid == null)
        {
            l_tit.Text = "添加订单";
        }
        Title = l_tit.Text;
    }

    private void bind()
    {
        //绑定下拉菜单        
        bindOption();
        //绑定子表格
        bindChild();
        string sql = "";
        object[][] param=null;
        // A clientid in the query prefills the client name and id, so an order can be started from
        // a client. When keyid is present, the order load below overwrites both.
        string clientid = Request["clientid"];
        if (clientid != null && clientid != "")
        {
            sql = "select top 1 client_02 from tbclient where client_01=@client_01";
             param = new object[][]{
                new object[]{"client_01",DbType.String,0,clientid}
              };
            object result = DataClass.ExecuteScalar(sql, param);
            if (result != null)
            {
                order_04.Text = result.ToString();
                client_01.Text = clientid;
            }
        }
        if (keyid != null)
        {
            sql = "select * from tborder where order_01=@keyid";
            param = new object[][]{
                new object[]{"keyid",DbType.Int32,4,keyid}
            };
            dt = DataClass.GetTable(sql,param);
            if (dt.Rows.Count > 0)
            {
                DataRow drow = dt.Rows[0];
                order_02.Text = drow["order_02"].ToString();
                order_03.Text = drow["order_03"].ToString();
                order_04.Text = drow["order_04"].ToString();
                order_05.Text = drow["order_05"].ToString();
                order_06.Text = drow["order_06"].ToString();
                order_07.Text = drow["order_07"].ToString();
                order_08.Text = drow["order_08"].ToString();
                order_09.Text = drow["order_09"].ToString();
                order_10.Text = drow["order_10"].ToString();
                order_13.Text = drow["order_13"].ToString();
                order_15.Text = drow["order_15"].ToString();
                order_16.Text = drow["order_16"].ToString();
                order_17.Text = drow["order_17"].ToString();
                client_01.Text = drow["client_01"].ToString();
                // The three drop-downs are set on the client by an emitted script. Each value goes
                // through JavaScriptStringEncode so that quotes in stored data cannot end the
                // script string.
                l_option.Text = "<script>document.getElementById('drop_14').value='" + HttpUtility.JavaScriptStringEncode(drow["order_14"].ToString()) + "';document.getElementById('drop_11').value='"+HttpUtility.JavaScriptStringEncode(drow["order_11"].ToString())
                    +"';document.getElementById('drop_12').value='"+HttpUtility.JavaScriptStringEncode(drow["order_12"].ToString())+"';</script>";
            }

        }
    }

    /// <summary>
    /// For a new order the list shows the draft rows owned by the current user. When keyid is
    /// non-empty it shows the rows already attached to that order.
    /// </summary>
    private void bindChild()
    {
        //查询子表格订单列表
        dt_child = new DataTable();
        string sql;
        object[][] param;
        sql = "select order_list_01 as 编号,order_list_02 as 产品名称,order_list_03 as 数量,order_list_04 as 定价,order_list_05 as 小计 from tborder_list where user_01=@user_01";
        param = new object[][]{
               new object[]{"user_01",DbType.String,0,cookies.userID.ToString()}
                };
        if (keyid != null && keyid != "")
        {
            sql = "select order_list_01 as 编号,order_list_02 as 产品名称,order_list_03 as 数量,order_list_04 as 定价,order_list_05 as 小计 from tborder_list where order_01=@order_01";
            param = new object[][]{
                new object[]{"order_01",DbType.String,0,keyid}
                };
        }
        dt_child = DataClass.GetTable(sql, param);
        rp.DataSource = dt_child;
        rp.DataBind();
    }

    private void bindOption()
    {
        // Option value and text are both type_02, so the saved drop-down value is the type name
        // itself. The two lists differ only in the type_01 prefix.
        string sql = "select type_02 as ID,type_02 as 名称 from tbtype where type_01 like '110%'";
        DataTable dt = DataClass.GetTable(sql);
        label_11.Text = staticClass.getOption(dt);

        sql = "select type_02 as ID,type_02 as 名称 from tbtype where type_01 like '120%'";
        dt = DataClass.GetTable(sql);
        label_12.Text = staticClass.getOption(dt);
    }
    protected void bt_save_Click(object sender, EventArgs e)
    {
        string sql = "";
        //生成订单编号
        if (order_02.Text.Trim() == "")
        {
            sql = "select top 1 order_02 from tborder where order_18>=Date()  order by order_02 desc";
            object lastNo = DataClass.ExecuteScalar(sql);
            if (lastNo == null) order_02.Text = DateTime.Now.ToString("yyyyMMdd") + "0001";
            else if (lastNo.ToString().Trim() == "") order_02.Text = DateTime.Now.ToString("yyyyMMdd") + "0001";
            else
            {
                string MaxNo = lastNo.ToString();
                // Example: a last number ending 0007 gives serial 8, then "00008", and its last
                // four characters "0008". A serial of 9999 gives 10000, whose last four characters
                // are "0000". A last number of four characters or fewer restarts at 0001.
                if (MaxNo.Length > 4)
                {
                    string zeros = "0000";
                    int serial = 0;
                    int.TryParse(MaxNo.Substring(MaxNo.Length - 4), out serial);
                    serial = serial + 1;
                    MaxNo = zeros + serial.ToString();
                    MaxNo = MaxNo.Substring(MaxNo.Length - 4);
                    order_02.Text = DateTime.Now.ToString("yyyyMMdd") + MaxNo;
                }
                else order_02.Text = DateTime.Now.ToString("yyyyMMdd") + "0001";
            }
        }      

        // A null keyid inserts a new row with the current user as owner; otherwise the existing
        // row is updated.
        if (keyid == null)
        {
            sql = "insert into tborder(order_02,order_03,order_04,order_05,order_06,order_07,order_08,order_09,order_10,order_11,order_12,order_13,order_14,order_15,order_16,order_17,client_01,user_01) values(@order_02,@order_03,@order_04,@order_05,@order_06,@order_07,@order_08,@order_09,@order_10,@order_11,@order_12,@order_13,@order_14,@order_15,@order_16,@order_17,@client_01,"+ cookies.userID + ")";
        }
        else
        {
            sql = "update tborder set order_02=@order_02,order_03=@order_03,order_04=@order_04,order_05=@order_05,order_06=@order_06,order_07=@order_07,order_08=@order_08,order_09=@order_09,order_10=@order_10,order_11=@order_11,order_12=@order_12,order_13=@order_13,order_14=@order_14,order_15=@order_15,order_16=@order_16,order_17=@order_17,client_01=@client_01 where order_01=@order_01";
        }
        DateTime? day = null;
        DateTime? day2 = null;
        // An unparseable date leaves the value null rather than stopping the save.
        try
        {
            day = Convert.ToDateTime(order_07.Text);
        }
        catch { }
        try
        {
            day2 = Convert.ToDateTime(order_17.Text);
        }
        catch { }

        // Entries follow the placeholder order of the update statement, with order_01 last to
        // match its WHERE clause, so keep this order when adding fields. The drop-down values come
        // straight from the posted form fields drop_11, drop_12 and drop_14.
        object[][] param = new object[][]{
                new object[]{"order_02",DbType.String,0,order_02.Text},
                new object[]{"order_03",DbType.String,0,order_03.Text},
                new object[]{"order_04",DbType.String,0,order_04.Text},
                new object[]{"order_05",DbType.String,0,order_05.Text},
                new object[]{"order_06",DbType.String,0,order_06.Text},
                new object[]{"order_07",DbType.Object,0,day},
                new object[]{"order_08",DbType.String,0,order_08.Text},
                new object[]{"order_09",DbType.String,0,order_09.Text},
                new object[]{"order_10",DbType.String,0,order_10.Text},
                new object[]{"order_11",DbType.String,0,Request["drop_11"]},
                new object[]{"order_12",DbType.String,0,Request["drop_12"]},
                new object[]{"order_13",DbType.String,0,order_13.Text},
                new object[]{"order_14",DbType.String,0,Request["drop_14"]},
                new object[]{"order_15",DbType.String,0,order_15.Text},
                new object[]{"order_16",DbType.String,0,order_16.Text},
                new object[]{"order_17",DbType.Object,0,day2},
                new object[]{"client_01",DbType.String,0,client_01.Text},
                new object[]{"order_01",DbType.Int32,4,keyid},
            };
        if (DataClass.ExecuteNonQuery(sql, param) > 0)
        {
            //成功后生成订单明细
            int id = 0;
            int.TryParse(keyid,out id);
            // For a new order the id is taken as this user's highest order_01. The cast to int
            // requires that value to come back as an integer.
            if (id == 0)
            {
                sql = "select order_01 from tborder where user_01=@user_01 order by order_01 desc";
                object last = DataClass.ExecuteScalar(sql, new object[][] { new object[] { "user_01", DbType.String, 0, cookies.userID } });
                if (last != null)
                {
                    id = (int)last;
                }
            }
            sql = "update tborder_list set order_list_02=@field02,order_list_03=@field03,order_list_04=@field04,order_list_05=@field05,order_list_07=@field07,order_list_08=@field08,order_01=@order_01,merchant_01=@merchant_01,user_01='' where order_list_01=@field01";
            // Up to 30 detail slots are read, numbered 0 to 29. A slot is processed only when its
            // txtID field was posted.
            for (int i = 0; i < 30; i++)
            {
                if (Request["txtID_" + i] != null)
                {
                    string txtID = Request["txtID_" + i];
                    string txtName = Request["txtName_" + i];
                    int txtNum = 0;
                    int.TryParse(Request["txtNum_" + i], out txtNum);
                    decimal txtPrice = 0;
                    decimal.TryParse(Request["txtPrice_" + i], out txtPrice);
                    decimal txtMoney = 0;
                    // The subtotal is quantity times price only when the price is positive. For
                    // example, 3 at 2.50 gives 7.50; a zero or unparsable price leaves 0.
                    if (txtPrice > 0)
                    {
                        txtMoney = txtNum * txtPrice;
                    }
                    string txtUnit = "";
                    string txtType = "";
                    int merchantId = 0;
                    // The product is looked up by exact name to fill unit, type and merchant id.
                    // With an empty name or no match, these stay empty and 0.
                    if (txtName != "")
                    {
                        string sql1 = "select merchant_01,merchant_sort_02,type_02 from (tbmerchant a left join tbmerchant_sort b on a.merchant_sort_01=b.merchant_sort_01) left join tbtype c on a.type_01=c.type_01 where merchant_02=@merchant_02";
                        param = new object[][]{
                            new object[]{"merchant_02",DbType.String,0,txtName}
                            };
                        DataTable dt1 = DataClass.GetTable(sql1, param);
                        if (dt1.Rows.Count > 0)
                        {
                            txtUnit = dt1.Rows[0]["merchant_sort_02"].ToString();
                            txtType = dt1.Rows[0]["type_02"].ToString();
                            int.TryParse(dt1.Rows[0]["merchant_01"].ToString(),out merchantId);
                        }
                    }
                    param = new object[][]{
                    new object[]{ "field02"    ,DbType.String,0,txtName },
                    new object[]{"field03"    ,DbType.String,0,txtNum},
                    new object[]{"field04"    ,DbType.String,0,txtPrice},
                    new object[]{"field05"    ,DbType.String,0,txtMoney},
                    new object[]{"field07"    ,DbType.String,0,txtUnit},
                    new object[]{"field08"    ,DbType.String,0,txtType},
                    new object[]{"order_01"    ,DbType.String,0,id},
                    new object[]{"merchant_01"    ,DbType.String,0,merchantId},
                new object[]{"field01"    ,DbType.String,0,txtID }};
                    // Clearing user_01 moves the row out of the user's drafts and onto the order,
                    // so it no longer appears on a new order's list.
                    DataClass.ExecuteNonQuery(sql, param);
                }
            }
            // Response.Redirect ends the response by default, so the bind call below runs only
            // when the save affected no rows. For a new order keyid is null, so the order_ok link
            // carries an empty keyid.
            if(txtopener.Text=="True")Response.Redirect("client_child_ok.aspx?title=阅读/编辑客户订单记录");
            else Response.Redirect("order_ok.aspx?keyid="+keyid);
        }
        else
        {
            staticClass.messBox(this, "操作失败!");
        }
        bind();
        
    }
    public void RaiseCallbackEvent(string eventArgument)
    {
        // A "Del|id" argument deletes that detail row and replies "Del|" followed by the affected
        // row count.
        if (eventArgument.StartsWith("Del|"))
        {
            string[] result = eventArgument.Split('|');
            string sql = "delete from tborder_list where order_list_01=@order_list_01";
            object[][] param = new object[][]{
                new object[]{"order_list_01",DbType.String,0,result[1]},
            };
            Result = "Del|"+DataClass.ExecuteNonQuery(sql, param);
        }
        // An "Add|" argument inserts an empty detail row and replies "Add|count". When the insert
        // succeeded, it appends "|" and the highest order_list_01.
        if (eventArgument.StartsWith("Add|"))
        {
            string userID = cookies.userID.ToString();
            int keyid1 = 0;
            // On a new order keyid1 stays 0, so the row gets order_01 0 and the current user,
            // which matches the draft query in bindChild.
            int.TryParse(keyid,out keyid1);
            //如果是在编辑页面则不能用userID，编辑页面添加数据userID置为空
            if (keyid1 != 0)
            {
                userID = "";
            }
            //插入订单详细信息
            string sql = "insert into tborder_list (order_01,user_01) values(@order_01,@user_01)";
            object[][] param = new object[][]{
                new object[]{"order_01",DbType.String,0,keyid1},
                new object[]{"user_01",DbType.String,0,userID},
            };
            
            int i = DataClass.ExecuteNonQuery(sql, param);
            Result ="Add|"+ i;
            if (i > 0)
            {
                //获取ID
                sql = "select order_list_01 from tborder_list order by order_list_01 desc";
                object newListId = DataClass.ExecuteScalar(sql);
                if (newListId!=null)
                {
                    Result += "|" + newListId;
                }
            }
        }
    }

    public string GetCallbackResult()
    {
        return Result;
    }
}
