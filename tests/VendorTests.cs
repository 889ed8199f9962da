/*
 * Exercises the vendor-facing pages against the shared running site: product activation, online
 * update from zip files placed in the stub vendor directory, the forms that carry the portal and
 * web-site accounts, and the chart page. Every test signs in as admin through the fixture and
 * checks results in the rendered HTML, in files under the copied web directory or in the database.
 * Because the fixture is shared, the edition file, the installed files and tbinterface rows
 * changed here stay changed for later tests in the collection.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Vendor: activation, online update, portal and web-site forms, chart page.</summary>
[Collection("site")]
public class VendorTests
{
    /// <summary>
    /// The one fixture shared by the whole "site" collection.
    /// </summary>
    private readonly SiteFixture site;
    public VendorTests(SiteFixture site) { this.site = site; }

    /// <summary>
    /// Points at the copied site's edition file, which the update pages read and rewrite.
    /// </summary>
    private string EditionFile => Path.Combine(site.WebDir, "update", "edition.dalverex");

    /// <summary>
    /// Returns the text of the first Column1 element, or "" when there is none.
    /// </summary>
    private string Edition() => Regex.Match(File.ReadAllText(EditionFile), @"<Column1>([^<]*)</Column1>").Groups[1].Value;

    /// <summary>The value of the hidden field name in the form the page writes.</summary>
    private static string Field(string html, string name) =>
        Regex.Match(html, "name=\"" + name + "\"\\s+value=\"([^\"]*)\"").Groups[1].Value;

    /// <summary>
    /// The edition file is read as raw bytes before and after, so any rewrite at all makes the test
    /// fail.
    /// </summary>
    [Fact]
    public void ActivationIsRefusedAndEditionFileUnchanged()
    {
        var before = File.ReadAllBytes(EditionFile);
        var b = site.SignIn();
        // The page is fetched again before each post so that the post uses a fresh form and view
        // state.
        b.Get("/error/delbox.aspx");
        b.Post("bt_validate", ("txt_user", "someone"), ("txt_validate", "ABCD-1234"));
        Assert.Contains("激活失败!", b.Html);
        b.Get("/error/delbox.aspx");
        // With an empty user the page is expected to produce no alert.
        b.Post("bt_validate", ("txt_user", ""), ("txt_validate", "ABCD-1234"));
        Assert.DoesNotContain("alert(", b.Html);
        Assert.Equal(before, File.ReadAllBytes(EditionFile));
    }

    [Fact]
    public void TwoNewerZipsInstalledOneAfterTheOtherRaiseEdition()
    {
        var b = site.SignIn();
        // Each round builds a zip one step above the edition installed at that moment, so the
        // second round depends on the first having raised the edition.
        for (int i = 0; i < 2; i++)
        {
            // For example, an edition of "1.250" gives "1.251"; the invariant culture keeps the
            // decimal point a dot.
            string next = (decimal.Parse(Edition(), CultureInfo.InvariantCulture) + 0.001m).ToString("0.000", CultureInfo.InvariantCulture);
            // The zip goes into the copied vendor stubs, which start.sh was given as VENDOR_DIR.
            string zip = Path.Combine(site.VendorDir, "downfile", "CRM", next + ".zip");
            // Disposing the writer and then the archive finishes the zip before the page reads it.
            using (var z = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var w = new StreamWriter(z.CreateEntry("update_probe.txt").Open()))
                w.Write("edition " + next);
            b.Get("/update/Update.aspx");
            Assert.Contains("BeginTrans('下载完成')", b.Html);
            Assert.Contains("<script>completeUp();</script>", b.Html);
            // The probe entry is expected to be unpacked into the root of the copied web
            // directory.
            Assert.Equal("edition " + next, File.ReadAllText(Path.Combine(site.WebDir, "update_probe.txt")));
            Assert.Equal(next, Edition());
        }
        // After both rounds no zip is newer than the edition, so the page reports that it is up to
        // date.
        b.Get("/update/Update.aspx");
        Assert.Contains("已经是最新版本", b.Html);
    }

    [Fact]
    public void WithNoNewerZipUpdateSaysUpToDate()
    {
        var b = site.SignIn();
        // The zips that the other update test leaves behind are never newer than the edition it
        // installed, so this holds whichever test runs first.
        b.Get("/update/Update.aspx");
        Assert.Contains("BeginTrans('已经是最新版本...')", b.Html);
        Assert.DoesNotContain("completeUp();</script>", b.Html);
    }

    [Fact]
    public void WebFormsCarryAccountAndKey()
    {
        var b = site.SignIn();
        // Both account pairs are saved through the settings page first, so the test does not
        // depend on rows left by other tests.
        b.Get("/manager/setting/interface.aspx");
        b.Post("bt_link", ("txt_user002", "portal"), ("txt_pass002", "pp"), ("txt_user003", "webuser"), ("txt_pass003", "wp"),
            ("txt_url003", "http://www.site.example/admin"));
        // A login key must be exactly 16 upper-case hex digits.
        var key = new Regex("^[0-9A-F]{16}$");

        // Both pages must render the portal account in the same field names.
        foreach (var url in new[] { "/manager/web/autologin.aspx", "/manager/web/shangChance.aspx" })
        {
            b.Get(url);
            Assert.Equal("portal", Field(b.Html, "crm_username"));
            Assert.Equal("pp", Field(b.Html, "crm_passwd"));
            Assert.Matches(key, Field(b.Html, "loginkey"));
        }
        // Interface 2 posts the portal account to the portal's login address.
        b.Get("/manager/web/webOpen.aspx?inteface=2");
        Assert.Contains("action=\"http://www.portal.example/my/login_chk.asp\"", b.Html);
        Assert.Equal("portal", Field(b.Html, "user_name"));
        Assert.Equal("pp", Field(b.Html, "password"));
        Assert.Matches(key, Field(b.Html, "loginkey"));

        // Interface 3 posts to the site URL with "/autologin/" appended, carrying the web-site
        // account.
        b.Get("/manager/web/webOpen.aspx?inteface=3");
        Assert.Contains("action=\"http://www.site.example/admin/autologin/\"", b.Html);
        Assert.Equal("webuser", Field(b.Html, "crm_username"));
        Assert.Equal("wp", Field(b.Html, "crm_passwd"));
        string siteKey = Field(b.Html, "loginkey");
        Assert.Matches(key, siteKey);

        // The management index posts the web-site key and URL to the portal's management page.
        b.Get("/manager/web/webIndex.aspx");
        Assert.Contains("action=\"http://soft.portal.example/CRMweb/webManage.aspx\"", b.Html);
        Assert.NotEqual("", Field(b.Html, "crm_username"));
        // The password is compared with whatever is stored in row 003 rather than with the "wp"
        // that was typed.
        Assert.Equal(site.Scalar("select interface_03 from tbinterface where interface_01='003'"), Field(b.Html, "crm_passwd"));
        Assert.Equal(siteKey, Field(b.Html, "loginkey"));
        Assert.Equal("http://www.site.example/admin", Field(b.Html, "loginUrl"));
        // The same site given with https gives the same key.
        site.Exec("update tbinterface set interface_04='https://www.site.example/admin' where interface_01='003'");
        foreach (var url in new[] { "/manager/web/webIndex.aspx", "/manager/web/webOpen.aspx?inteface=3" })
            Assert.Equal(siteKey, Field(b.Get(url), "loginkey"));
    }

    [Fact]
    public void WithoutSettingsThePagesPointToTheSettings()
    {
        // Deletes every interface row; the shared database keeps this for later tests in the
        // collection.
        site.Exec("delete from tbinterface");
        var b = site.SignIn();
        b.Get("/manager/web/webIndex.aspx");
        Assert.Contains("messboxshow('/manager/setting/interface.aspx','您还没有设置接口，请先设置企业网站接口。',false);", b.Html);
        Assert.DoesNotContain("name=\"loginkey\"", b.Html);
        b.Get("/manager/web/webOpen.aspx?inteface=2");
        Assert.Contains("alert('请先设置管理接口');", b.Html);
        b.Get("/manager/web/webOpen.aspx?inteface=3");
        Assert.Contains("alert('请先设置管理接口');", b.Html);
        b.Get("/manager/web/shangChance.aspx");
        // Field also returns "" when no such field exists, so this passes whether the key is blank
        // or absent.
        Assert.Equal("", Field(b.Html, "loginkey"));
    }

    [Fact]
    public void ChartPageShowsFigures()
    {
        var b = site.SignIn();
        // The table row for 客户丙 must show 500 before any chart is drawn.
        b.Get("/graph.aspx");
        Assert.Matches("客户丙\\s*</td><td>\\s*500", b.Html);
        // Button1 is expected to draw a pie chart with the total and the share of each customer.
        b.Post("Button1");
        Assert.Contains("/js/PieChart.js", b.Html);
        Assert.Contains("总数:855.5", b.Html);
        Assert.Contains("客户甲:80.5", b.Html);
        Assert.Contains("客户辛:11", b.Html);
        // Button2 is expected to swap the pie chart for a column chart.
        b.Post("Button2");
        Assert.Contains("/js/ColumnChart.js", b.Html);
        Assert.Contains("客户丙", b.Html);
        Assert.DoesNotContain("PieChart.js", b.Html);
    }
}
