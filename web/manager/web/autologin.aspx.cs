/*
 * Sends the browser to the portal's auto-login page with stored credentials. Page_Load takes the
 * account from the tbinterface row whose interface_01 is '002', decrypts its password and builds a
 * daily key, then passes them to post. post writes a hidden form and a script that submits it at
 * once, so the browser itself makes the login request.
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
using encrypt = cbClass.encrypt;

public partial class manager_web_autologin : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The whole decoded query string is passed on as backUrl, not any single parameter from
        // it.
        string url = Server.UrlDecode(Request.QueryString.ToString());
        string userName = "";
        string password = "";
        // The key depends on the server-local date, so it changes every day and the portal must
        // derive the same value for that day.
        string keyValue = "http://www.portal.example" + DateTime.Now.ToString("yyyy-MM-dd");
        keyValue = staticClass.getMD5(keyValue);
        // For a 32-character hash, Substring(8,16) keeps indexes 8 to 23; a result of 24
        // characters or fewer is used whole.
        if (keyValue.Length > 24)
        {
            keyValue = keyValue.Substring(8, 16);
        }
        keyValue = staticClass.getMD5(keyValue + "KEY_SALT_PLACEHOLDER");
        if (keyValue.Length > 24)
        {
            keyValue = keyValue.Substring(8, 16);
        }
        string sql = "select * from tbinterface where interface_01='002'";
        DataTable dt = DataClass.GetTable(sql);
        // With no row, the username and password stay empty but the form is still posted with the
        // key and backUrl.
        if (dt.Rows.Count > 0)
        {
            userName = dt.Rows[0]["interface_02"].ToString().Trim();
            password = encrypt.encrypt.Decrypt(dt.Rows[0]["interface_03"].ToString().Trim());
        }
        post("http://www.portal.example/my/autologin/default.asp", "crm_username", userName, "crm_passwd", password, "loginkey", keyValue,"backUrl",url);
    

    }
    public void post(string url, string name, string namevalue, string password, string passwordvalue, string keyName, string keyValue,string urlName,string urlValue)
    {
        // Only the field values are attribute-encoded; the action and field names go in as given,
        // and the form id must match the one the script submits.
        Response.Write("   \r\n  " +
                        "<form   id=\"formLogin\"   action=\"" + url + "\"   method=\"post\">\r\n" +
                        "  <input   type=\"hidden\"   name=\"" + name + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(namevalue) + "\">\r\n" +
                        "  <input   type=\"hidden\"   name=\"" + password + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(passwordvalue) + "\">\r\n" +
                        "  <input   type=\"hidden\"   name=\"" + keyName + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(keyValue) + "\">\r\n" +
                        "  <input   type=\"hidden\"   name=\"" + urlName + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(urlValue) + "\">\r\n" +
                        "  </form>\r\n" +
                        "  <script   language=\"javascript\">\r\n" +
                        "  document.getElementById('formLogin').submit();   \r\n" +
                        "  </script>   \r\n" +
                        "  ");
    }
}
