#pragma warning disable 1591

/// <summary>
/// manager_tree_type class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public partial class manager_tree_type : cbClass.manager, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// rp_title control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_title;
    
    /// <summary>
    /// l_tit control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label l_tit;
    
    /// <summary>
    /// rp_tree control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_tree;
    
    /// <summary>
    /// txt_name control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_name;

    /// <summary>
    /// RequiredFieldValidator1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    /// <summary>
    /// drop control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::control_dropTree drop;

    /// <summary>
    /// txt_order control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_order;

    /// <summary>
    /// bt_add control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button bt_add;
    
    /// <summary>
    /// bt_edit control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button bt_edit;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        // Each protected field in this class is bound to the markup control with the same ID,
        // so renaming a field without renaming that ID leaves it null at run time. This
        // partial merges with the code-behind declaration, and both name the manager base
        // class; if they disagree, the build fails. Profile is declared with new to hide the
        // inherited member and return the typed DefaultProfile instead.
        get {
            // The explicit cast throws InvalidCastException when the configured profile is not
            // a DefaultProfile. A null profile passes through as null.
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    protected global::System.Web.HttpApplication ApplicationInstance {
        // Reads the HttpApplication serving the current request from Context on every call;
        // nothing is cached on the page.
        get {
            return this.Context.ApplicationInstance;
        }
    }
}

#pragma warning restore 1591
