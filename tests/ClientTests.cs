/*
 * Drives the client pages of a running site through a signed-in Browser from the shared
 * SiteFixture, and checks both the HTML and the tbclient rows behind it. Rows are usually seeded
 * with direct SQL through NewClient and Exec. Pages are then fetched, and Ids pulls out their
 * client_show links to compare against ids read back from the database. Names carry a random
 * suffix from U so that tests sharing one database don't match each other's rows.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Tests in the "site" collection share one SiteFixture and run one after another, which the max-id
/// lookup in NewClient and the paging test rely on.
/// </summary>
[Collection("site")]
public class ClientTests
{
    private readonly SiteFixture site;
    public ClientTests(SiteFixture site) { this.site = site; }

    /// <summary>
    /// Eight hex characters of a new GUID, enough to keep names from clashing across runs on the
    /// same database.
    /// </summary>
    private static string U() => Guid.NewGuid().ToString("N").Substring(0, 8);

    private void Exec(string sql) => site.Exec(sql);

    /// <summary>
    /// Looks up a city's id by its display name, because client rows and form posts carry the id,
    /// not the name.
    /// </summary>
    private string City(string name) => site.Scalar("select city_01 from tbcity where city_02='" + name + "'");

    /// <summary>Inserts a client straight into the database and returns its id.</summary>
    private string NewClient(string company, string name = "联系人", string kind = "潜在客户", string city = "朝阳区", string time = null)
    {
        // The client_13 column and its value are added together only when a time is given, so the
        // column list and the value list stay the same length.
        Exec("insert into tbclient(client_101,client_02,client_104,client_105,city_01" + (time == null ? "" : ",client_13") + ") values('"
            + company + "','" + name + "','" + kind + "','制造业','" + City(city) + "'" + (time == null ? "" : ",'" + time + "'") + ")");
        // The highest id is taken as the row just inserted, which holds while tests in the
        // collection run one at a time.
        return site.Scalar("select max(client_01) from tbclient");
    }

    /// <summary>
    /// Distinct keeps the first appearance of each id, so a row linked several times on a page
    /// counts once and the page's row order is kept.
    /// </summary>
    private static string[] Ids(string html) =>
        Regex.Matches(html, @"client_show\.aspx\?keyid=(\d+)").Select(m => m.Groups[1].Value).Distinct().ToArray();

    [Fact]
    public void AddClientThenFindItInListByKindTabAndBySearch()
    {
        var b = site.SignIn();
        string company = "公司" + U();
        b.Get("/manager/CRM/order_userAdd.aspx");
        b.Post("bt_save", ("client_101", company), ("client_102", "gs"), ("client_02", "王五"), ("client_04", "010-888"),
            ("radio_Sex", "女"), ("user_sort", "个人"), ("drop_104", "重要客户"), ("drop_105", "商贸"), ("drop_106", "需求确认"),
            ("drop_107", "展会"), ("drop_city", City("海淀区")));
        // The new row is found by its random company name.
        string id = site.Scalar("select client_01 from tbclient where client_101='" + company + "'");
        Assert.NotNull(id);
        Assert.StartsWith("/manager/CRM/client_ok.aspx", b.Url);
        Assert.Contains("client_show.aspx?keyid=" + id, b.Html);
        // Sex, sort, kind, trade, stage, source and city come from the form, while client_15 and
        // client_103 are both expected to hold the admin's display name even though no field sent
        // them.
        var row = site.Query("select client_02,client_03,client_14,client_15,client_104,client_105,client_106,client_107,city_01,client_103 from tbclient where client_01=" + id)[0];
        Assert.Equal(new[] { "王五", "女", "个人", "管理员", "重要客户", "商贸", "需求确认", "展会", City("海淀区"), "管理员" }, row);

        Assert.Contains(id, Ids(b.Get("/manager/CRM/client.aspx")));
        Assert.Contains(id, Ids(b.Get("/manager/CRM/client.aspx?class=" + WebUtility.UrlEncode("重要客户"))));
        Assert.DoesNotContain(id, Ids(b.Get("/manager/CRM/client.aspx?class=" + WebUtility.UrlEncode("潜在客户"))));
        // A kind containing markup is echoed HTML-encoded in the tab title, even though no client
        // has that kind.
        Assert.Contains("l_tit\">A&lt;B&gt;</span>", b.Get("/manager/CRM/client.aspx?class=" + WebUtility.UrlEncode("A<B>")));
        Assert.Equal(new[] { id }, Ids(b.Get("/manager/CRM/client.aspx?go=" + WebUtility.UrlEncode(company))));
        b.Get("/manager/CRM/client_show.aspx?keyid=" + id);
        Assert.Contains(company, b.Html);
        Assert.Contains("海淀区", b.Html);
    }

    [Fact]
    public void EditClientLoadsAndUpdatesIt()
    {
        var b = site.SignIn();
        string id = NewClient("旧名" + U());
        b.Get("/manager/CRM/order_userAdd.aspx?keyid=" + id);
        Assert.Contains("旧名", b.Html);
        string company = "新名" + U();
        b.Post("bt_save", ("client_101", company), ("client_10", "13900000000"), ("drop_104", "成交客户"));
        Assert.Equal("/manager/CRM/client_ok.aspx?keyid=" + id, b.Url);
        Assert.Equal(new[] { company, "13900000000", "成交客户" }, site.Query("select client_101,client_10,client_104 from tbclient where client_01=" + id)[0]);
    }

    [Fact]
    public void DeleteTwoClientsAtOnce()
    {
        var b = site.SignIn();
        string a = NewClient("删甲" + U()), c = NewClient("删乙" + U()), keep = NewClient("留丙" + U());
        // delid takes a comma-separated id list with a trailing comma; the third client checks
        // that deletion stops at the listed ids.
        b.Get("/manager/CRM/client.aspx?delid=" + a + "," + c + ",");
        Assert.Contains("删除成功", b.Html);
        Assert.Equal("0", site.Scalar("select count(*) from tbclient where client_01 in (" + a + "," + c + ")"));
        Assert.Equal("1", site.Scalar("select count(*) from tbclient where client_01=" + keep));
        Assert.DoesNotContain(a, Ids(b.Html));
    }

    [Fact]
    public void MnemonicCodeComesFromTheNameByCallback()
    {
        var b = site.SignIn();
        b.Get("/manager/CRM/order_userAdd.aspx");
        Assert.Contains("WebForm_DoCallback", b.Html);
        // The page answers a script callback with a code built from the name; EndsWith allows
        // anything in front of the expected letters.
        Assert.EndsWith("bjkj", b.Callback("__Page", "北京科技"));
    }

    [Fact]
    public void EachTabListsOnlyItsClientsRowsAndDeletesOne()
    {
        var b = site.SignIn();
        string u = U(), mine = NewClient("甲" + u), other = NewClient("乙" + u);
        // Each entry is a tab name, its table, a text column that will hold a marker, and the
        // table's key column.
        var tabs = new[] {
            ("home", "tbclient_linkman", "client_linkman_03", "client_linkman_01"),
            ("lx", "tbclient_linklog", "client_linklog_06", "client_linklog_01"),
            ("visit", "tbclient_call", "client_call_03", "client_call_01"),
            ("cc", "tbpact", "pact_04", "pact_01"),
            ("jh", "tbhap", "hap_02", "hap_01"),
            ("yw", "tborder", "order_03", "order_01") };
        b.Get("/manager/CRM/client_show.aspx?keyid=" + mine);
        foreach (var (tab, table, col, key) in tabs)
        {
            Assert.Contains("client_info_" + tab + ".aspx?keyid=" + mine, b.Html);
            // Markers are tab plus run suffix plus client id, so each client's row in each table
            // is unique and the two clients can be told apart in the page.
            foreach (var who in new[] { mine, other })
                Exec($"insert into {table}({col},client_01) values('{tab}{u}{who}',{who})");
        }
        foreach (var (tab, table, col, key) in tabs)
        {
            var page = "/manager/CRM/client_info_" + tab + ".aspx?keyid=" + mine;
            b.Get(page);
            Assert.Contains(tab + u + mine, b.Html);
            Assert.DoesNotContain(tab + u + other, b.Html);
            string row = site.Scalar($"select {key} from {table} where {col}='{tab}{u}{mine}'");
            b.Get(page + "&delid=" + row);
            Assert.DoesNotContain(tab + u + mine, b.Html);
            // Only the targeted row goes; the other client's row in the same table must remain.
            Assert.Equal("0", site.Scalar($"select count(*) from {table} where {key}={row}"));
            Assert.Equal("1", site.Scalar($"select count(*) from {table} where {col}='{tab}{u}{other}'"));
        }

        // One order with two lines feeds the totals tab.
        Exec($"insert into tborder(order_02,client_01) values('SN{u}',{mine})");
        string order = site.Scalar("select max(order_01) from tborder");
        Exec($"insert into tborder_list(order_list_02,order_list_03,order_list_04,order_list_05,order_01) values('P1{u}',2,10.5,21,{order})");
        Exec($"insert into tborder_list(order_list_02,order_list_03,order_list_04,order_list_05,order_01) values('P2{u}',3,7,21,{order})");
        b.Get("/manager/CRM/client_info_zj.aspx?keyid=" + mine);
        Assert.Contains("P1" + u, b.Html);
        // Totals: quantities 2+3 give 5, line amounts 21+21 give 42, and the highest unit price is
        // 10.5; the patterns allow the trailing zeros of decimal formatting.
        Assert.Matches(@"l_num"">5<", b.Html);
        Assert.Matches(@"l_price"">42(\.0+)?<", b.Html);
        Assert.Matches(@"l_maxprice"">10\.50*<", b.Html);
    }

    [Fact]
    public void ChartCountsClientsOfTheDateRangeAndSaysWhenThereIsNone()
    {
        var b = site.SignIn();
        string u = U();
        // The first two share kind K and one district, the next two share kind L and another; only
        // three of the four fall inside the month queried below.
        NewClient("图1" + u, kind: "K" + u, city: "朝阳区", time: "2001-03-05 10:00:00");
        NewClient("图2" + u, kind: "K" + u, city: "朝阳区", time: "2001-03-20 10:00:00");
        // Stamped late on the end day, this client is counted only if the end date covers the
        // whole day.
        NewClient("图3" + u, kind: "L" + u, city: "海淀区", time: "2001-03-31 23:00:00");
        NewClient("图4" + u, kind: "L" + u, city: "海淀区", time: "2001-04-02 10:00:00");
        b.Get("/manager/CRM/client_img.aspx");
        b.Post("bt_stat", ("dateStart", "2001-03-01"), ("dateEnd", "2001-03-31"), ("radio_style", "地区"), ("radio_pole", "饼状"));
        Assert.Contains("/js/PieChart.js", b.Html);
        Assert.Contains("朝阳区:2", b.Html);
        Assert.Contains("海淀区:1", b.Html);
        // Pulls a label's left and top offsets; two labels drawn at the same place would make the
        // stripped strings equal.
        string LabelAt(int n) => Regex.Match(b.Html, "id='txt" + n + "'[^>]*?left:([^;]*);top:([^;]*);").Value;
        Assert.NotEqual(LabelAt(1).Replace("txt1", ""), LabelAt(2).Replace("txt2", ""));
        b.Post("bt_stat", ("dateStart", "2001-03-01"), ("dateEnd", "2001-03-31"), ("radio_style", "种类"), ("radio_pole", "柱状"));
        Assert.Contains("/js/ColumnChart.js", b.Html);
        // The column chart puts each kind's count into a title attribute; K has two clients and L
        // has one.
        Assert.Matches("title='[^']*K" + u + "[^']*2&nbsp;", b.Html);
        Assert.Matches("title='[^']*L" + u + "[^']*1&nbsp;", b.Html);
        // A range with no clients gives the no-data message instead of a chart.
        b.Post("bt_stat", ("dateStart", "2001-05-01"), ("dateEnd", "2001-05-31"));
        Assert.Contains("没有统计数据", b.Html);
        foreach (var f in new[] { "/js/PieChart.js", "/js/ColumnChart.js", "/Scripts/WebChart.css" })
            Assert.Equal(HttpStatusCode.OK, b.Http.GetAsync(f).Result.StatusCode);
    }

    [Fact]
    public void PrintShowsTheClientsFields()
    {
        var b = site.SignIn();
        string company = "印" + U(), id = NewClient(company, name: "赵六", city: "海淀区");
        b.Get("/manager/print/client_print.aspx?keyid=" + id);
        foreach (var s in new[] { company, "赵六", "海淀区", "潜在客户", "制造业" })
            Assert.Contains(s, b.Html);
        // Posting the print page back without a button must render the client again.
        b.Post(null);
        Assert.Contains(company, b.Html);
    }

    [Fact]
    public void PickerListsByTypeAndFiltersBySearch()
    {
        var b = site.SignIn();
        string u = U();
        NewClient("选" + u, name: "选甲" + u);
        NewClient("选" + u, name: "选乙" + u);
        b.Get("/manager/CRM/client_list.aspx?type=khm");
        b.Post("bt_search", ("txtsear", "选甲" + u));
        Assert.Contains("选甲" + u, b.Html);
        Assert.DoesNotContain("选乙" + u, b.Html);
        b.Get("/manager/CRM/client_list.aspx?type=xsr");
        Assert.Contains("管理员", b.Html);
    }

    [Fact]
    public void PageTwoHoldsTheRowsAfterPageOne()
    {
        var b = site.SignIn();
        // Twenty-five new clients guarantee more than one page of 20.
        for (int i = 0; i < 25; i++) NewClient("页" + U());
        var all = site.Query("select client_01 from tbclient order by client_01 desc").Select(r => r[0]).ToArray();
        // Pages run newest-first by id: page one is the 20 highest ids and page two the next 20,
        // which may include rows from other tests.
        Assert.Equal(all.Take(20), Ids(b.Get("/manager/CRM/client.aspx")));
        Assert.Equal(all.Skip(20).Take(20), Ids(b.Get("/manager/CRM/client.aspx?page=2")));
    }
}
