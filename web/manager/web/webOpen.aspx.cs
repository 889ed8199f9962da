/*
 * Logs in to one of two external systems, chosen by the inteface request value. "2" posts the
 * tbinterface '002' account to a fixed portal login address, and "3" posts the '003' account to
 * the address stored in interface_04 with "/autologin/" added. Each branch decrypts the stored
 * password and derives a daily key before writing the auto-submitting form. When the row or a
 * required field is missing, it shows an alert and closes the window; any other value writes
 * nothing.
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

public partial class manager_web_webOpen : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The two checks are separate ifs, but a given value can match only one of them.
        if (Request["inteface"] == "2")
        {

            string sql = "select * from tbinterface where interface_01='002'";
            DataTable dt = DataClass.GetTable(sql);
            if (dt.Rows.Count > 0)
            {
                // Emptiness is checked on trimmed values, while the values posted below are
                // untrimmed.
                if (dt.Rows[0]["interface_02"].ToString().Trim() != "" && dt.Rows[0]["interface_03"].ToString().Trim() != "")
                {
                    string url = "http://www.portal.example/my/login_chk.asp";
                    // This key has only one hashing round and no suffix, unlike the key sent to
                    // the portal's auto-login page.
                    string keyValue = "http://www.portal.example" + DateTime.Now.ToString("yyyy-MM-dd");
                    keyValue = staticClass.getMD5(keyValue);
                    if (keyValue.Length > 24)
                    {
                        keyValue = keyValue.Substring(8, 16);
                    }
                    post(url, "user_name", dt.Rows[0]["interface_02"].ToString(), "password", encrypt.encrypt.Decrypt(dt.Rows[0]["interface_03"].ToString()), "loginkey", keyValue);
                }
                else
                {
                    // The alert text asks the user to set up the management interface first.
                    staticClass.messJS(this,"alert('请先设置管理接口');window.close();");
                }
            }
            else
            {
                staticClass.messJS(this, "alert('请先设置管理接口');window.close();");
            }
        }
        if (Request["inteface"] == "3")
        {

            string sql = "select * from tbinterface where interface_01='003'";
            DataTable dt = DataClass.GetTable(sql);
            if (dt.Rows.Count > 0)
            {
                string url = dt.Rows[0]["interface_04"].ToString();
                string webDomain = url.ToLower().Replace("http://", "").Replace("https://", "").Trim();
                // Only the domain is checked here, so a blank username or password is still
                // posted.
                if (webDomain != "")
                {
                    if (webDomain.IndexOf("/") != -1)
                    {
                        webDomain = webDomain.Substring(0, webDomain.IndexOf("/"));
                    }
                    webDomain = "http://" + webDomain + DateTime.Now.ToString("yyyy-MM-dd");
                    webDomain = staticClass.getMD5(webDomain);
                    if (webDomain.Length > 24)
                    {
                        webDomain = webDomain.Substring(8, 16);
                    }
                    // The action uses the stored address exactly as entered, with "/autologin/"
                    // appended, while the key uses the normalised host.
                    post(url + "/autologin/", "crm_username", dt.Rows[0]["interface_02"].ToString(), "crm_passwd", encrypt.encrypt.Decrypt(dt.Rows[0]["interface_03"].ToString()), "loginkey", webDomain);
                }
                else
                {
                    staticClass.messJS(this, "alert('请先设置管理接口');window.close();");
                }
            }
            else
            {
                staticClass.messJS(this, "alert('请先设置管理接口');window.close();");
            }
        }
    
    }
    /// <summary>
    /// Three-field form with name, password and key fields and no URL field; only the values are
    /// attribute-encoded.
    /// </summary>
    public void post(string url, string name, string namevalue, string password, string passwordvalue,string keyName,string keyValue)
    {
        Response.Write("   \r\n  " +
                        "<form   id=\"form1\"   action=\"" + url + "\"   method=\"post\"> \r\n" +
                        "  <input   type=\"hidden\"   name=\"" + name + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(namevalue) + "\">   \r\n" +
                        "  <input   type=\"hidden\"   name=\"" + password + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(passwordvalue) + "\">   \r\n" +
                        "  <input   type=\"hidden\"   name=\"" + keyName + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(keyValue) + "\">  \r\n" +
                        "  </form>   \r\n" +
                        "  <script   language=\"javascript\">   \r\n" +
                        "  document.getElementById('form1').submit();   \r\n" +
                        "  </script>   \r\n" +
                        "  ");
    }

}
