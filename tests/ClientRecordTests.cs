/*
 * Drives the CRM pages under /manager/CRM/ end to end through a signed-in Browser from the shared
 * site fixture. It checks each kind of record through its add, show, edit, list, search and delete
 * pages. Each test makes its own rows with random eight-character suffixes, so tests sharing one
 * database do not see each other's data. Generated ids are read with site.Scalar before they are
 * put into URLs. Lists are read across every page with All, since a new row need not be on the
 * first one.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Client records: contacts, contact log, return calls, contracts, chances.</summary>
[Collection("site")]
public class ClientRecordTests
{
    private readonly SiteFixture site;
    public ClientRecordTests(SiteFixture site) { this.site = site; }

    private const string P = "/manager/CRM/";
    /// <summary>
    /// The first eight hex digits of a new GUID, so names made in one run do not collide with rows
    /// from other tests.
    /// </summary>
    private static string U() => Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>Runs SQL on the site's database and commits it.</summary>
    private void Exec(string sql) => site.Exec(sql);

    /// <summary>A client of the test's own: id, contact name (client_02), company (client_101).</summary>
    private (string id, string name, string company) Client()
    {
        // Both values are unique, so the lookup by client_02 finds exactly this row.
        string n = "客户" + U(), c = "公司" + U();
        Exec($"insert into tbclient(client_02,client_101) values('{n}','{c}')");
        return (site.Scalar($"select client_01 from tbclient where client_02='{n}'"), n, c);
    }

    /// <summary>Every page of a paged list, one after the other.</summary>
    private static string All(Browser b, string url)
    {
        var sb = new StringBuilder();
        // Reads at most 20 pages. It stops when the page just fetched has no link to page=p+1
        // followed by a quote, that is, when that page is the last.
        for (int p = 1; p <= 20; p++)
        {
            sb.Append(b.Get(url + (url.Contains("?") ? "&" : "?") + "page=" + p));
            if (!Regex.IsMatch(b.Html, "page=" + (p + 1) + "[\"']")) break;
        }
        return sb.ToString();
    }

    [Fact]
    public void ContactAddedByClientNameEditedSearchedDeleted()
    {
        var b = site.SignIn();
        var cl = Client();
        string name = "联系人" + U();
        b.Get(P + "client_man_add.aspx");
        // The contact is tied to its client by the client's name in client_02, not by an id.
        b.Post("bt_save", ("client_02", cl.name), ("client_linkman_03", name), ("client_linkman_08", "经理"), ("radio_Sex", "女"));
        Assert.Contains("client_man_ok.aspx", b.Url);
        string id = site.Scalar($"select client_linkman_01 from tbclient_linkman where client_linkman_03='{name}'");
        // The ok page must link to the show page of the row just saved, whose id is read from the
        // database.
        Assert.Contains("client_man_show.aspx?keyid=" + id, b.Html);
        b.Get(P + "client_man_show.aspx?keyid=" + id);
        Assert.Contains(name, b.Html);
        Assert.Contains(cl.name, b.Html);
        Assert.Contains("经理", b.Html);

        b.Get(P + "client_man_add.aspx?keyid=" + id);
        Assert.Contains($"value=\"{name}\"", b.Html);
        // Only client_linkman_08 is posted again, and the checks after saving expect the new value
        // under the same id.
        b.Post("bt_save", ("client_linkman_08", "总监"));
        Assert.Contains("client_man_ok.aspx?keyid=" + id, b.Url);
        Assert.Contains("总监", b.Get(P + "client_man_show.aspx?keyid=" + id));

        Assert.Contains(name, b.Get(P + "client_man.aspx?go=" + Uri.EscapeDataString(name)));
        // A search for a name that matches nothing must leave the contact out, which proves the
        // search really filters.
        Assert.DoesNotContain(name, b.Get(P + "client_man.aspx?go=" + Uri.EscapeDataString("无此人" + U())));
        b.Get(P + "client_man.aspx?delid=" + id);
        // After deletion the name must appear on no page of the full list.
        Assert.DoesNotContain(name, All(b, P + "client_man.aspx"));
    }

    [Fact]
    public void ClientContactPrefilledFromClientAndEdited()
    {
        var b = site.SignIn();
        var cl = Client();
        b.Get(P + "client_manAdd.aspx?keyid=" + cl.id);
        // Opening the form from a client fills in the client's company and name.
        Assert.Contains($"value=\"{cl.company}\"", b.Html);
        Assert.Contains($"value=\"{cl.name}\"", b.Html);
        b.Post("bt_save", ("client_linkman_10", "13912345678"));
        Assert.Contains("client_child_ok.aspx", b.Url);
        Assert.Contains("客户联系人信息添加成功", b.Html);
        // The title query value must appear in the page title with its trailing 成功 left off and
        // the &lt; in it kept as given.
        Assert.Matches(@"<title>\s*甲&lt;乙\s*</title>", b.Get(P + "client_child_ok.aspx?title=" + Uri.EscapeDataString("甲&lt;乙成功")));
        // The client belongs to this test alone, so its highest contact id is the one just added.
        string id = site.Scalar($"select max(client_linkman_01) from tbclient_linkman where client_01={cl.id}");
        b.Get(P + "client_man_show.aspx?keyid=" + id);
        Assert.Contains(cl.company, b.Html);
        Assert.Contains("13912345678", b.Html);

        b.Get(P + $"client_manAdd.aspx?keyid={cl.id}&child={id}");
        b.Post("bt_save", ("client_linkman_08", "采购主管"));
        Assert.Contains("阅读/编辑客户联系人记录", b.Html);
        Assert.Contains("采购主管", b.Get(P + "client_man_show.aspx?keyid=" + id));
    }

    [Fact]
    public void ContactLogAddedWaitingOnDesktopEditedDeleted()
    {
        var b = site.SignIn();
        var cl = Client();
        string subj = "联系" + U();
        b.Get(P + "client_linkLogAdd.aspx?keyid=" + cl.id);
        Assert.Contains("<option value=\"上门拜访\">", b.Html);
        // check_wait set to on is how a ticked box is posted. Such a waiting log must appear on
        // /index.aspx as well as in the list.
        b.Post("bt_save", ("client_linklog_06", subj), ("drop_08", "上门拜访"), ("radio_way", "客户来电"), ("check_wait", "on"));
        Assert.Contains("client_child_ok.aspx", b.Url);
        string list = All(b, P + "client_linkLog.aspx");
        Assert.Contains(subj, list);
        Assert.Contains("上门拜访", list);
        Assert.Contains(subj, b.Get("/index.aspx"));

        string id = site.Scalar($"select client_linklog_01 from tbclient_linklog where client_linklog_06='{subj}'");
        // Editing by child id alone still shows the client's company, found through the log
        // record.
        b.Get(P + "client_linkLogAdd.aspx?child=" + id);
        Assert.Contains($"value=\"{cl.company}\"", b.Html);
        b.Post("bt_save", ("client_linklog_06", subj + "改"), ("drop_08", "短信"));
        Assert.Contains(subj + "改", All(b, P + "client_linkLog.aspx"));

        // delid is given with a trailing comma, as a list of ids.
        b.Get(P + "client_linkLog.aspx?delid=" + id + ",");
        Assert.DoesNotContain(subj, All(b, P + "client_linkLog.aspx"));
    }

    [Fact]
    public void ReturnCallAddedEditedDeleted()
    {
        var b = site.SignIn();
        var cl = Client();
        string subj = "回访" + U();
        b.Get(P + "client_callAdd.aspx?keyid=" + cl.id);
        b.Post("bt_save", ("client_call_02", cl.name), ("client_call_03", subj), ("drop_04", "电话"), ("drop_06", "未处理"));
        Assert.Contains("客户回访信息添加成功", b.Html);
        string id = site.Scalar($"select client_call_01 from tbclient_call where client_call_03='{subj}'");
        Assert.Contains(subj, All(b, P + "client_visit.aspx"));

        b.Get(P + "client_callAdd.aspx?child=" + id);
        Assert.Contains($"value=\"{subj}\"", b.Html);
        b.Post("bt_save", ("client_call_03", subj + "改"), ("drop_04", "短信"), ("drop_06", "已处理"));
        string list = All(b, P + "client_visit.aspx");
        Assert.Contains(subj + "改", list);
        Assert.Contains("已处理", list);

        b.Get(P + "client_visit.aspx?delid=" + id);
        Assert.DoesNotContain(subj, All(b, P + "client_visit.aspx"));
    }

    [Fact]
    public void ContractFileStoredLinkedAndWrongTypeRefused()
    {
        var b = site.SignIn();
        var cl = Client();
        string no = "HT" + U();
        // The bytes carry the contract number, so each run uploads different content.
        byte[] data = Encoding.ASCII.GetBytes("%PDF-1.4 contract " + no);
        b.Get(P + "client_pactAdd.aspx?keyid=" + cl.id);
        b.PostFile("bt_save", "contract.pdf", data, ("pact_02", no), ("pact_04", "年度合同"), ("pact_11", "12345.5"), ("drop_03", "服务合同"));
        Assert.Contains("客户合同信息添加成功", b.Html);
        string id = site.Scalar($"select pact_01 from tbpact where pact_02='{no}'");
        string file = site.Scalar($"select pact_12 from tbpact where pact_01={id}");
        // The stored path is site-relative under /up_file/, the file must exist under the web
        // folder, and the site must serve back the same bytes.
        Assert.StartsWith("/up_file/", file);
        Assert.True(File.Exists(Path.Combine(site.WebDir, file.TrimStart('/'))));
        Assert.Equal(data, b.Http.GetByteArrayAsync(file).Result);

        // The client's contract page must list the number together with the user_03 of admin, the
        // account the test signs in with.
        string me = site.Scalar("select user_03 from tbuser where user_02='admin'");
        b.Get(P + "client_info_cc.aspx?keyid=" + cl.id);
        Assert.Contains(no, b.Html);
        Assert.Contains(me, b.Html);

        b.Get(P + $"client_pactAdd.aspx?keyid={cl.id}&child={id}");
        // The edit page must link the stored file.
        Assert.Contains($"href='{file}'", b.Html);
        b.Post("bt_save", ("pact_04", "年度合同改"), ("drop_03", "服务合同"));
        Assert.Contains("阅读/编辑客户合同记录", b.Html);
        // Saving without a new file must keep pact_12 unchanged; || joins the two columns into one
        // value to compare.
        Assert.Equal("年度合同改|" + file, site.Scalar($"select pact_04||'|'||pact_12 from tbpact where pact_01={id}"));

        string bad = "HT" + U();
        b.Get(P + "client_pactAdd.aspx?keyid=" + cl.id);
        // A file with an .exe name must be refused with the allowed-formats message, and no row
        // may be saved.
        b.PostFile("bt_save", "tool.exe", new byte[] { 77, 90 }, ("pact_02", bad));
        Assert.Contains("请上传 /doc/xls/ppt/gif/jpeg/jpg/bmp/png/mp3/pdf/rtf/swf/txt/wav/wma/wmv/xml/rar/zip 格式文件", b.Html);
        Assert.Equal("0", site.Scalar($"select count(*) from tbpact where pact_02='{bad}'"));
    }

    [Fact]
    public void ChanceAddedShownEditedSearchedDeleted()
    {
        var b = site.SignIn();
        string subj = "机会" + U();
        b.Get(P + "hap_add.aspx");
        b.Post("bt_save", ("hap_02", subj), ("hap_11", "5000"), ("drop_13", "需求分析"), ("drop_15", "网络"), ("drop_16", "跟踪"));
        Assert.Contains("hap_ok.aspx", b.Url);
        string id = site.Scalar($"select hap_01 from tbhap where hap_02='{subj}'");
        Assert.Contains("hap_show.aspx?keyid=" + id, b.Html);
        b.Get(P + "hap_show.aspx?keyid=" + id);
        // Each posted value must show on the detail page.
        foreach (var s in new[] { subj, "需求分析", "网络", "跟踪", "5000" }) Assert.Contains(s, b.Html);

        b.Get(P + "hap_add.aspx?keyid=" + id);
        b.Post("bt_save", ("hap_02", subj + "改"), ("drop_13", "商务谈判"), ("drop_15", "网络"), ("drop_16", "成功"));
        // Editing by keyid must return to the ok page of the same id instead of making a new row.
        Assert.Contains("hap_ok.aspx?keyid=" + id, b.Url);
        Assert.Contains("商务谈判", b.Get(P + "hap_show.aspx?keyid=" + id));

        Assert.Contains(subj + "改", b.Get(P + "hap.aspx?go=" + Uri.EscapeDataString(subj)));
        // delid here has commas on both sides of the id.
        b.Get(P + "hap.aspx?delid=," + id + ",");
        Assert.Contains("删除成功", b.Html);
        Assert.DoesNotContain(subj, All(b, P + "hap.aspx"));
    }

    [Fact]
    public void ChanceOfClientPreselectsClientAndGoesToClientOkPage()
    {
        var b = site.SignIn();
        var cl = Client();
        string subj = "机会" + U();
        b.Get(P + "hap_add.aspx?clientid=" + cl.id);
        // clientid preselects the client, whose name fills the form.
        Assert.Contains($"value=\"{cl.name}\"", b.Html);
        // The page's script marks txtopener when opened from a client; a browser posts it so.
        b.Post("bt_save", ("hap_02", subj), ("txtopener", "True"));
        // With txtopener set, the save ends on the client ok page instead of hap_ok.aspx.
        Assert.Contains("client_child_ok.aspx", b.Url);
        Assert.Contains(subj, b.Get(P + "client_info_jh.aspx?keyid=" + cl.id));
    }

    [Fact]
    public void MyListsHoldOnlyMine()
    {
        var b = site.SignIn();
        var cl = Client();
        string me = site.Scalar("select user_03 from tbuser where user_02='admin'");
        string mine = "我的" + U(), other = "别人的" + U();
        // These rows go straight into the database, one under the signed-in user's user_03 and one
        // under another name, and each list must show only the first.
        Exec($"insert into tbclient_linklog(client_linklog_06,client_linklog_11,client_01) values('{mine}','{me}',{cl.id}),('{other}','别人',{cl.id})");
        Exec($"insert into tbclient_call(client_call_03,client_call_05,client_call_06,client_01) values('{mine}','{me}','未处理',{cl.id}),('{other}','别人','未处理',{cl.id})");
        foreach (var page in new[] { "client_linkLog.aspx", "client_visit.aspx" })
        {
            string list = All(b, P + page);
            Assert.Contains(mine, list);
            Assert.DoesNotContain(other, list);
        }
    }
}
