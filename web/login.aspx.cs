/*
 * Handles the login form: a first, non-postback visit calls cbClass.cookies.logout, and every load
 * shows the version read from the edition XML file. bt_Click checks the captcha, then empty
 * fields, then the credentials via cbClass.cookies.login. On success it records a history entry,
 * fetches two servFile HTML pages if they are missing, and opens main.aspx through script. Each
 * failure writes an alert script into labScript and stops.
 */
#pragma warning disable 1591

/// <summary>
/// login 的 Page 派生类型
/// </summary>
public class login : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// l_edition 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label l_edition;
    
    /// <summary>
    /// txt_user 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_user;
    
    /// <summary>
    /// txt_pass 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_pass;
    
    /// <summary>
    /// txt_code 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_code;
    
    /// <summary>
    /// Img1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::control_ValidateCode Img1;
    
    /// <summary>
    /// bt 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button bt;
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// labScript 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label labScript;
    
    /// <summary>
    /// Profile 属性。
    /// </summary>
    /// <remarks>
    /// 自动生成的属性。
    /// </remarks>
    protected new System.Web.Profile.DefaultProfile Profile {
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
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // Logs out only on the initial request, so arriving at the page ends the previous login,
        // while the postback carrying the form skips the logout before bt_Click runs.
        if (!IsPostBack) {
            cbClass.cookies.logout();
        }
        loadEdition();
    }
    
    private void loadEdition() {
        // Reads the XML into a DataSet and takes the first cell of the "edition" table; a missing
        // file, table or row throws, and the empty catch leaves l_edition unchanged.
        string editionFile = System.AppDomain.CurrentDomain.BaseDirectory + "\\update\\edition.dalverex";
        try {
            System.Data.DataSet editionSet = new System.Data.DataSet();
            editionSet.ReadXml(editionFile);
            l_edition.Text = "当前版本" + editionSet.Tables["edition"].Rows[0][0].ToString();
        } catch {
        }
    }
    
    protected void bt_Click(object sender, System.EventArgs e) {
        // Cleared first so an alert from an earlier postback is not shown again.
        labScript.Text = "";
        // Compares the typed code with Img1's code, ignoring case; this check runs before the
        // credentials, so a wrong code never reaches login.
        if (txt_code.Text.ToLower() != Img1.GetValidateCode.ToLower()) {
            labScript.Text = "<script>alert('验证码有误!')</script>";
            return;
        }
        // Whitespace-only input counts as empty here, but login receives the untrimmed text.
        if (txt_user.Text.Trim() == "" || txt_pass.Text.Trim() == "") {
            labScript.Text = "<script>alert('用户名和密码不能为空!')</script>";
            return;
        }
        if (cbClass.cookies.login(txt_user.Text, txt_pass.Text)) {
            cbClass.DataClass.insertHistory("登录系统", txt_user.Text);
            string baseDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
            // Each page is downloaded into servFile only when it is absent, so later logins skip
            // the download.
            if (!System.IO.File.Exists(baseDirectory + "\\servFile\\mRight.html")) {
                cbClass.staticClass.Download("http://downloads.example/downfile/CRM/mRight.html", baseDirectory + "\\servFile");
            }
            if (!System.IO.File.Exists(baseDirectory + "\\servFile\\note.html")) {
                cbClass.staticClass.Download("http://downloads.example/downfile/CRM/note.html", baseDirectory + "\\servFile");
            }
            // Navigation to main.aspx happens on the client through the script passed to messJS,
            // not through a server redirect.
            cbClass.staticClass.messJS(this, "myOpen('main.aspx');");
            return;
        }
        labScript.Text = "<script>alert('用户名或密码有误!')</script>";
    }
}

#pragma warning restore 1591
