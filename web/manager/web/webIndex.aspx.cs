/*
 * Opens a CRM website-management page signed in for the company website recorded in the
 * tbinterface row whose interface_01 is '003'. The key here is a single hash of the site's host
 * plus today's date, unlike the two-round key used with row '002'. If the row is missing or its
 * domain, username or password is blank, no form is written and a message points the user to the
 * interface settings page.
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

public partial class manager_web_webIndex : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql = "select * from tbinterface where interface_01='003'";
        DataTable dt = DataClass.GetTable(sql);
        if (dt.Rows.Count > 0)
        {
            string webDomain = dt.Rows[0]["interface_04"].ToString().Trim();
            string username = dt.Rows[0]["interface_02"].ToString().Trim();
            string password = dt.Rows[0]["interface_03"].ToString().Trim();

            if (webDomain != "" && username != "" && password != "")
            {
                string url = "http://soft.portal.example/CRMweb/webManage.aspx";
                // The address exactly as entered, before normalising, is sent as loginUrl.
                string loginUrl = webDomain;
                webDomain = webDomain.ToLower().Replace("http://", "").Replace("https://", "").Trim();
                if (webDomain.IndexOf("/") != -1)
                {
                    webDomain = webDomain.Substring(0, webDomain.IndexOf("/"));
                }
                webDomain = "http://" + webDomain + DateTime.Now.ToString("yyyy-MM-dd");
                webDomain = staticClass.getMD5(webDomain);
                // Kept to 16 characters the same way, as indexes 8 to 23 of a 32-character hash.
                if (webDomain.Length > 24)
                {
                    webDomain = webDomain.Substring(8, 16);
                }
                // Here the username goes through Encrypt, and the stored password is sent
                // unchanged.
                post(url, "crm_username", encrypt.encrypt.Encrypt(username), "crm_passwd", password, "loginkey", webDomain,"loginUrl",loginUrl);
            }
            else
            {
                // The script text asks the user to set up the company website interface first and
                // links to the settings page.
                staticClass.messJS(this, "messboxshow('/manager/setting/interface.aspx','您还没有设置接口，请先设置企业网站接口。',false);");
            }
        }
        else
        {
            staticClass.messJS(this, "messboxshow('/manager/setting/interface.aspx','您还没有设置接口，请先设置企业网站接口。',false);");
        }
    }
    public void post(string url, string name, string namevalue, string password, string passwordvalue, string keyName, string keyValue,string urlName,string urlValue)
    {
        Response.Write("   \r\n  " +
                        "<form   id=\"form1\"   action=\"" + url + "\"   method=\"post\">\r\n" +
                        "  <input   type=\"hidden\"   name=\"" + name + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(namevalue) + "\">\r\n" +
                        "  <input   type=\"hidden\"   name=\"" + password + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(passwordvalue) + "\">\r\n" +
                        "  <input   type=\"hidden\"   name=\"" + keyName + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(keyValue) + "\">\r\n" +
                        "  <input   type=\"hidden\"   name=\"" + urlName + "\"   value=\"" + HttpUtility.HtmlAttributeEncode(urlValue) + "\">\r\n" +
                        "  </form>\r\n" +
                        "  <script   language=\"javascript\">\r\n" +
                        "  document.getElementById('form1').submit();   \r\n" +
                        "  </script>   \r\n" +
                        "  ");
    }
}
