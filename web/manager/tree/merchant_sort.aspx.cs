/*
 * Maintains a tree of merchant-sort records in one table. Each record has a code, a name, a brand
 * list and a parent code. Page_Load reads the selected code from the query string, runs any
 * pending delete and binds the page on first load. The add and edit buttons write rows and then
 * rebind. getcheck builds the brand checkbox markup into Result, which a postback and a client
 * callback both read, so the two render the same HTML.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using cbClass;

public partial class manager_tree_merchant_sort : manager, ICallbackEventHandler
{
    /// <summary>
    /// The selected record's code, taken from the query string; null when none is given.
    /// </summary>
    protected string classid = "";
    protected string TableName = "tbmerchant_sort";
    protected string field = "";
    private string Result = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // The column prefix comes from the table name minus "tb", so "tbmerchant_sort" gives
        // "merchant_sort" and columns such as merchant_sort_01.
        field = TableName;
        if (field.StartsWith("tb")) field = field.Substring(2);
        
        #region 加载数据
        classid = Request["classid"];
        if (classid != null)
        {
            // This takes the parent code by dropping the last three characters: "001002" gives
            // "001". A three-character top-level code like "001" gives "".
            if (classid.Length > 2)
                drop.Value = classid.Substring(0, classid.Length - 3);
            else
                drop.Value = "";
        }
        drop.TableName = "tbmerchant_sort";
        // This runs on every request, postbacks included, before the first-load bind; a successful
        // delete rebinds by itself.
        delDate();
        if (!IsPostBack)
        {
            bindData();
        }
        #endregion
    }

    protected void bindData()
    {
        #region 加载标题
        string sql = "select type_01 as 编号,type_02 as 名称 from tbtype where type_03='root' order by type_05,type_01";
        rp_title.DataSource = DataClass.GetTable(sql);
        rp_title.DataBind();
        #endregion
        #region 加载分级数据
        sql = "select " + field + "_01 as id," + field + "_02 as 名称," + field + "_05 as 品牌," + field + "_03 as 上级 from " + TableName + " order by " + field + "_01";
        System.Data.DataTable dt = DataClass.GetTable(sql);
        rp_tree.DataSource = dt;
        rp_tree.DataBind();
        #endregion

        if (classid != null)
        {
            // Single quotes are doubled so classid stays one string literal inside the DataTable
            // filter expression.
            System.Data.DataRow[] dr = dt.Select("ID='" + classid.Replace("'", "''") + "'");
            if (dr.Length > 0)
            {
                txt_name.Text = dr[0]["名称"].ToString();
                txt_brand.Text = dr[0]["品牌"].ToString();
                // The offered checkboxes come from the parent's brand list, not from the record's
                // own.
                getcheck(dr[0]["上级"].ToString());
            }
        }
        else
        {
            getcheck("");
        }
    }
    /// <summary>
    /// 获取可选项目
    /// </summary>
    /// <param name="code"></param>
    protected void getcheck(string code)
    {
        #region 获取可选项目
        Result = "";
        System.Data.DataTable dt = new System.Data.DataTable();
        string sql = "";
        // A top-level or empty parent offers every tbtype row whose type_01 starts with '090'.
        if (code == "" || code == "root")
        {
            sql = "select type_01 as 编号,type_02 as 名称 from tbtype where type_01 like '090%' order by type_05,type_01";
            dt = DataClass.GetTable(sql);
        }
        else
        {
            sql = "select merchant_sort_05 from tbmerchant_sort where merchant_sort_01=@merchant_sort_01";
            object obj = DataClass.ExecuteScalar(sql, new object[][] { new object[] { "merchant_sort_01", System.Data.DbType.String, 0, code } });
            if (obj != null)
            {
                // The parent's _05 holds comma-separated type codes. ",a,b," trims to "a,b", and
                // the next line turns it into "'a','b'" for the IN list after doubling quotes.
                string str = obj.ToString().Trim(',');
                if (str != "")
                {
                    str = "'" + str.Replace("'", "''").Replace(",", "','") + "'";
                    sql = "select type_01 as 编号,type_02 as 名称 from tbtype where type_01 in(" + str + ") order by type_05,type_01";

                    dt = DataClass.GetTable(sql);
                }
            }
        }
        // Checkbox ids are numbered by row index, and values and labels are HTML-encoded. With no
        // rows, Result stays "" and the label is cleared.
        for (int i = 0; i < dt.Rows.Count; i++)
            Result += "<input id='checkbrand" + i + "' value='" + HttpUtility.HtmlEncode(dt.Rows[i]["编号"].ToString()) + "' type='checkbox' onclick='selectChecked(this)' /><label for='checkbrand" + i + "'>" + HttpUtility.HtmlEncode(dt.Rows[i]["名称"].ToString()) + "</label>";
        l_check.Text = Result;
        #endregion
    }
    protected void delDate()
    {
        string type = Request["type"];
        if (type != null && classid != null)
        {
            if (type == "del" && classid != "")
            {
                object[][] drsParams = new object[][] { new object[] { "keyid", System.Data.DbType.String, 0, classid } };
                // This counts children whose parent column _03 equals classid; the cast below
                // needs the scalar to come back as a boxed int.
                object obj = DataClass.ExecuteScalar("select count(0) from " + TableName + " where " + field + "_03=@keyid", drsParams);
                if (obj != null)
                {
                    if ((int)obj > 0)
                        staticClass.messBox(this, "请先从底级删除!");
                    else
                    {
                        // The same parameter array is reused, so keyid now matches the record's
                        // own code in _01.
                        DataClass.ExecuteNonQuery("delete from " + TableName + " where " + field + "_01=@keyid", drsParams);
                        bindData();
                    }
                }
            }
        }
    }

    protected void bt_add_Click(object sender, EventArgs e)
    {
        string sql = "";
        string type = Request["type"];
        // The parent code is posted under "d_" plus the drop control's UniqueID; an empty value
        // means a top-level "root" record.
        string topID = Request["d_" + drop.UniqueID];
        if (topID == "")
            topID = "root";
        string code = staticClass.getTreeID(topID, TableName);
        if (code == null)
        {
            staticClass.messBox(this, "分级表没有此项记录!");
        }
        else
        {
            sql = "insert into " + TableName + " (" + field + "_01 ," + field + "_02," + field + "_03," + field + "_04," + field + "_05) values(@field01,@field02,@field03,1,@field05)";
            #region 计算分级
            // A new code no longer than its parent's adds no level, so the insert is refused here.
            if (code.Length == topID.Length)
            {
                staticClass.messBox(this, "出错了,您的分级过多!");
                return;
            }
            #endregion
            object[][] drsParams = new object[][] { 
                new object[]{"field01",System.Data.DbType.String,0,code},
                new object[]{"field02",System.Data.DbType.String,0,txt_name.Text},
                new object[]{"field03",System.Data.DbType.String,0,topID},
                new object[]{"field05",System.Data.DbType.String,0,txt_brand.Text} 
            }; 
            if (DataClass.ExecuteNonQuery(sql, drsParams) > 0)
            {
                // New rows get _04 = 1, and once a child is inserted its parent's _04 is set to 0.
                if (topID != "root")
                {
                    sql = "update " + TableName + " set " + field + "_04=0 where " + field + "_01 =@field03";
                    drsParams = new object[][] { new object[] { "field03", System.Data.DbType.String, 0, topID } };
                    DataClass.ExecuteNonQuery(sql, drsParams);
                }
                bindData();
            }

        }
    }

    protected void bt_edit_Click(object sender, EventArgs e)
    {
        string sql = "";
        string type = Request["type"];
        string topID = Request["d_" + drop.UniqueID];
        if (topID == "")
            topID = "root";
        if (type != null)
        {
            // Only the name and brand columns change; the record is found by classid from the
            // query string.
            if (type == "edit")
            {
                sql = "update " + TableName + " set " + field + "_02=@field02," + field + "_05=@field05 where " + field + "_01=@field01";
                object[][] drsParams = new object[][] { 
                    new object[]{"field02",System.Data.DbType.String,0,txt_name.Text},
                    new object[]{"field05",System.Data.DbType.String,0,txt_brand.Text},
                    new object[]{"field01",System.Data.DbType.String,0,classid}
                };
                DataClass.ExecuteNonQuery(sql, drsParams);
                bindData();
            }
        }

    }
    #region 回调函数
    /// <summary>
    /// The callback framework calls this first, so getcheck fills Result before GetCallbackResult
    /// returns it.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        getcheck(eventArgument);
    }

    public string GetCallbackResult()
    {
        return Result;
    }
    #endregion
    
}
