/*
 * Drives the product, category and order pages of the manager area with a signed-in Browser, then
 * checks both the returned HTML and the database rows through the shared SiteFixture. AddCategory,
 * AddProduct and AddOrder post each form and read the new key back by name or subject, so every
 * name they get must be unique in its table. FinanceData seeds three orders only once, and the
 * finance, export, chart and print tests all reuse them with the same Filter.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Belonging to the "site" collection makes xUnit give every class in it one shared SiteFixture and
/// run those classes one after another, so rows left by one test are still present in the next.
/// </summary>
[Collection("site")]
public class OrderTests
{
    private readonly SiteFixture site;
    public OrderTests(SiteFixture site)
    {
        this.site = site;
        // Registers the code-page encodings so that Encoding.GetEncoding("gb2312") in the export
        // test can decode the spreadsheet body; on .NET Core that call throws without this step.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// Finds the posted field name that starts with "d_" and ends in "$" plus id, such as a drop
    /// list inside a naming container; First throws if the page has no such field.
    /// </summary>
    private static string Select(Browser b, string id) => b.Fields().Keys.First(k => k.StartsWith("d_") && k.EndsWith("$" + id));

    /// <summary>
    /// Loads the category page first so its form fields exist, then posts bt_add with the parent
    /// picked in the drop list. The new key is read back by name; the brands text is stored as
    /// given, e.g. ",09001,".
    /// </summary>
    private string AddCategory(Browser b, string name, string parent, string brands)
    {
        b.Get("/manager/tree/merchant_sort.aspx");
        b.Post("bt_add", ("txt_name", name), ("txt_brand", brands), (Select(b, "drop"), parent));
        return site.Scalar($"select merchant_sort_01 from tbmerchant_sort where merchant_sort_02='{name}'");
    }

    /// <summary>
    /// Posts a new product marked by check_12, with brand 09001 and unit 台, under the given
    /// category, then returns its merchant_01 looked up by name.
    /// </summary>
    private string AddProduct(Browser b, string name, string sort, string price)
    {
        b.Get("/manager/CRM/merchant_add.aspx");
        b.Post("bt_save", ("merchant_02", name), ("merchant_10", price), ("check_12", "on"), ("merchant_04", "├x"),
            (Select(b, "drop"), sort), ("drop_brand", "09001"), ("drop_unit", "台"));
        return site.Scalar($"select merchant_01 from tbmerchant where merchant_02='{name}'");
    }

    /// <summary>Adds an order through order_add.aspx: lines through the page's callback, then save.</summary>
    private string AddOrder(Browser b, string subject, string sold, string clientid, params (string name, int num, int price)[] lines)
    {
        // When a client id is given it goes in the query string, so the form opens with that
        // client filled in; the same URL is used for both loads below.
        string url = "/manager/CRM/order_add.aspx" + (clientid == null ? "" : "?clientid=" + clientid);
        b.Get(url);
        // Each "Add|" callback creates one empty line and answers with text whose last
        // '|'-separated part is the new line's id, so there is one call per requested line.
        var ids = lines.Select(l => b.Callback("__Page", "Add|").Split('|').Last()).ToList();
        // The page is loaded again so the lines made by the callbacks are rendered as inputs whose
        // names share one suffix.
        b.Get(url);
        var f = b.Fields();
        for (int n = 0; n < lines.Length; n++)
        {
            // Matches each new line id to the txtID_ input holding it and keeps the text after
            // those 6 characters; that suffix keys the same line's name, quantity and price
            // inputs.
            string i = f.First(p => p.Key.StartsWith("txtID_") && p.Value == ids[n]).Key.Substring(6);
            f["txtName_" + i] = lines[n].name;
            f["txtNum_" + i] = lines[n].num.ToString();
            f["txtPrice_" + i] = lines[n].price.ToString();
        }
        f[b.Name("order_03")] = subject;
        f[b.Name("order_07")] = sold;
        f["drop_11"] = "现金";
        // Putting the save button's own field into the raw post marks this postback as a click on
        // save.
        f[b.Name("bt_save")] = "x";
        b.PostRaw(f);
        Assert.Contains("order_ok.aspx", b.Url);
        return site.Scalar($"select order_01 from tborder where order_03='{subject}'");
    }

    [Fact]
    public void CategoryWithBrandsIsAddedEditedAndDeletedLeafFirst()
    {
        var b = site.SignIn();
        b.Get("/manager/tree/merchant_sort.aspx");
        // For category "01" the page callback answers with a brand option list that includes
        // 09002.
        Assert.Contains("value='09002'", b.Callback("__Page", "01"));
        string id = AddCategory(b, "类C1", "01", ",09001,");
        // A child category's key begins with its parent's key.
        Assert.StartsWith("01", id);
        b.Get($"/manager/tree/merchant_sort.aspx?classid={id}&type=edit");
        Assert.Equal(",09001,", b.Fields()[b.Name("txt_brand")]);
        b.Post("bt_edit", ("txt_name", "类C1改"), ("txt_brand", ",09001,09002,"));
        Assert.Equal(new[] { "类C1改", ",09001,09002," }, site.Query($"select merchant_sort_02,merchant_sort_05 from tbmerchant_sort where merchant_sort_01='{id}'")[0]);
        string child = AddCategory(b, "类C1子", id, "");
        b.Get($"/manager/tree/merchant_sort.aspx?classid={id}&type=del");
        // A category with a child can't be deleted; the child goes first, then the parent, and the
        // LIKE count checks that no key with the parent's prefix is left.
        Assert.Contains("请先从底级删除!", b.Html);
        b.Get($"/manager/tree/merchant_sort.aspx?classid={child}&type=del");
        b.Get($"/manager/tree/merchant_sort.aspx?classid={id}&type=del");
        Assert.Equal("0", site.Scalar($"select count(*) from tbmerchant_sort where merchant_sort_01 like '{id}%'"));
        string top = AddCategory(b, "类顶T1", "", "");
        // A category added with no parent gets a two-digit key, and the page links to its edit
        // form.
        Assert.Equal(2, top.Length);
        Assert.Contains($"merchant_sort.aspx?classid={top}&amp;type=edit", b.Html);
        b.Get($"/manager/tree/merchant_sort.aspx?classid={top}&type=del");
    }

    [Fact]
    public void ProductIsAddedEditedFoundAndDeleted()
    {
        var b = site.SignIn();
        b.Get("/manager/CRM/merchant_add.aspx");
        // The callback for category 01001 returns its brand choices, which include 自有品牌.
        Assert.Contains("自有品牌", b.Callback("__Page", "01001"));
        string id = AddProduct(b, "产品P1", "01001", "99");
        Assert.Contains($"merchant_add.aspx?keyid={id}\"", b.Html);
        b.Get($"/manager/CRM/merchant_add.aspx?keyid={id}");
        Assert.Contains("value='09001';", b.Html);
        // This edit changes name, brand and unit without posting check_12, yet merchant_12 is
        // still expected to read 可销售.
        b.Post("bt_save", ("merchant_02", "产品P1改"), (Select(b, "drop"), "01001"), ("drop_brand", "09002"), ("drop_unit", "件"));
        Assert.Contains($"merchant_ok.aspx?keyid={id}", b.Url);
        Assert.Equal(new[] { "产品P1改", "09002", "件", "可销售" }, site.Query($"select merchant_02,type_01,merchant_08,merchant_12 from tbmerchant where merchant_01={id}")[0]);
        b.Get("/manager/CRM/merchant.aspx?go=" + Uri.EscapeDataString("P1改"));
        Assert.Contains("产品P1改", b.Html);
        // delid takes a comma-wrapped list of keys.
        b.Get($"/manager/CRM/merchant.aspx?delid=,{id},");
        Assert.Contains("删除成功", b.Html);
        Assert.Equal("0", site.Scalar($"select count(*) from tbmerchant where merchant_01={id}"));
    }

    [Fact]
    public void OrderWithTwoLinesIsSavedListedShownPaidAndDeletedWithItsLines()
    {
        var b = site.SignIn();
        site.Exec("insert into tbclient(client_02) values('客户O1')");
        // The client is inserted directly, and max(client_01) is taken as its key, the newest row.
        string client = site.Scalar("select max(client_01) from tbclient");
        b.Get("/manager/CRM/order_add.aspx");
        // This line is created without saving any order; it still shows in order_list.aspx.
        string extra = b.Callback("__Page", "Add|").Split('|').Last();
        b.Get("/manager/CRM/order_list.aspx");
        Assert.Contains($"<td>{extra}</td>", b.Html);
        b.Get("/manager/CRM/order_add.aspx");
        // The "Del|" callback removes the stray line, and its answer contains "Del|1".
        Assert.Contains("Del|1", b.Callback("__Page", "Del|" + extra));
        b.Get($"/manager/CRM/order_add.aspx?clientid={client}");
        // Opening with clientid fills order_04 with that client's name.
        Assert.Equal("客户O1", b.Fields()[b.Name("order_04")]);
        string id = AddOrder(b, "单O1", "2030-05-06", client, ("品甲", 2, 10), ("品乙", 3, 5));
        Assert.Equal(client, site.Scalar($"select client_01 from tborder where order_01={id}"));
        Assert.Contains($"order_show.aspx?keyid={id}", b.Html);
        b.Get("/manager/CRM/order.aspx?go=" + Uri.EscapeDataString("单O1"));
        Assert.Contains("客户O1", b.Html);
        b.Get($"/manager/CRM/order_show.aspx?keyid={id}");
        Assert.Contains("品乙", b.Html);
        // Worked totals for the two lines: quantity 2 + 3 = 5, amount 2×10 + 3×5 = 35.
        Assert.Contains("数量：5 &nbsp; 合计：35", b.Html);
        b.Get($"/manager/CRM/order_list.aspx?keyid={id}");
        Assert.Contains("合计：35", b.Html);
        b.Get($"/manager/CRM/order_edit.aspx?keyid={id}");
        b.Post("bt_save", ("drop_11", "支票"), ("order_13", "工行"), ("order_17", "2030-05-08"));
        Assert.Contains($"order_editok.aspx?keyid={id}", b.Url);
        Assert.Equal(new[] { "支票", "工行", "2030-05-08" }, site.Query($"select order_11,order_13,order_17 from tborder where order_01={id}")[0]);
        b.Get($"/manager/CRM/order.aspx?delid={id}");
        Assert.Contains("删除成功", b.Html);
        // Deleting the order removes its lines; also counting the stray line's id confirms the
        // earlier Del| removed it.
        Assert.Equal("0", site.Scalar($"select count(*) from tborder_list where order_01={id} or order_list_01={extra}"));
    }

    [Fact]
    public void SecondOrderOfTheDayGetsTheNextNumber()
    {
        var b = site.SignIn();
        // An empty sale date is allowed; the new number is read back by order key.
        string n1 = site.Scalar("select order_02 from tborder where order_01=" + AddOrder(b, "单N1", "", null, ("品甲", 1, 1)));
        string n2 = site.Scalar("select order_02 from tborder where order_01=" + AddOrder(b, "单N2", "", null, ("品甲", 1, 1)));
        Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd"), n1);
        // Order numbers start with today's date followed by a counter, so the second is the first
        // plus one.
        Assert.Equal(long.Parse(n1) + 1, long.Parse(n2));
        // Today's highest number typed by hand, no sale date but a payment date: saved, with that date.
        string typed = DateTime.Now.ToString("yyyyMMdd") + "手工";
        // This number begins with today's date but isn't numeric, so it sorts as today's highest
        // by text yet can't be incremented; the save below must still succeed.
        site.Exec($"insert into tborder(order_02) values('{typed}')");
        b.Get("/manager/CRM/order_add.aspx");
        b.Post("bt_save", ("order_03", "单N3"), ("order_17", "2030-05-08"));
        // The typed row is removed right after the post and before the assert, so later orders
        // numbered today don't meet it.
        site.Exec($"delete from tborder where order_02='{typed}'");
        Assert.Equal("2030-05-08", site.Scalar("select order_17 from tborder where order_03='单N3'"));
    }

    /// <summary>Two orders in March 2031 and one in April: product F1 in category 类F, F2 elsewhere.</summary>
    private Browser FinanceData()
    {
        var b = site.SignIn();
        // Seeds only when 单F1 is missing, so the first finance test to run creates the data and
        // the others reuse it.
        if (site.Scalar("select count(*) from tborder where order_03='单F1'") == "0")
        {
            string sort = AddCategory(b, "类F", "01", ",09001,");
            AddProduct(b, "品F1", sort, "7");
            AddProduct(b, "品F2", "01001", "3");
            AddOrder(b, "单F1", "2031-03-05", null, ("品F1", 2, 7), ("品F2", 4, 3));
            AddOrder(b, "单F2", "2031-03-20", null, ("品F1", 1, 7));
            AddOrder(b, "单F3", "2031-04-10", null, ("品F1", 5, 7));
        }
        return b;
    }

    /// <summary>
    /// The range covers only the two March orders; boxSort carries 类F with a full-width space and ├
    /// before it.
    /// </summary>
    private static (string, string)[] Filter(Browser b) => new[] { ("boxStart", "2031-03-01"), ("boxEnd", "2031-03-31"), ("boxSort", "　├类F") };

    [Fact]
    public void FinanceFiltersByDateAndCategoryAndSums()
    {
        var b = FinanceData();
        b.Get("/manager/CRM/order_financing.aspx");
        b.Post(null, Filter(b));
        // 品F1 lines from 单F1 and 单F2 remain. 品F2 sits in 01001, not 类F, so it is dropped. Quantity
        // 2 + 1 = 3, amount 2×7 + 1×7 = 21.
        Assert.Equal(2, Regex.Matches(b.Html, "<td>品F1</td>").Count);
        Assert.DoesNotContain("品F2", b.Html);
        Assert.Contains("l_num\">3</span>", b.Html);
        Assert.Contains("l_price\">21</span>", b.Html);
        b.Post(null, ("boxStart", "2031-03-01"), ("boxEnd", "2031-04-30"), ("boxSort", ""));
        // With the range widened to April and no category, every line counts: 2 + 4 + 1 + 5 = 12.
        Assert.Contains("l_num\">12</span>", b.Html);
    }

    [Fact]
    public void ExportIsAnExcelAttachmentHoldingTheRows()
    {
        var b = FinanceData();
        b.Get("/manager/CRM/order_xls.aspx");
        var f = b.Fields();
        // The fields are filled by hand and posted through the HttpClient, because the answer is a
        // file download, not a page for the Browser to hold.
        foreach (var (id, v) in Filter(b)) f[b.Name(id)] = v;
        f[b.Name("bt_stat")] = "x";
        var r = b.Http.PostAsync(b.Url, new FormUrlEncodedContent(f)).Result;
        Assert.Equal("application/vnd.ms-excel", r.Content.Headers.ContentType.MediaType);
        Assert.Equal("attachment", r.Content.Headers.ContentDisposition.DispositionType);
        // The attachment name is fourteen digits followed by .xls.
        Assert.Matches(@"^\d{14}\.xls$", r.Content.Headers.ContentDisposition.FileName);
        // The body is read as GB2312 text; it holds the same rows and total as the filtered
        // finance page.
        string xls = Encoding.GetEncoding("gb2312").GetString(r.Content.ReadAsByteArrayAsync().Result);
        Assert.Contains("charset=GB2312", xls);
        Assert.Equal(2, Regex.Matches(xls, "<td>品F1</td>").Count);
        Assert.Contains("l_price\">21</span>", xls);
    }

    [Fact]
    public void ChartShowsEachProductsFigures()
    {
        var b = FinanceData();
        b.Get("/manager/CRM/order_img.aspx");
        b.Post("bt_stat", ("radio_style", "销量"), ("radio_pole", "饼状"));
        Assert.Contains("/js/PieChart.js", b.Html);
        // The pie page lists "name:value" pairs; the column page carries the value in the bar's
        // tooltip text.
        string pie = Regex.Match(b.Html, @"品F2:(\d+)").Groups[1].Value;
        b.Post("bt_stat", ("radio_style", "销售额"), ("radio_pole", "柱状"));
        Assert.Contains("/js/ColumnChart.js", b.Html);
        string col = Regex.Match(b.Html, @"称：品F2&#13;&#10;&nbsp;数&nbsp;&nbsp;值：(\d+)").Groups[1].Value;
        // 销量 sums the quantities (4), 销售额 the amounts (12).
        Assert.Equal(new[] { "4", "12" }, new[] { pie, col });
    }

    [Fact]
    public void PrintRendersTheFilteredLines()
    {
        var b = FinanceData();
        b.Get("/manager/print/order_print.aspx");
        // The report table appears only after the filter has been posted.
        Assert.DoesNotContain("class=\"report\"", b.Html);
        b.Post(null, Filter(b));
        var report = Regex.Match(b.Html, "<table[^>]*class=\"report\".*?</table>", RegexOptions.Singleline).Value;
        Assert.Contains("<th>产品名</th>", report);
        Assert.Equal(2, Regex.Matches(report, "<td>品F1</td>").Count);
        Assert.DoesNotContain("品F2", report);
    }
}
