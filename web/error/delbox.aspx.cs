/*
 * Activates the application from a key and user name. The button handler asks
 * serviceClass.goUserKey to check the pair, and that call also returns a buyer id by ref. On
 * success it writes the key, today's date, the user and the buyer id, each encrypted, into rows 1
 * to 4 of the edition table in an XML file in the update folder. If reading or updating that file
 * fails, it rebuilds the file. It then stores the buyer id through cookies and writes a script
 * that alerts and calls P.closedlg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using cbClass.encrypt;
using cbClass;

public partial class error_delbox : System.Web.UI.Page
{
    protected cbClass.serviceClass service;
    protected bool isValidate;

    protected void Page_Load(object sender, EventArgs e)
    {
        lab_jh.Text = "<a style='color:Blue;' target=_blank href='http://www.softreg.example/my/reg.asp?Soft_name=" + HttpUtility.UrlEncode("星河CRM") + "'>免费注册获得激活码</a>";
    }

    protected void bt_validate_Click(object sender, EventArgs e)
    {
        // Both boxes must be filled, though only the key is trimmed for this check; with either
        // empty the click does nothing.
        if (txt_validate.Text.Trim() != "" && txt_user.Text != "")
        {
            service = new cbClass.serviceClass();
            string userBuyId = "";
            bool isv = service.goUserKey(txt_validate.Text, txt_user.Text, ref userBuyId);
            if (isv)
            {
                string filepath = System.AppDomain.CurrentDomain.BaseDirectory + "\\update\\edition.dalverex";
                try
                {
                    System.Data.DataSet DtSet = new System.Data.DataSet();
                    DtSet.ReadXml(filepath);
                    // Row 0 keeps its stored value; a file with fewer than five rows makes the
                    // index throw, so the catch rewrites it.
                    DtSet.Tables["edition"].Rows[1][0] = encrypt.Encrypt(txt_validate.Text);
                    DtSet.Tables["edition"].Rows[2][0] = encrypt.Encrypt(DateTime.Now.Date.ToString());
                    DtSet.Tables["edition"].Rows[3][0] = encrypt.Encrypt(txt_user.Text);
                    DtSet.Tables["edition"].Rows[4][0] = encrypt.Encrypt(userBuyId);
                    DtSet.WriteXml(filepath);
                }
                catch
                {
                    System.Data.DataSet DtSet = new System.Data.DataSet();
                    System.Data.DataTable table = new System.Data.DataTable("edition");
                    table.Columns.Add();
                    // The rebuilt table puts a fixed value in row 0, so rows 1 to 4 match the
                    // layout written above.
                    table.Rows.Add("1.001");
                    table.Rows.Add(encrypt.Encrypt(txt_validate.Text));
                    table.Rows.Add(encrypt.Encrypt(DateTime.Now.Date.ToString()));
                    table.Rows.Add(encrypt.Encrypt(txt_user.Text));
                    table.Rows.Add(encrypt.Encrypt(userBuyId));
                    DtSet.Tables.Add(table);
                    DtSet.WriteXml(filepath);
                } 
                cookies.setUserIsBuy(userBuyId);
                lab_info.Text = "<script>alert('激活成功!');P.closedlg();</script>";
            }
            else
            {
                lab_info.Text = "<script>alert('激活失败!');</script>";
            }
        }
    }
}
