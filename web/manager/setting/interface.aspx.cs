/*
 * Edits the settings of four fixed interface rows, keyed "001" to "004" in the interface_01 column
 * of tbinterface. On first load, bindData reads the whole table and copies each row's stored
 * values into the textboxes. Passwords are decrypted and written into their boxes by script
 * appended to l_text, not through the Text property. Any missing row is inserted empty, so that
 * the later save has a row to update. The save button calls update for each number in turn and
 * then runs bindData again.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;

public partial class manager_setting_interface : cbClass.manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps the posted textbox values from being overwritten
        // before bt_link_Click reads them.
        if (!IsPostBack)
        {
            bindData();
        }
    }

    protected void bindData()
    {
        // Cleared first so that a rebind after saving does not repeat the script emitted by an
        // earlier bind.
        l_text.Text = "";
        string strSql = "select * from tbinterface";
        DataTable dt = cbClass.DataClass.GetTable(strSql);

        // Only the first matching row is used, even if more than one row has the same number.
        DataRow[] dr = dt.Select("interface_01='001'");
        if (dr.Length > 0)
        {
            txt_user001.Text = dr[0]["interface_02"].ToString();
            // interface_03 holds the encrypted password; the decrypted text is encoded for a
            // JavaScript string literal before it is placed inside the quotes.
            l_text.Text += "<script>document.getElementById('" + txt_pass001.ClientID + "').value='" + HttpUtility.JavaScriptStringEncode(cbClass.encrypt.encrypt.Decrypt(dr[0]["interface_03"].ToString())) + "';</script>";
            
        }
        else
        {
            // A missing row is created with only interface_01 set, so its fields stay blank on
            // this load and the update on save has a row to match.
            insert("001");
        }

        dr = dt.Select("interface_01='002'");
        if (dr.Length > 0)
        {
            txt_user002.Text = dr[0]["interface_02"].ToString();
            l_text.Text += "<script>document.getElementById('" + txt_pass002.ClientID + "').value='" + HttpUtility.JavaScriptStringEncode(cbClass.encrypt.encrypt.Decrypt(dr[0]["interface_03"].ToString())) + "';</script>";
            
        }
        else
        {
            insert("002");
        }

        dr = dt.Select("interface_01='003'");
        if (dr.Length > 0)
        {
            txt_user003.Text = dr[0]["interface_02"].ToString();
            l_text.Text += "<script>document.getElementById('" + txt_pass003.ClientID + "').value='" + HttpUtility.JavaScriptStringEncode(cbClass.encrypt.encrypt.Decrypt(dr[0]["interface_03"].ToString())) + "';</script>";
            // Row 003 alone also carries interface_04, shown in the URL box.
            txt_url003.Text = dr[0]["interface_04"].ToString();
        }
        else
        {
            insert("003");
        }

        dr = dt.Select("interface_01='004'");
        if (dr.Length > 0)
        {
            txt_user004.Text = dr[0]["interface_02"].ToString();
            l_text.Text += "<script>document.getElementById('" + txt_pass004.ClientID + "').value='" + HttpUtility.JavaScriptStringEncode(cbClass.encrypt.encrypt.Decrypt(dr[0]["interface_03"].ToString())) + "';</script>";
            txt_IncCode004.Text = dr[0]["interface_06"].ToString();
            int n = 1;
            // If interface_05 equals this exact literal, n becomes 2 and radio rad2 is set; any
            // other value, including an empty one, selects rad1.
            if ((dr[0]["interface_05"].ToString() == "二号通道"))
            {
                n = 2;
            }
            l_text.Text += "<script>document.getElementById('rad" + n + "').value='" + HttpUtility.JavaScriptStringEncode(dr[0]["interface_05"].ToString()) + "';document.getElementById('rad" + n + "').checked=true;</script>";
            if (n > 1)
            {
                // setDisplay is a client-side page function, called only when the second radio is
                // chosen.
                l_text.Text += "<script>setDisplay(false);</script>";
            }
        }
        else
        {
            insert("004");
        }
    }

    private void insert(string Number)
    {
        // Number only ever comes from the four literals passed inside this class.
        string strSql = "insert into tbinterface (interface_01)values('" + Number + "')";
        cbClass.DataClass.ExecuteNonQuery(strSql);
    }

    private void update(string Number)
    {
        // {0} is replaced by the extra SET clauses for each row, and adList must then supply every
        // @name in the final text.
        string strSql = "update tbinterface set interface_02=@interface_02,interface_03=@interface_03 {0} where interface_01=@interface_01";
        ArrayList adList = new ArrayList();
        string other = "";
        switch (Number)
        {
            case "001":
                other += ",interface_05=@interface_05";
                adList.Add(new object[] { "interface_02", DbType.String, 0, txt_user001.Text });
                adList.Add(new object[] { "interface_03", DbType.String, 0, cbClass.encrypt.encrypt.Encrypt(txt_pass001.Text) });
                // Rows 001 and 004 both take interface_05 from the same posted radio field,
                // red_Inc.
                adList.Add(new object[] { "interface_05", DbType.String, 0, Request["red_Inc"] });
                adList.Add(new object[] { "interface_01", DbType.String, 0, Number });
                break;
            case "002":
                adList.Add(new object[] { "interface_02", DbType.String, 0, txt_user002.Text });
                adList.Add(new object[] { "interface_03", DbType.String, 0, cbClass.encrypt.encrypt.Encrypt(txt_pass002.Text) });
                adList.Add(new object[] { "interface_01", DbType.String, 0, Number });
                break;
            case "003":
                other += ",interface_04=@interface_04";
                adList.Add(new object[] { "interface_02", DbType.String, 0, txt_user003.Text });
                adList.Add(new object[] { "interface_03", DbType.String, 0, cbClass.encrypt.encrypt.Encrypt(txt_pass003.Text) });
                adList.Add(new object[] { "interface_04", DbType.String, 0, txt_url003.Text });
                adList.Add(new object[] { "interface_01", DbType.String, 0, Number });
                break;
            case "004":
                other += ",interface_05=@interface_05,interface_06=@interface_06";
                adList.Add(new object[] { "interface_02", DbType.String, 0, txt_user004.Text });
                adList.Add(new object[] { "interface_03", DbType.String, 0, cbClass.encrypt.encrypt.Encrypt(txt_pass004.Text) });
                adList.Add(new object[] { "interface_05", DbType.String, 0, Request["red_Inc"] });
                adList.Add(new object[] { "interface_06", DbType.String, 0, txt_IncCode004.Text });
                adList.Add(new object[] { "interface_01", DbType.String, 0, Number });
                break;
        }

        // Success means at least one row was affected; each call asks messJS for its own message,
        // so one save issues four.
        if (cbClass.DataClass.ExecuteNonQuery(strSql.Replace("{0}", other), adList) > 0)
        {
            cbClass.staticClass.messJS(this, "messboxok('保存成功！')");
        }
        else
        {
            cbClass.staticClass.messJS(this, "messboxok('保存失败！')");
        }
    }

    protected void bt_link_Click(object sender, EventArgs e)
    {
        // Each row is saved on its own, and a zero count for one row does not stop the rest.
        update("001");
        update("002");
        update("003");
        update("004");
        // Rebinding reloads the stored values, so the boxes and password script show what was
        // actually saved.
        bindData();
    }
}
