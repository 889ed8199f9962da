/*
 * Sets the page title for editing or adding a contact, based on keyid. A non-empty keyid means
 * edit; an empty one means add and replaces keyid with the highest existing contact id; a missing
 * keyid leaves the title empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class manager_CRM_client_linkman_ok : cbClass.manager
{
    protected string title = "";
    protected string avi = "";
    protected string keyid;
    protected void Page_Load(object sender, EventArgs e)
    {
        keyid = Request["keyid"];

        if (keyid != null)
        {
            if (keyid.Length > 0) title ="编辑联系人";
            else
            {
                title ="添加联系人";
                //取最新编号
                object result = cbClass.DataClass.ExecuteScalar("select top 1 client_linkman_01 from tbclient_linkman order by client_linkman_01 desc");
                if (result != null)
                {
                    keyid = result.ToString();
                }
            }
        }
        Title = title;
        // avi gets the first two characters of the title, and only when the title is longer than
        // two characters.
        if (title.Length > 2) avi = title.Substring(0, 2);
    }
}
