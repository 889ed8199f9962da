/*
 * Code-behind for an admin page that maintains the tbtype tree. Each row has a name, a parent and
 * a numeric sort order in _05. The listing is either a name search from the "go" parameter or the
 * subtree of one top-level class given by treeClass, plus the selected row's own subtree.
 * Page_Load sets the prefix, parent dropdown and treeClass, runs delDate on every request and
 * binds on the first load. The add and edit handlers default the sort order from the last three
 * characters of the row's id.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using cbClass;

public partial class manager_tree_type : manager
{
    protected string classid = "";
    protected string TableName = "tbtype";
    protected string field = "";
    /// <summary>
    /// Id prefix of the class whose rows are listed; Page_Load defaults it to "01" when missing or
    /// empty.
    /// </summary>
    protected string treeClass = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        field = TableName;
        if (field.StartsWith("tb"))
        {
            field = field.Substring(2);
        }
        classid = Request["classid"];
        if (classid != null)
        {
            if (classid.Length > 2)
            {
                // Removes the last three characters, e.g. "01002" gives "01"; ids up to two
                // characters leave the dropdown empty.
                drop.Value = classid.Substring(0, classid.Length - 3);
            }
            else
            {
                drop.Value = "";
            }
        }
        treeClass = Request["treeClass"];
        if (treeClass == null || treeClass == "")
        {
            treeClass = "01";
        }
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
        String sql = "select type_01 as 编号,type_02 as 名称 from tbtype where type_03='root' order by type_05,type_01";
        rp_title.DataSource = DataClass.GetTable(sql);
        rp_title.DataBind();
        string where = "";
        // A non-empty search term replaces the class filter entirely; it is URL-decoded and
        // matched anywhere in the name.
        string go=Request["go"];//re搜索
        if (go == null)
        {
            go = "";
        }
        ArrayList arrParams = new ArrayList();
        if (go != "")
        {
            where += " where " + field + "_02 like @keyName";
            arrParams.Add(new Object[] { "keyName", DbType.String, 0, "%" + Server.UrlDecode(go) + "%" });
        }
        else
        {
            where += " where " + field + "_01 like @treeClass";
            // Prefix match: "01" covers "01", "01001" and so on; the selected classid's subtree is
            // OR'd in so the edited row remains listed.
            arrParams.Add(new Object[] { "treeClass", DbType.String, 0, treeClass+ "%" });
            if (classid != "" && classid != null)
            {
                where += " or " + field + "_01 like @ClassID";
                arrParams.Add(new Object[] { "ClassID", DbType.String, 0, classid + "%" });
            }
        }
        // Ordering by id length lists shallower levels first, then by the sort number _05, then by
        // id.
        sql = "select " + field + "_01 as id," + field + "_02 as 名称," + field + "_05 as 排序," + field + "_03 as 上级 from " + TableName + where + " order by len(" + field + "_01)," + field + "_05," + field + "_01";
        DataTable dt = DataClass.GetTable(sql, arrParams);
        rp_tree.DataSource = dt;
        rp_tree.DataBind();
        // In search mode the title label shows the name of the first matching row.
        if (dt.Rows.Count > 0 && go!="")
        {
            l_tit.Text = dt.Rows[0]["名称"].ToString();
        }
        if (classid != null)
        {
            DataRow[] drs = dt.Select("ID='" + classid.Replace("'", "''") + "'");
            if (drs.Length > 0)
            {
                txt_name.Text = drs[0]["名称"].ToString();
                txt_order.Text =  drs[0]["排序"].ToString();
            }
        }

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
                Object o = DataClass.ExecuteScalar("select count(0) from " + TableName + " where " + field + "_03=@keyid", drsParams);
                if (o != null)
                {
                    if ((int)o > 0)
                    {
                        staticClass.messBox(this, "请先从底级删除!");
                        return;
                    }
                    // The _03 <> 'root' condition keeps top-level rows from being deleted; such a
                    // request removes nothing and shows no message.
                    DataClass.ExecuteNonQuery("delete from " + TableName + " where " + field + "_01=@keyid and " + field + "_03<>'root'", drsParams);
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
        int orderBy = 0;
        string topID = Request["d_" + drop.UniqueID];
        if (topID == "")
        {
            topID = "root";
        }
        string substr = staticClass.getTreeID(topID, TableName);
        if (substr == null)
        {
            staticClass.messBox(this, "分级表没有此项记录!");
            // Rebinds before returning so the list still shows after the message.
            bindData();
            return;
        }
        sql = "insert into " + TableName + " (" + field + "_01 ," + field + "_02," + field + "_03," + field + "_04," + field + "_05) values(@field01,@field02,@field03,1,@field05)";

        if (substr.Length == topID.Length)
        {
            staticClass.messBox(this, "出错了,您的分级过多!");
        }
        else
        {
            orderBy = 0;
            // TryParse leaves 0 on empty or non-numeric input, and 0 triggers the default below.
            int.TryParse(txt_order.Text, out orderBy);
            if (orderBy == 0)
            {
                // The default is the last three characters of the new id, e.g. "01003" gives 3.
                int.TryParse(substr.Substring(substr.Length - 3), out orderBy);
            }
            object[][] drsParams = new object[][]{
                new object[]{"field01",DbType.String,0,substr},
                new object[]{"field02",DbType.String,0,txt_name.Text},
                new object[]{"field03",DbType.String,0,topID},
                new object[]{"field05",DbType.String,0,orderBy}
            };
            int i = DataClass.ExecuteNonQuery(sql, drsParams);//成功添加
            if (i > 0 && topID != "root")
            {
                sql = "update " + TableName + " set " + field + "_04=0 where " + field + "_01 =@field03";
                drsParams = new object[][]{
                    new object[]{"field03",DbType.String,0,topID}
                };
                DataClass.ExecuteNonQuery(sql, drsParams);
            }
        }
        // Runs after both outcomes, including the "too many levels" message.
        bindData();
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
        if (type != null && type == "edit")
        {
            sql = "update " + TableName + " set " + field + "_02=@field02," + field + "_05=@field05 where " + field + "_01=@field01";
            int orderBy = 0;
            int.TryParse(txt_order.Text, out orderBy);
            // The same fallback is used here, but only for ids longer than three characters, e.g.
            // "01002" gives 2.
            if (orderBy == 0 && classid.Length>3)
            {
                int.TryParse(classid.Substring(classid.Length - 3), out orderBy);
            }
            object[][] drsParams = new object[][]{
                new object[]{"field02",DbType.String,0,txt_name.Text},
                new object[]{"field05",DbType.String,0,orderBy},
                new object[]{"field01",DbType.String,0,classid}
            };
            // The update result is ignored, and the list is rebound either way.
            DataClass.ExecuteNonQuery(sql, drsParams);
            bindData();
        }
    }
}
