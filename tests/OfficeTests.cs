/*
 * Covers notices, documents, knowledge entries and plans. Each is added through its form, found
 * again in its list, show page and search, edited, and then deleted by id. The Add helpers post
 * the form, check the redirect and the success message, and return the new id through Id. Names
 * carry a random Tag so rows from other tests don't match. Some tests seed rows owned by another
 * user or branch to check that lists and deletes keep to the signed-in user's scope.
 */
using System;
using System.Net.Http;
using System.Text;
using Xunit;

/// <summary>Office: notices, documents, knowledge, plans.</summary>
[Collection("site")]
public class OfficeTests
{
    private readonly SiteFixture site;
    public OfficeTests(SiteFixture site) { this.site = site; }

    /// <summary>
    /// Ten hex characters of a new GUID.
    /// </summary>
    private static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 10);

    /// <summary>
    /// Builds table tb{table} and key {table}_01 from one word, ordered newest first so the latest
    /// row with that value comes first.
    /// </summary>
    private string Id(string table, string col, string value) =>
        site.Scalar($"select {table}_01 from tb{table} where {col}='{value}' order by {table}_01 desc");

    private string AddNotice(Browser b, string title, string text)
    {
        string me = site.Scalar("select user_01 from tbuser where user_02='admin'");
        b.Get("/manager/desktop/message_add.aspx");
        // message_06 holds recipient ids wrapped in commas; the admin sends to itself here, so the
        // notice shows in its own inbox.
        b.Post("bt_save", ("message_02", title), ("drop_type", "公告"), ("message_06", "," + me + ","), ("FCKeditor1", text));
        Assert.StartsWith("/manager/desktop/message_ok.aspx", b.Url);
        Assert.Contains("发布通知成功", b.Html);
        return Id("message", "message_02", title);
    }

    [Fact]
    public void NoticeToAdminIsUnreadThenReadAfterShowingThenRemoved()
    {
        var b = site.SignIn();
        string title = "N" + Tag(), id = AddNotice(b, title, "<p>body " + title + "</p>");
        // read=0 lists unread notices and read=1 lists read ones; opening the show page moves a
        // notice from the first list to the second.
        Assert.Contains(title, b.Get("/manager/desktop/message.aspx?read=0"));
        Assert.DoesNotContain(title, b.Get("/manager/desktop/message.aspx?read=1"));
        b.Get("/manager/desktop/message_show.aspx?keyid=" + id);
        Assert.Contains("<p>body " + title + "</p>", b.Html);
        Assert.Contains("公告", b.Html);
        Assert.DoesNotContain(title, b.Get("/manager/desktop/message.aspx?read=0"));
        Assert.Contains(title, b.Get("/manager/desktop/message.aspx?read=1"));
        string title2 = "N" + Tag(), id2 = AddNotice(b, title2, "second");
        // The list of ids is framed by commas on both sides.
        b.Get("/manager/desktop/message.aspx?delid=," + id + "," + id2 + ",");
        Assert.Contains("删除成功", b.Html);
        Assert.DoesNotContain(title, b.Html);
        Assert.DoesNotContain(title2, b.Html);
        // Deleted notices vanish from the recipient's lists, yet they still appear under read=my,
        // the sender's own list.
        Assert.DoesNotContain(title, b.Get("/manager/desktop/message.aspx?read=1"));
        Assert.Contains(title, b.Get("/manager/desktop/message.aspx?read=my"));
    }

    [Fact]
    public void NoticeAttachmentIsSavedAndLinked()
    {
        var b = site.SignIn();
        string title = "A" + Tag(), me = site.Scalar("select user_01 from tbuser where user_02='admin'");
        byte[] data = Encoding.ASCII.GetBytes("attachment " + title);
        b.Get("/manager/desktop/message_add.aspx");
        // Posted as multipart with a file part named notes.txt.
        b.PostFile("bt_save", "notes.txt", data, ("message_02", title), ("message_06", "," + me + ","), ("FCKeditor1", "x"));
        Assert.StartsWith("/manager/desktop/message_ok.aspx", b.Url);
        string path = site.Scalar($"select message_10 from tbmessage where message_02='{title}'");
        // The stored path keeps the extension but uses a numeric file name under /up_file/.
        Assert.Matches("^/up_file/[0-9]+\\.txt$", path);
        Assert.Contains("href='" + path + "'", b.Get("/manager/desktop/message.aspx"));
        Assert.Contains("href='" + path + "'", b.Get("/manager/desktop/message_show.aspx?keyid=" + Id("message", "message_02", title)));
        // The served file must match the uploaded bytes exactly.
        Assert.Equal(data, b.Http.GetByteArrayAsync(path).Result);
    }

    [Fact]
    public void NoticeEditIsReadBackAndSearchFindsIt()
    {
        var b = site.SignIn();
        string title = "E" + Tag(), id = AddNotice(b, title, "old text");
        b.Get("/manager/desktop/message_add.aspx?keyid=" + id);
        Assert.Contains("value=\"" + title + "\"", b.Html);
        b.Post("bt_save", ("message_02", title + "x"), ("drop_type", "制度"), ("FCKeditor1", "new text"));
        Assert.Contains("编辑通知成功", b.Html);
        Assert.Contains(title + "x", b.Get("/manager/desktop/message.aspx?read=my"));
        b.Get("/manager/desktop/message_show.aspx?keyid=" + id);
        Assert.Contains(title + "x", b.Html);
        Assert.Contains("new text", b.Html);
        Assert.Contains("制度", b.Html);
        Assert.Contains(title + "x", b.Get("/manager/desktop/message.aspx?go=" + title));
        Assert.DoesNotContain(title, b.Get("/manager/desktop/message.aspx?go=nothing" + Tag()));
        b.Get("/manager/desktop/message_add.aspx?keyid=" + id);
        // A type containing single quotes is saved and then read back into a script.
        b.Post("bt_save", ("drop_type", "O'Neil's notes"));
        b.Get("/manager/desktop/message_add.aspx?keyid=" + id);
        // The script's single-quoted string may hold only non-quote characters or backslash
        // escapes, so an unescaped quote would break the match.
        Assert.Matches(@"getElementById\('drop_type'\)\.value='([^'\\]|\\.)*'</script>", b.Html);
    }

    private string AddFile(Browser b, string name, string type)
    {
        b.Get("/manager/desktop/file_add.aspx");
        // Every field is posted, including a publish date and a small PDF-like body as the upload.
        b.PostFile("bt_save", "doc.pdf", Encoding.ASCII.GetBytes("%PDF-1 " + name), ("file_02", name), ("drop_class", type),
            ("file_04", "2026-03-05"), ("file_08", "7"), ("FCKeditor1", "<b>text " + name + "</b>"));
        Assert.StartsWith("/manager/desktop/file_ok.aspx", b.Url);
        Assert.Contains("添加文档成功", b.Html);
        return Id("file", "file_02", name);
    }

    [Fact]
    public void DocumentAddAndEditAreReadBack()
    {
        var b = site.SignIn();
        string name = "D" + Tag(), id = AddFile(b, name, "产品资料");
        Assert.Contains(name, b.Get("/manager/desktop/file.aspx"));
        b.Get("/manager/desktop/file_show.aspx?keyid=" + id);
        foreach (var s in new[] { name, "产品资料", "2026-03-05", "管理员", "<b>text " + name + "</b>", "/up_file/" })
            Assert.Contains(s, b.Html);
        b.Get("/manager/desktop/file_add.aspx?keyid=" + id);
        // The edit sends no new file and keeps the upload; an empty date is filled with today's
        // date.
        b.Post("bt_save", ("file_02", name + "x"), ("drop_class", "合同范本"), ("file_04", ""), ("file_08", "9"));
        Assert.Contains("编辑文档成功", b.Html);
        Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), site.Scalar("select file_04 from tbfile where file_01=" + id));
        Assert.Contains(name + "x", b.Get("/manager/desktop/file.aspx"));
        b.Get("/manager/desktop/file_show.aspx?keyid=" + id);
        Assert.Contains(name + "x", b.Html);
        Assert.Contains("合同范本", b.Html);
        Assert.Contains("/up_file/", b.Html);
    }

    [Fact]
    public void DocumentsByTypeSearchAndDelete()
    {
        var b = site.SignIn();
        string name = "S" + Tag(), id = AddFile(b, name, "公司制度");
        Assert.Contains(name, b.Get("/manager/desktop/file.aspx?class=" + Uri.EscapeDataString("公司制度")));
        Assert.DoesNotContain(name, b.Get("/manager/desktop/file.aspx?class=" + Uri.EscapeDataString("合同范本")));
        Assert.Contains(name, b.Get("/manager/desktop/file.aspx?go=" + name));
        Assert.DoesNotContain(name, b.Get("/manager/desktop/file.aspx?go=nothing" + Tag()));
        b.Get("/manager/desktop/file.aspx?delid=" + id + ",");
        Assert.Contains("删除成功", b.Html);
        Assert.DoesNotContain(name, b.Html);
        Assert.Equal("0", site.Scalar("select count(*) from tbfile where file_01=" + id));
    }

    private string AddKnow(Browser b, string name, string type)
    {
        b.Get("/manager/CRM/know_add.aspx");
        // drop_class takes class codes such as 02002 rather than names.
        b.Post("bt_save", ("know_02", name), ("drop_class", type), ("know_06", "3"), ("FCKeditor1", "know " + name));
        Assert.StartsWith("/manager/CRM/know_ok.aspx", b.Url);
        Assert.Contains("添加知识成功", b.Html);
        return Id("know", "know_02", name);
    }

    [Fact]
    public void KnowledgeAddAndEditAreReadBack()
    {
        var b = site.SignIn();
        string name = "K" + Tag(), id = AddKnow(b, name, "02002");
        Assert.Contains(name, b.Get("/manager/desktop/know.aspx"));
        b.Get("/manager/desktop/know_show.aspx?keyid=" + id);
        Assert.Contains("know " + name, b.Html);
        // The show page links to the class 02001 list.
        Assert.Contains("know.aspx?class=02001", b.Html);
        b.Get("/manager/CRM/know_add.aspx?keyid=" + id);
        // The edit form restores the class through a script that sets the drop-down's value.
        Assert.Contains(".value='02002'", b.Html);
        b.Post("bt_save", ("know_02", name + "x"), ("drop_class", "02001"), ("FCKeditor1", "changed"));
        Assert.Contains("编辑知识成功", b.Html);
        // After moving to 02001, the entry appears there and no longer under 02002.
        Assert.Contains(name + "x", b.Get("/manager/desktop/know.aspx?class=02001"));
        Assert.DoesNotContain(name, b.Get("/manager/desktop/know.aspx?class=02002"));
        Assert.Contains("changed", b.Get("/manager/desktop/know_show.aspx?keyid=" + id));
    }

    [Fact]
    public void KnowledgeSearchAndDelete()
    {
        var b = site.SignIn();
        string name = "Q" + Tag(), id = AddKnow(b, name, "02003");
        Assert.Contains(name, b.Get("/manager/desktop/know.aspx?go=" + name));
        Assert.DoesNotContain(name, b.Get("/manager/desktop/know.aspx?go=nothing" + Tag()));
        b.Get("/manager/desktop/know.aspx?delid=" + id + ",");
        Assert.Contains("删除成功", b.Html);
        Assert.DoesNotContain(name, b.Html);
    }

    private string AddPlan(Browser b, string name, string date)
    {
        b.Get("/manager/CRM/plan_add.aspx");
        b.Post("bt_save", ("plan_02", name), ("plan_07", date), ("FCKeditor1", "plan " + name));
        Assert.StartsWith("/manager/CRM/plan_ok.aspx", b.Url);
        Assert.Contains("添加计划成功", b.Html);
        return Id("plan", "plan_02", name);
    }

    [Fact]
    public void PlanAddAndEditAreReadBack()
    {
        var b = site.SignIn();
        string name = "P" + Tag(), id = AddPlan(b, name, "2026-05-01");
        // A plan added by the admin is filed under branch 01.
        Assert.Equal("01", site.Scalar("select branch_01 from tbplan where plan_01=" + id));
        Assert.Contains(name, b.Get("/manager/CRM/plan.aspx"));
        b.Get("/manager/CRM/plan_show.aspx?keyid=" + id);
        Assert.Contains("plan " + name, b.Html);
        // Dates are shown as year/month/day without leading zeros.
        Assert.Contains("2026/5/1", b.Html);
        b.Get("/manager/CRM/plan_add.aspx?keyid=" + id);
        b.Post("bt_save", ("plan_02", name + "x"), ("plan_07", "2026-06-02"), ("FCKeditor1", "changed"));
        Assert.Contains("编辑计划成功", b.Html);
        Assert.Contains(name + "x", b.Get("/manager/CRM/plan.aspx"));
        b.Get("/manager/CRM/plan_show.aspx?keyid=" + id);
        Assert.Contains("changed", b.Html);
        Assert.Contains("2026/6/2", b.Html);
    }

    [Fact]
    public void PlanSearchByDateAndBranchAndDelete()
    {
        var b = site.SignIn();
        string early = "R" + Tag(), late = "R" + Tag();
        AddPlan(b, early, "2025-02-01");
        string id = AddPlan(b, late, "2025-08-01");
        b.Get("/manager/CRM/plan.aspx");
        // Only the plan dated inside the range is listed.
        b.Post("bt_sear", ("dateStart", "2025-07-01"), ("dateEnd", "2025-09-01"));
        Assert.Contains(late, b.Html);
        Assert.DoesNotContain(early, b.Html);
        // Clearing the dates and picking branch 0101 hides the admin's branch-01 plan; picking 01
        // then brings it back.
        b.Post("bt_sear", ("dateStart", ""), ("dateEnd", ""), ("drop_sear", "0101"));
        Assert.DoesNotContain(late, b.Html);
        b.Post("bt_sear", ("drop_sear", "01"));
        Assert.Contains(late, b.Html);
        b.Get("/manager/CRM/plan.aspx?delid=" + id + ",");
        Assert.Contains("删除成功", b.Html);
        Assert.DoesNotContain(late, b.Html);
        Assert.Contains(early, b.Html);
        string others = "F" + Tag();
        // A plan of another user in branch 02, inserted directly.
        site.Exec($"insert into tbplan (plan_02,plan_04,plan_05,plan_07,branch_01,user_01) values ('{others}','other','x','2025-08-01','02',9999)");
        string otherId = Id("plan", "plan_02", others);
        b.Get("/manager/CRM/plan.aspx?delid=" + otherId + ",");
        // A delete aimed at another user's plan must leave its row in place.
        Assert.Equal("1", site.Scalar("select count(*) from tbplan where plan_01=" + otherId));
    }

    [Fact]
    public void PlansOfMyBranchLeaveOutMyOwn()
    {
        var b = site.SignIn();
        string mine = "M" + Tag(), other = "O" + Tag();
        AddPlan(b, mine, "2026-01-10");
        // Another user's plan in branch 0101, inserted directly.
        site.Exec($"insert into tbplan (plan_02,plan_04,plan_05,plan_07,branch_01,user_01) values ('{other}','other','x','2026-01-11','0101',9999)");
        // type=under must show the other user's plan and not the admin's own; the plain list does
        // the reverse.
        b.Get("/manager/CRM/plan.aspx?type=under");
        Assert.Contains("下属计划", b.Html);
        Assert.Contains(other, b.Html);
        Assert.DoesNotContain(mine, b.Html);
        b.Get("/manager/CRM/plan.aspx");
        Assert.Contains(mine, b.Html);
        Assert.DoesNotContain(other, b.Html);
    }
}
