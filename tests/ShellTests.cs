/*
 * Checks the frame shell and the shared page parts after sign-in: the main page fetching a notice
 * file, sign-out through the top bar, the left menu's links, the desktop lists on index.aspx and
 * the pager on list pages. Each test seeds its own rows with an eight-character suffix from U and
 * then looks for them in the HTML, so none relies on another test's data. Get returns the page
 * text as well as keeping it in Html, so a single expression can both fetch and check.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class ShellTests
{
    private readonly SiteFixture site;
    public ShellTests(SiteFixture site) { this.site = site; }

    private static string U() => Guid.NewGuid().ToString("N").Substring(0, 8);

    [Fact]
    public void MainDownloadsMessdataAndShowsItsNoticeFromTheNextVisit()
    {
        string local = Path.Combine(site.WebDir, "servFile", "messdata.xml");
        // Deleting the local copy forces the next main.aspx visit to fetch it again from the
        // vendor folder.
        File.Delete(local);
        var b = site.SignIn();
        b.Get("/main.aspx");
        Assert.True(File.Exists(local));
        Assert.Equal(File.ReadAllText(Path.Combine(site.VendorDir, "downfile", "CRM", "messdata.xml")), File.ReadAllText(local));
        // On the visit that fetches the file no popup appears; the popup with the file's title
        // appears from the next visit on.
        Assert.DoesNotContain("upwinpop(", b.Html);
        string title = Regex.Match(File.ReadAllText(local), "<title>(.*?)</title>").Groups[1].Value;
        Assert.Contains("upwinpop('" + title + "'", b.Get("/main.aspx"));
        Assert.Contains("mTop.aspx", b.Html);
        Assert.Contains("mLeft.aspx", b.Html);
        Assert.Contains("index.aspx", b.Html);
    }

    [Fact]
    public void SignOutThroughTopBarCallbackEndsTheSession()
    {
        string company = "退出" + U();
        // client_13 is set far in the future so the row appears in the index desktop list.
        site.Exec("insert into tbclient(client_101,client_02,client_104,client_13) values('" + company + "','人','正式客户','2099-01-02')");
        var b = site.SignIn();
        Assert.Contains(company, b.Get("/index.aspx"));
        Assert.Contains(">admin<", b.Get("/mTop.aspx"));
        // The top bar's logout callback answers with text ending in "logout".
        Assert.EndsWith("logout", b.Callback("__Page", "logout"));
        b.Get("/index.aspx");
        Assert.DoesNotContain(company, b.Html);
        // After logout the index page points to login.aspx and no longer shows data, and the
        // client list is hidden too.
        Assert.Contains("/login.aspx", b.Html);
        Assert.DoesNotContain(company, b.Get("/manager/CRM/client.aspx"));
    }

    [Fact]
    public void MenuLinksEveryMenuPage()
    {
        string[] pages = {
            "/index.aspx", "/manager/desktop/message.aspx", "/manager/desktop/message_add.aspx", "/manager/CRM/plan.aspx", "/manager/CRM/plan_add.aspx",
            "/manager/CRM/client.aspx", "/manager/CRM/order_userAdd.aspx", "/manager/CRM/client_man.aspx", "/manager/CRM/client_man_add.aspx",
            "/manager/CRM/client_linkLog.aspx", "/manager/CRM/client_visit.aspx", "/manager/CRM/hap.aspx", "/manager/CRM/hap_add.aspx",
            "/manager/CRM/client_img.aspx", "/manager/CRM/merchant.aspx", "/manager/CRM/merchant_add.aspx", "/manager/tree/merchant_sort.aspx",
            "/manager/CRM/order.aspx", "/manager/CRM/order_add.aspx", "/manager/CRM/order_financing.aspx", "/manager/CRM/order_img.aspx",
            "/manager/desktop/file.aspx", "/manager/desktop/file_add.aspx", "/manager/desktop/know.aspx", "/manager/CRM/know_add.aspx",
            "/manager/note/note.aspx", "/manager/note/note_money.aspx", "/manager/note/phrase.aspx", "/manager/note/phrase_add.aspx",
            "/manager/note/adviser.aspx", "/manager/bespeak/bespeak.aspx", "/manager/setting/dictionary.aspx", "/manager/tree/type.aspx",
            "/manager/tree/city.aspx", "/manager/tree/branch.aspx", "/manager/user/userMana.aspx", "/manager/setting/user_add.aspx",
            "/manager/setting/interface.aspx", "/manager/setting/history.aspx", "/manager/user/setting.aspx", "/manager/user/password.aspx",
            "/manager/web/webIndex.aspx", "/manager/web/webOpen.aspx?inteface=3", "/manager/web/webOpen.aspx?inteface=2",
            "/manager/web/autologin.aspx", "/manager/web/shangChance.aspx", "/update/Update.aspx", "/error/delbox.aspx" };
        var b = site.SignIn();
        b.Get("/mLeft.aspx");
        foreach (var p in pages)
        {
            Assert.Contains("href=\"" + p + "\"", b.Html);
            // The query string is stripped so the existence check looks at the page file itself.
            Assert.True(File.Exists(site.WebDir + p.Split('?')[0]), p);
        }
    }

    [Fact]
    public void DesktopListsRowsOfEachList()
    {
        string u = U();
        string uid = site.Scalar("select user_01 from tbuser where user_02='admin'");
        string net = site.Scalar("select user_03 from tbuser where user_02='admin'");
        // message_08 holds comma-wrapped user ids; admin's id is included so the notice is
        // addressed to admin.
        site.Exec("insert into tbmessage(message_02,message_07,message_08) values('通知" + u + "','否','," + uid + ",')");
        site.Exec("insert into tbplan(plan_02,plan_04,branch_01,user_01) values('我的计划" + u + "','admin','01'," + uid + ")");
        // This plan belongs to user 9999 in branch 01001 and is expected among the department
        // plans.
        site.Exec("insert into tbplan(plan_02,plan_04,branch_01,user_01) values('部门计划" + u + "','同事','01001',9999)");
        site.Exec("insert into tbclient(client_101,client_02,client_104,client_13) values('新客户" + u + "','人','正式客户','2099-01-01')");
        site.Exec("insert into tbclient(client_101,client_02,client_104,client_13) values('潜在" + u + "','人','潜在客户','2099-01-01')");
        // The link-log and call rows carry admin's user_03 name and client 1, and are expected as
        // links with keyid=1 and a child id.
        site.Exec("insert into tbclient_linklog(client_linklog_02,client_linklog_03,client_linklog_06,client_linklog_11,client_linklog_12,client_01) values('公司','人','联系" + u + "','" + net + "','是',1)");
        site.Exec("insert into tbclient_call(client_call_02,client_call_03,client_call_05,client_call_06,client_01) values('回访" + u + "','人','" + net + "','未处理',1)");
        var b = site.SignIn();
        b.Get("/index.aspx");
        Assert.Matches("message_show\\.aspx\\?keyid=\\d+\">通知" + u, b.Html);
        Assert.Matches("plan_show\\.aspx\\?keyid=\\d+\">我的计划" + u, b.Html);
        Assert.Matches("plan_show\\.aspx\\?keyid=\\d+\">部门计划" + u, b.Html);
        Assert.Matches("client_show\\.aspx\\?keyid=\\d+\">新客户" + u, b.Html);
        Assert.Matches("client_show\\.aspx\\?keyid=\\d+\">潜在" + u, b.Html);
        Assert.Matches("client_linkLogAdd\\.aspx\\?keyid=1&amp;child=\\d+\">公司: 联系" + u, b.Html);
        Assert.Matches("client_callAdd\\.aspx\\?keyid=1&amp;child=\\d+\">回访" + u, b.Html);
    }

    [Fact]
    public void PagingSplitsRowsWithCountsAndPageLinks()
    {
        string u = "pg" + U();
        for (int i = 0; i < 25; i++)
            site.Exec("insert into tbclient(client_101,client_02,client_104) values('" + u + i + "','人','正式客户')");
        // Counts distinct client keys, since one row may link to client_show.aspx more than once.
        int Rows(string html) => Regex.Matches(html, @"client_show\.aspx\?keyid=(\d+)").Select(m => m.Groups[1].Value).Distinct().Count();
        var b = site.SignIn();
        b.Get("/manager/CRM/client.aspx?go=" + u);
        Assert.Equal(20, Rows(b.Html));
        // 25 matching rows at 20 per page give 2 pages, so page 2 holds the remaining 5.
        Assert.Contains("共有<label style='color:Red;'>25</label>条", b.Html);
        Assert.Contains("总页数<label style='color:Red;'>2</label>", b.Html);
        Assert.Contains("href=\"/manager/CRM/client.aspx?go=" + u + "&amp;page=2\">下一页", b.Html);
        Assert.Contains("<a href='/manager/CRM/client.aspx?go=" + u + "&amp;page=2'", b.Html);
        b.Get("/manager/CRM/client.aspx?go=" + u + "&page=2");
        Assert.Equal(5, Rows(b.Html));
        Assert.Contains("href=\"/manager/CRM/client.aspx?go=" + u + "&amp;page=1\">上一页", b.Html);
        Assert.Contains("<font class=bg>2</font>", b.Html);

        // A search holding an apostrophe and the word "page", with the page parameter between two others.
        string name = "O'Neilpage" + U(), cls = WebUtility.UrlEncode("重要客户");
        for (int i = 0; i < 21; i++)
            site.Exec("insert into tbclient(client_101,client_02,client_104) values('" + name.Replace("'", "''") + i + "','人','重要客户')");
        Assert.Equal(20, Rows(b.Get("/manager/CRM/client.aspx?go=" + name)));
        // The page parameter is placed between class and go in this request.
        b.Get($"/manager/CRM/client.aspx?class={cls}&page=1&go={name}");
        // The expected pager links move page to the end and encode the apostrophe as &#39;.
        string next = $"/manager/CRM/client.aspx?class={cls}&amp;go={name.Replace("'", "&#39;")}&amp;page=";
        Assert.Contains($"<a href='{next}2'", b.Html);
        Assert.Contains($"location.href=\"{next.Replace("&#39;", "\\u0027")}\"+this.value", b.Html);
        // Following the decoded link gives page 2, with the 21 − 20 = 1 remaining row.
        Assert.Equal(1, Rows(b.Get(WebUtility.HtmlDecode(next) + "2")));
    }
}
