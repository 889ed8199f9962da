/*
 * Code-behind for an admin page that maintains a hierarchical branch table, where each row stores
 * its own id and its parent's id, and lists the users attached to a selected branch. Page_Load
 * derives the column prefix from the table name and presets the parent dropdown from the requested
 * classid. It then runs delDate on every request and binds the tree only on the first load.
 * bindData fills the tree repeater; when a classid is given, it also loads that row's name and
 * permission string into the form through bindCheck and lists the row's users. The add and edit
 * handlers save the name and the permission string built by getCheckValue, then rebind.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using cbClass;

public partial class manager_tree_branch : manager
{
    /// <summary>
    /// Taken from Request in Page_Load and null when the request has no classid; delDate and
    /// bt_edit_Click act on this value.
    /// </summary>
    protected string classid = "";
    protected string TableName = "tbbranch";
    protected string field = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // The prefix must be set before any SQL is built, e.g. "tbbranch" becomes "branch", giving
        // columns branch_01 to branch_05.
        field = TableName;
        if (field.StartsWith("tb"))
        {
            field = field.Substring(2);
        }
        classid = Request["classid"];
        if (classid != null)
        {
            // The parent id is the classid minus its last two characters, e.g. "0102" gives "01";
            // ids of two characters or fewer leave the dropdown empty.
            if (classid.Length > 2)
            {
                drop.Value = classid.Substring(0, classid.Length - 2);
            }
            else
            {
                drop.Value = "";
            }
        }
        drop.TableName = "tbbranch";
        // Deletion is driven by the query string, not a button, and runs before the postback
        // check, so it happens on postbacks too.
        delDate();
        if (!IsPostBack)
        {
            bindData();
        }
    }
    /// <summary>
    /// 绑定DATA
    /// </summary>
    protected void bindData()
    {
        string sql = "";
        // The aliases (id, 名称, 权限, 上级) are the column names the repeater and the dt.Select filter
        // below depend on.
        sql = "select " + field + "_01 as id," + field + "_02 as 名称," + field + "_05 as 权限," + field + "_03 as 上级 from " + TableName + "  order by " + field + "_01";
        DataTable dt = DataClass.GetTable(sql);
        rp_tree.DataSource = dt;
        rp_tree.DataBind();
        string classid = Request["classid"];
        if (classid != null)
        {
            // Single quotes are doubled so the classid can sit inside the DataTable filter
            // literal.
            DataRow[] drs = dt.Select("ID='" + classid.Replace("'", "''") + "'");
            if (drs.Length > 0)
            {
                txt_name.Text = drs[0]["名称"].ToString();
                bindCheck(drs[0]["权限"].ToString());
            }
            // Lists users whose branch_01 equals the selected classid; the value goes in as a
            // parameter.
            sql = "select user_01 as 用户ID,user_02 as 帐户,user_03 as 姓名,user_05 as 录入时间 from tbuser where branch_01=@branchID";
            object[][] drsParams = new object[][]{
                    new object[]{"branchID",DbType.String,0,classid}
                };
            rp.DataSource =DataClass.GetTable(sql, drsParams);
            rp.DataBind();
        }
    }
    /// <summary>
    /// 绑定权限记录
    /// </summary>
    /// <param name="value"></param>
    protected void bindCheck(string value)
    {
        // Strips the wrapping commas before splitting, e.g. ",a,b," gives ["a","b"]; an empty
        // string yields one empty element, so Length is never zero and only items whose Value
        // matches get checked. Items are checked but never cleared here.
        string[] values = value.Trim(',').Split(',');
        if (values.Length > 0)
        {
            for (int i = 0; i < cbl.Items.Count; i++)
            {
                for (int j = 0; j < values.Length; j++)
                {
                    if (cbl.Items[i].Value == values[j])
                    {
                        cbl.Items[i].Selected = true;
                    }
                }

            }
        }
    }
    /// <summary>
    /// 得到权限列表
    /// </summary>
    /// <returns></returns>
    protected string getCheckValue()
    {
        // Joins the selected item values in list order into the comma-wrapped form that bindCheck
        // parses.
        string result = "";
        for (int i = 0; i < cbl.Items.Count; i++)
        {
            if (cbl.Items[i].Selected)
            {
                result += cbl.Items[i].Value + ",";
            }
        }
        result = result.Trim(',');
        // Example: selecting "a" and "b" gives ",a,b,"; selecting nothing gives "".
        if (result != "") { result = "," + result + ","; }
        return result;
    }
    /// <summary>
    /// 删除分级
    /// </summary>
    protected void delDate()
    {
        string type = Request["type"];
        if (type != null && classid != null)
        {
            if (type == "del" && classid != "")
            {
                object[][] drsParams = new object[][]{
                    new object[]{"keyid",DbType.String,0,classid}
                };
                // Counts rows whose parent column _03 points at this id; any child blocks the
                // delete, so the tree must be removed from the leaves upward.
                Object o = DataClass.ExecuteScalar("select count(0) from " + TableName + " where " + field + "_03=@keyid", drsParams);
                if (o != null)
                {
                    if ((int)o > 0)
                    {
                        staticClass.messBox(this, "请先从底级删除!");
                        return;
                    }
                    // Reuses the same parameter array, so the deleted row is exactly the one that
                    // was checked for children.
                    DataClass.ExecuteNonQuery("delete from " + TableName + " where " + field + "_01=@keyid", drsParams);
                    bindData();
                }
            }
        }
    }
    /// <summary>
    /// 添加分级
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void bt_add_Click(object sender, EventArgs e)
    {
        string sql = "";
        string type = Request["type"];
        // Reads the raw posted value of the dropdown, not drop.Value; an empty value means the new
        // row goes under "root".
        string topID = Request["d_" + drop.UniqueID];
        if (topID == "")
        {
            topID = "root";
        }
        // staticClass.getTreeID builds the new child id for this parent; a null result stops the
        // add with a message.
        string substr = staticClass.getTreeID(topID, TableName);
        if (substr == null)
        {
            staticClass.messBox(this, "分级表没有此项记录!");
            return;
        }
        sql = "insert into " + TableName + " (" + field + "_01 ," + field + "_02," + field + "_03," + field + "_04," + field + "_05) values(@field01,@field02,@field03,1,@field05)";
        // When the generated id is no longer than the parent id, the add stops with the "too many
        // levels" message and nothing is inserted.
        if (substr.Length == topID.Length)
        {
            staticClass.messBox(this, "出错了,您的分级过多!");
            return;
        }
        object[][] drsParams = new object[][]{
            new object[]{"field01",DbType.String,0,substr},
            new object[]{"field02",DbType.String,0,txt_name.Text},
            new object[]{"field03",DbType.String,0,topID},
            new object[]{"field05",DbType.String,0,getCheckValue()}
        };
        int i = DataClass.ExecuteNonQuery(sql, drsParams);//成功添加
        // The success and failure messages happen inside this branch, so a top-level add shows
        // no message; it only rebinds the list below.
        if (i > 0 && topID != "root")
        {
            // The new row was inserted with _04 = 1; this sets the parent's _04 to 0 now that it
            // has a child.
            sql = "update " + TableName + " set " + field + "_04=0 where " + field + "_01 =@field03";
            drsParams = new object[][]{
                    new object[]{"field03",DbType.String,0,topID}
                };
            if (DataClass.ExecuteNonQuery(sql, drsParams) > 0)
            {
                staticClass.messJS(this, "messboxok('添加部门成功！')");
                bindData();
            }
            else
            {
                staticClass.messJS(this, "messboxshow('','添加部门失败！',null)");
            }
        }
        else if (i > 0)
        {
            bindData();
        }
    }
    /// <summary>
    /// 修改
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void bt_edit_Click(object sender, EventArgs e)
    {
        string sql = "";
        string type = Request["type"];
        string topID = Request["d_" + drop.UniqueID];
        if (topID == "")
        {
            topID = "root";
        }
        // Only the name and permissions of the row named by classid change; the parent is not
        // updated.
        if (type != null && type == "edit")
        {
            sql = "update " + TableName + " set " + field + "_02=@field02," + field + "_05=@field05 where " + field + "_01=@field01";
            object[][] drsParams = new object[][]{
                new object[]{"field02",DbType.String,0,txt_name.Text},
                new object[]{"field05",DbType.String,0,getCheckValue()},
                new object[]{"field01",DbType.String,0,classid}
            };
            if (DataClass.ExecuteNonQuery(sql, drsParams) > 0)
            {
                staticClass.messJS(this, "messboxok('编辑部门成功！')");
                bindData();
            }
            else
            {
                staticClass.messJS(this, "messboxshow('','编辑部门失败！',null)");
            }
           
        }
    }
}
