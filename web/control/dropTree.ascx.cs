/*
 * Renders a hierarchical table as indented option elements for a drop-down, together with a script
 * that selects the current value. Its column names come from the table name with a leading "tb"
 * removed: for "tbcity" it reads city_01 as id, city_02 as name and city_03 as parent. A caller
 * can supply rows through Dt; otherwise bind loads them, optionally limited to ids that start with
 * TreeClass or the treeClass request value. On postback the selected value is read back from the
 * request field named "d_" plus the control's UniqueID.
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
using System.Text;
using System.Data.OleDb;
using System.Data.SqlClient;

public partial class control_dropTree : System.Web.UI.UserControl
{
    /// <summary>
    /// When left null, bind fills it from the database; a table set by the caller is used as it is.
    /// </summary>
    private DataTable dt;

    public DataTable Dt
    {
        set
        {
            this.dt = value;
        }
        get
        {
            return this.dt;
        }
    }

    private string _value;

    /// <summary>
    /// Written into the selection script by bind and replaced by the posted value on postback.
    /// </summary>
    public string Value
    {
        set
        {
            this._value = value;
        }
        get
        {
            return this._value;
        }
    }

    private string treeClass;

    /// <summary>
    /// When set, only rows whose id starts with this text are loaded.
    /// </summary>
    public string TreeClass
    {
        set
        {
            this.treeClass = value;
        }
        get
        {
            return this.treeClass;
        }
    }

    /// <summary>
    /// Defaults to the city table.
    /// </summary>
    private string _tableName = "tbcity";

    public string TableName
    {
        get { return this._tableName; }
        set { this._tableName = value; }
    }

    /// <summary>
    /// The same flag as ShowNull, also reachable directly as a public field.
    /// </summary>
    public bool showNull;

    public bool ShowNull
    {
        get { return this.showNull; }
        set { this.showNull = value; }
    }

    public string bind()
    {
        #region

        // For example, "tbtype" gives the prefix "type"; a name without "tb" is used whole.
        string prefix = this.TableName;
        if (prefix.StartsWith("tb"))
        {
            prefix = prefix.Substring(2);
        }
        StringBuilder html = new StringBuilder();
        if (this.Dt == null)
        {
            // Rows are ordered by id unless the table is tbtype.
            string order = " order by " + prefix + "_01";
            // Type rows are ordered by id length first, then by type_05, then by id.
            if (this.TableName == "tbtype")
            {
                order = " order by len(" + prefix + "_01)," + prefix + "_05," + prefix + "_01";
            }
            // Falls back to the treeClass query or form value only when no TreeClass was set.
            if (this.TreeClass == null) this.treeClass = Request["treeClass"];
            if (this.treeClass == null)
            {
                this.Dt = DataClass.GetTable("select " + prefix + "_01 as id," + prefix + "_02 as 名称," + prefix + "_03 as 上级 from " + this.TableName + order);
            }
            else
            {
                // The prefix with "%" appended is passed as the @treeClass parameter rather than
                // being written into the SQL.
                object[][] dp ={ 
					new object[]{ "treeClass",DbType.String,0,treeClass+"%"}
					};
                this.Dt = DataClass.GetTable("select " + prefix + "_01 as id," + prefix + "_02 as 名称," + prefix + "_03 as 上级 from " + this.TableName + " where " + prefix + "_01 like @treeClass" + order, dp);
            }
        }

        // Adds a blank first option.
        if (this.ShowNull == true)
        {
            html.Append("<option></option>");
        }

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string txt = "";
            // The prefix drawn from the parent column is put before the name.
            txt = txt + this.getStrRoot(Dt.Rows[i]["上级"].ToString()) + Dt.Rows[i]["名称"].ToString();
            // Option values and text are written without HTML encoding.
            html.Append("<option value='" + Dt.Rows[i]["ID"].ToString() + "'>" + txt + "</option>");
        }
        if (this.IsPostBack == true)
        {
            // The posted selection overrides any Value the page set.
            this.Value = Request["d_" + this.UniqueID];
        }
        // The value is encoded as a JavaScript string, so quotes in it cannot end the script
        // literal.
        html.Append("<script>document.getElementById('d_" + this.UniqueID + "').value='" + HttpUtility.JavaScriptStringEncode(this.Value) + "'; </script>");
        return html.ToString();
        #endregion
    }

    /// <summary>
    /// Maps a parent id to the prefix that shows its depth.
    /// </summary>
    protected string getStrRoot(string root)
    {
        string str = "";
        // "root" gets "╋"; any other parent is measured by its length.
        if (root == "root")
        {
            str = "╋";
        }
        else if (root.Length > 3)
        {
            // A parent id of up to 3 characters gives one full-width space before ├, 4 or 5
            // characters give two, and 6 or more give three.
            if (root.Length > 5)
            {
                str = "　　　├";
            }
            else
            {
                str = "　　├";
            }
        }
        else
        {
            str = "　├";
        }
        return str;
    }
}
