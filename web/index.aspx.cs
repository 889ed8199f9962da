/*
 * Builds a home dashboard: every load runs seven queries through cbClass.DataClass.GetTable and
 * binds each result to its own Repeater. The user-specific filters read the user ID, branch and
 * URL-decoded net name from cbClass.cookies. Text values pass through sqlText, which doubles
 * single quotes, and numbers pass through sqlNumber, which falls back to "0". The queries share
 * one sql variable, so each one must be assigned before its GetTable call and bind.
 */
#pragma warning disable 1591

/// <summary>
/// index 的 Page 派生类型
/// </summary>
public class index : cbClass.manager, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Messge1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::control_messge Messge1;
    
    /// <summary>
    /// rp_mess 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_mess;
    
    /// <summary>
    /// rp_my_plan 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_my_plan;
    
    /// <summary>
    /// rp_plan 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_plan;
    
    /// <summary>
    /// rp_newClient 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_newClient;
    
    /// <summary>
    /// rp_linklog 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_linklog;
    
    /// <summary>
    /// rp_latClient 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_latClient;
    
    /// <summary>
    /// rp_call 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_call;
    
    /// <summary>
    /// Profile 属性。
    /// </summary>
    /// <remarks>
    /// 自动生成的属性。
    /// </remarks>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            // Hides the base Profile and casts Context.Profile to DefaultProfile; any other
            // profile type makes this cast throw.
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// 应用程序实例。
    /// </summary>
    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
    
    /// <summary>
    /// There is no IsPostBack check, so all queries rerun and every repeater rebinds on each
    /// request, postbacks included.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        // Matches messages whose message_08 contains the user ID wrapped in commas, so ID 5
        // matches ",5," but not ",15,"; the field is treated as a comma-delimited list.
        string sql = "select top 6 message_01 as ID,message_02 as 名称,message_05 as 时间,message_07 as 阅读 from tbmessage where message_08 like '%," + sqlText(cbClass.cookies.userID) + ",%'";
        rp_mess.DataSource = cbClass.DataClass.GetTable(sql);
        rp_mess.DataBind();
        // Gets the user's own six newest plans; if the cookie ID is not a whole number, sqlNumber
        // yields 0 and the filter becomes user_01=0.
        sql = "select top 6 plan_01 as ID,plan_02 as 名称,plan_03 as 时间,plan_04 as 发布者,branch_01,user_01 from tbplan where user_01=" + sqlNumber(cbClass.cookies.userID) + " order by plan_03 desc";
        rp_my_plan.DataSource = cbClass.DataClass.GetTable(sql);
        rp_my_plan.DataBind();
        // A prefix LIKE on the branch also picks up any branch code that starts with the user's
        // branch, while excluding the user's own plans already bound to rp_my_plan.
        sql = "select top 6 plan_01 as ID,plan_02 as 名称,plan_03 as 时间,plan_04 as 发布者,branch_01,user_01 from tbplan where branch_01 like '" + sqlText(cbClass.cookies.userBranch) + "%' and user_01<>" + sqlNumber(cbClass.cookies.userID) + " order by plan_03 desc";
        rp_plan.DataSource = cbClass.DataClass.GetTable(sql);
        rp_plan.DataBind();
        // Gets the six clients with the highest client_13, with no filter.
        sql = "select top 6 client_01 as ID,client_101 as 公司,client_02 as 联系人 from tbclient order by client_13 desc";
        rp_newClient.DataSource = cbClass.DataClass.GetTable(sql);
        rp_newClient.DataBind();
        // Same columns and order as rp_newClient, but limited to rows whose client_104 is the
        // fixed potential-client label.
        sql = "select top 6 client_01 as ID,client_101 as 公司,client_02 as 联系人 from tbclient where client_104='潜在客户' order by client_13 desc";
        rp_latClient.DataSource = cbClass.DataClass.GetTable(sql);
        rp_latClient.DataBind();
        // This query and the rp_call one have no top limit, so every matching row is bound; the
        // net name is URL-decoded before escaping so it compares as plain text.
        sql = "select client_linklog_01 as ID,client_linklog_02 as 公司,client_linklog_06 as 主题,client_linklog_03 as 联系人,client_01 from tbclient_linklog where client_linklog_12='是' and client_linklog_11='" + sqlText(base.Server.UrlDecode(cbClass.cookies.userNetName)) + "'";
        rp_linklog.DataSource = cbClass.DataClass.GetTable(sql);
        rp_linklog.DataBind();
        // Gets calls assigned to the user by net name whose status is anything other than the
        // processed value.
        sql = "select client_call_01 as ID,client_call_02 as 主题,client_call_03 as 联系人,client_01 from tbclient_call where client_call_06<>'已处理' and client_call_05='" + sqlText(base.Server.UrlDecode(cbClass.cookies.userNetName)) + "'";
        rp_call.DataSource = cbClass.DataClass.GetTable(sql);
        rp_call.DataBind();
    }
    
    /// <summary>
    /// Convert.ToString turns null into an empty string, then each single quote is doubled so the
    /// value stays inside a quoted literal; for example, O'Neil becomes O''Neil.
    /// </summary>
    private static string sqlText(object value) {
        return System.Convert.ToString(value).Replace("'", "''");
    }
    
    /// <summary>
    /// Parses the value as long and reformats it with the invariant culture, so the output is only
    /// digits with an optional minus sign; "42" gives "42", while "4a", null or a value past the
    /// long range give "0".
    /// </summary>
    private static string sqlNumber(object value) {
        long number;
        if (long.TryParse(System.Convert.ToString(value), out number)) {
            return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        return "0";
    }
}

#pragma warning restore 1591
