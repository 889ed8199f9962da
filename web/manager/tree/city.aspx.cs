/*
 * Code-behind for an admin page that maintains a city tree stored in the same id and parent-id
 * layout as the other tree tables, without a permission column. Page_Load derives the column
 * prefix and presets the parent dropdown. It then runs delDate on every request and binds data
 * only on the first load. bindData also fills rp_title with the top-level rows of tbtype. The add
 * and edit handlers rebind without showing a success message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using cbClass;
using System.Data;

public partial class manager_tree_city : manager
{
    protected string classid = "";
    protected string TableName = "tbcity";
    /// <summary>
    /// Becomes "city" in Page_Load, giving columns city_01 to city_04.
    /// </summary>
    protected string field = "";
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
                // Drops the last three characters to get the parent, e.g. "001002" gives "001"; a
                // three-character id gives "".
                drop.Value = classid.Substring(0, classid.Length - 3);
            }
            else
            {
                drop.Value = "";
            }
        }
        // Runs on every request, including postbacks, whenever the query carries type=del.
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
        // Top-level rows of tbtype (type_03 = 'root'), ordered by type_05 and then by id.
        String sql = "select type_01 as 编号,type_02 as 名称 from tbtype where type_03='root' order by type_05,type_01";
        rp_title.DataSource = DataClass.GetTable(sql);
        rp_title.DataBind();
        sql = "select " + field + "_01 as id," + field + "_02 as 名称," + field + "_03 as 上级 from " + TableName + "  order by " + field + "_01";
        DataTable dt= DataClass.GetTable(sql);
        rp_tree.DataSource = dt;
        rp_tree.DataBind();
        string classid = Request["classid"];
        if (classid != null)
        {
            // Fills the name box only when the requested id exists in the loaded table.
            DataRow[] drs = dt.Select("ID='" + classid.Replace("'", "''") + "'");
            if (drs.Length > 0)
            {
                txt_name.Text = drs[0]["名称"].ToString();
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
                // A delete goes ahead only when no row names this id as its parent.
                Object o = DataClass.ExecuteScalar("select count(0) from " + TableName + " where " + field + "_03=@keyid", drsParams);
                if (o != null)
                {
                    if ((int)o > 0)
                    {
                        staticClass.messBox(this, "请先从底级删除!");
                        return;
                    }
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
        string topID = Request["d_" + drop.UniqueID];
        if (topID == "")
        {
            topID = "root";
        }
        string substr = staticClass.getTreeID(topID, TableName);
        if (substr == null)
        {
            staticClass.messBox(this, "分级表没有此项记录!");
            return;
        }
        sql = "insert into " + TableName + " (" + field + "_01 ," + field + "_02," + field + "_03," + field + "_04) values(@field01,@field02,@field03,1)";
        // When the generated id is not longer than the parent, only the message is shown; nothing
        // is inserted and the list is not rebound.
        if (substr.Length == topID.Length)
        {
            staticClass.messBox(this, "出错了,您的分级过多!");
        }
        else
        {
            object[][] drsParams = new object[][]{
                new object[]{"field01",DbType.String,0,substr},
                new object[]{"field02",DbType.String,0,txt_name.Text},
                new object[]{"field03",DbType.String,0,topID}
            };
            int i = DataClass.ExecuteNonQuery(sql, drsParams);//成功添加
            // The result of the parent update is ignored, so no success or failure message is
            // shown.
            if (i > 0 && topID != "root")
            {
                sql = "update " + TableName + " set " + field + "_04=0 where " + field + "_01 =@field03";
                drsParams = new object[][]{
                    new object[]{"field03",DbType.String,0,topID}
                };
                DataClass.ExecuteNonQuery(sql, drsParams);
            }
            // Rebinds after the insert whether or not a row was added.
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
        if (type != null && type == "edit")
        {
             // Only the name changes; the dropdown's parent value is not written back.
             sql = "update " + TableName + " set " + field + "_02=@field02 where " + field + "_01=@field01";
             object[][] drsParams = new object[][]{
                    new object[]{"field02",DbType.String,0,txt_name.Text},
                    new object[]{"field01",DbType.String,0,classid}
                };
             DataClass.ExecuteNonQuery(sql, drsParams);
             bindData();
        }
    }
}
