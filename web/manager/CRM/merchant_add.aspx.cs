/*
 * Adds or edits a product row in tbmerchant. On the first request bind fills the unit list. For an
 * existing keyid it also copies the row into the form controls and appends scripts to l_option
 * that preselect the category, brand and unit dropdowns in the browser. getbrand turns a
 * category's comma-separated merchant_sort_05 list into brand option markup, either during bind or
 * through the client callback, where RaiseCallbackEvent and GetCallbackResult share the Result
 * field. Saving uploads the picture first, then runs an insert or update with one shared parameter
 * set and redirects to the confirmation page.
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

public partial class manager_CRM_merchant_add : cbClass.manager, System.Web.UI.ICallbackEventHandler
{
    private string keyid;
    protected DataTable dt = new DataTable();
    /// <summary>
    /// ASP.NET calls RaiseCallbackEvent before GetCallbackResult on the same page instance, so
    /// whatever getbrand leaves here is what the callback returns.
    /// </summary>
    protected string Result = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        //区域
        drop.TableName = "tbmerchant_sort";
        keyid = Request["keyid"];
        if (!Page.IsPostBack)
        {
            this.bind();
        }
    }
    private void bind()
    {
        //绑定类别
        this.bindunit();
        // Without a keyid the page is in add mode: the button is relabelled and merchant_14 is
        // prefilled with the URL-decoded cookies.userNetName.
        if (keyid == null)
        {
            bt_save.Text = "添加产品";
            merchant_14.Text = Server.UrlDecode(cookies.userNetName);
        }
        if (keyid != null)
        {
            //绑定
            string s = "select * from tbmerchant where merchant_01=@keyid";
            object[][] p = new object[1][];
            p[0] = new object[] { "keyid", DbType.Int32, 4, keyid };
            dt = DataClass.GetTable(s, p);
            if (dt.Rows.Count > 0)
            {
                // Page.DataBind runs before the explicit assignments below, so those assignments
                // are the values the controls end up with.
                this.Page.DataBind();
                DataRow r = dt.Rows[0];
                merchant_02.Text = r["merchant_02"].ToString();
                merchant_03.Text = r["merchant_03"].ToString();
                merchant_04.Text = r["merchant_04"].ToString();
                merchant_05.Text = r["merchant_05"].ToString();
                merchant_06.Text = r["merchant_06"].ToString();
                merchant_07.Text = r["merchant_07"].ToString();
                merchant_09.Text = r["merchant_09"].ToString();
                merchant_10.Text = r["merchant_10"].ToString();
                merchant_11.Text = r["merchant_11"].ToString();
                // Only the exact stored text 可销售 ticks the box; any other value leaves it as it
                // was.
                if (r["merchant_12"].ToString() == "可销售")
                {
                    check_12.Checked = true;
                }
                string pic = r["merchant_13"].ToString().Trim();
                //图片
                if (pic != "")
                {
                    UpFile1.FileName = pic;
                    pic_13.ImageUrl = pic;
                    pic_13.Visible = true;
                }
                merchant_14.Text = r["merchant_14"].ToString();
                merchant_15.Text = r["merchant_15"].ToString();
                // Each value passes through jsString so it can sit inside a single-quoted
                // JavaScript literal. The ids d_ plus drop.UniqueID, drop_brand and drop_unit are
                // the same names the save handler reads from Request.
                l_option.Text += "<script>document.getElementById('d_" + drop.UniqueID + "').value='" + jsString(r["merchant_sort_01"].ToString()) + "';</script>";
                // getbrand fills Result with the brand options of the stored category before the
                // next script selects the stored brand.
                this.getbrand(r["merchant_sort_01"].ToString());
                l_option.Text += "<script>document.getElementById('drop_brand').value='" + jsString(r["type_01"].ToString()) + "';</script>";
                l_option.Text += "<script>document.getElementById('drop_unit').value='" + jsString(r["merchant_08"].ToString()) + "';</script>";
            }
        }
    }
    protected void bt_save_Click(object sender, EventArgs e)
    {
        // A null result from uploadFile skips the whole database write. Any other value is stored
        // as merchant_13.
        string pic = this.UpFile1.uploadFile();
        if (pic != null)
        {
            string sql = "";
            // keyid chooses insert or update. The same parameter array serves both statements, so
            // an insert still passes merchant_01, with a null keyid.
            if (keyid == null)
            {
                //insert
                sql = "insert into tbmerchant(merchant_02,merchant_03,merchant_04,merchant_05,merchant_06,merchant_07,merchant_08,merchant_09,merchant_10,merchant_11,merchant_12,merchant_13,merchant_14,merchant_15,merchant_sort_01,type_01) values(@merchant_02,@merchant_03,@merchant_04,@merchant_05,@merchant_06,@merchant_07,@merchant_08,@merchant_09,@merchant_10,@merchant_11,@merchant_12,@merchant_13,@merchant_14,@merchant_15,@merchant_sort_01,@type_01)";
            }
            else
            {
                sql = "update tbmerchant set merchant_02=@merchant_02,merchant_03=@merchant_03,merchant_04=@merchant_04,merchant_05=@merchant_05,merchant_06=@merchant_06,merchant_07=@merchant_07,merchant_08=@merchant_08,merchant_09=@merchant_09,merchant_10=@merchant_10,merchant_11=@merchant_11,merchant_12=@merchant_12,merchant_13=@merchant_13,merchant_14=@merchant_14,merchant_15=@merchant_15,merchant_sort_01=@merchant_sort_01,type_01=@type_01 where merchant_01=@merchant_01";
            }
            //check
            string check = "可销售";
            if (!check_12.Checked)
            {
                check = "不可销售";
            }
            //check number
            decimal salePrice = 0;
            // TryParse leaves the out value at zero when parsing fails, so "12.5" is stored as
            // 12.5 and "abc" as 0.
            decimal.TryParse(merchant_10.Text, out salePrice);
            decimal costPrice = 0;
            decimal.TryParse(merchant_11.Text, out costPrice);
            //去除空格
            merchant_04.Text = merchant_04.Text.Trim(" 　╋├".ToCharArray());
            object[][] p = new object[][] { 
                new object[]{"merchant_02",DbType.String,0,merchant_02.Text},
                new object[]{"merchant_03",DbType.String,0,merchant_03.Text},
                new object[]{"merchant_04",DbType.String,0,merchant_04.Text},
                new object[]{"merchant_05",DbType.String,0,merchant_05.Text},
                new object[]{"merchant_06",DbType.String,0,merchant_06.Text},
                new object[]{"merchant_07",DbType.String,0,merchant_07.Text},
                new object[]{"merchant_08",DbType.String,0,Request["drop_unit"]},
                new object[]{"merchant_09",DbType.String,0,merchant_09.Text},
                new object[]{"merchant_10",DbType.String,0,salePrice},
                new object[]{"merchant_11",DbType.String,0,costPrice},
                new object[]{"merchant_12",DbType.String,0,check},
                new object[]{"merchant_13",DbType.String,0,pic},
                new object[]{"merchant_14",DbType.String,0,merchant_14.Text},
                new object[]{"merchant_15",DbType.String,0,merchant_15.Text},
                new object[]{"merchant_sort_01",DbType.String,0,Request["d_"+drop.UniqueID]},
                new object[]{"type_01",DbType.String,0,Request["drop_brand"]},
                new object[]{"merchant_01",DbType.Int32,4,keyid}
            };
            // Response.Redirect ends the request, so the bind call below runs only after a write
            // that changed no rows. For a new product the redirect carries an empty keyid.
            if (DataClass.ExecuteNonQuery(sql, p) > 0)
            {
                Response.Redirect("merchant_ok.aspx?keyid=" + keyid);
            }
            else
            {
                staticClass.messBox(this, "操作失败!");
            }
            bind();
        }
    }
    private void bindunit()
    {
        // Units are the tbtype rows whose type_01 starts with 100. type_02 is both the value and
        // the text, so merchant_08 stores the unit name.
        string s = "select type_02 as ID,type_02 as 名称 from tbtype where type_01 like '100%'";
        DataTable t = DataClass.GetTable(s);
        l_unit.Text = staticClass.getOption(t);
    }
    protected void getbrand(string code)
    {
        // Result is cleared and t starts empty, so an empty code, "root", or a category without a
        // list yields options built from an empty table.
        Result = "";
        DataTable t = new DataTable();
        if (code != "" && code != "root")
        {
            string s = "select merchant_sort_05 from tbmerchant_sort where merchant_sort_01=@merchant_sort_01";
            object[][] p = new object[1][];
            p[0] = new object[] { "merchant_sort_01", DbType.String, 0, code };
            object obj = DataClass.ExecuteScalar(s, p);
            if (obj != null)
            {
                // Outer commas are trimmed before splitting. For example, ",3,7," becomes "3,7",
                // which gives @type_0='3', @type_1='7' and the clause in(@type_0,@type_1).
                string idList = obj.ToString().Trim(new char[] { ',' });
                if (idList != "")
                {
                    string[] ids = idList.Split(',');
                    object[][] p2 = new object[ids.Length][];
                    string names = "";
                    for (int i = 0; i < ids.Length; i++)
                    {
                        names += (i > 0 ? "," : "") + "@type_" + i;
                        p2[i] = new object[] { "type_" + i, DbType.String, 0, ids[i] };
                    }
                    // The placeholders go into the text, but the ids themselves travel only as
                    // parameters. Brands are ordered by type_05, then type_01.
                    s = "select type_01,type_02 from tbtype where type_01 in(" + names + ") order by type_05,type_01";
                    t = DataClass.GetTable(s, p2);
                }
            }
        }
        Result = staticClass.getOption(t);
    }
    private static string jsString(string value)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in value)
        {
            if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                sb.Append(c);
            else
                sb.AppendFormat("\\u{0:x4}", (int)c);
        }
        return sb.ToString();
    }
    public void RaiseCallbackEvent(string eventArgument)
    {
        // The callback argument is the category code sent from the browser.
        this.getbrand(eventArgument);
    }
    public string GetCallbackResult()
    {
        return Result;
    }
}
