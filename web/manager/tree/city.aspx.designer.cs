#pragma warning disable 1591

/// <summary>
/// manager_tree_city class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public partial class manager_tree_city : cbClass.manager, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// rp_title control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rp_title;
    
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
        // The city page binds its controls by ID. It has no l_tit or txt_order field, so its
        // code-behind cannot use the search title or the sort-order box that the category page
        // (type.aspx) has. IRequiresSessionState gives the page read and write session
        // state; without it, session is not loaded for the request.
        get {
            // A profile that is not a DefaultProfile throws here, and null is returned unchanged.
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
        // Returns the application instance for this request, read through Context each time.
        get {
            return this.Context.ApplicationInstance;
        }
    }
}

#pragma warning restore 1591
