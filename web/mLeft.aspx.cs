/*
 * Code-behind for a page holding TreeView1 inside form1, deriving from cbClass.manager like the
 * index page; nothing in this class fills or configures the tree.
 */
#pragma warning disable 1591

/// <summary>
/// mLeft 的 Page 派生类型
/// </summary>
public class mLeft : cbClass.manager, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// TreeView1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TreeView TreeView1;
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Empty handler, so no tree nodes are added or changed here on any request.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
    }
    
    /// <summary>
    /// Profile 属性。
    /// </summary>
    /// <remarks>
    /// 自动生成的属性。
    /// </remarks>
    protected new System.Web.Profile.DefaultProfile Profile {
        // Casts Context.Profile to DefaultProfile, hiding the base Profile; a profile of another
        // type makes the cast throw.
        get {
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
}

#pragma warning restore 1591
