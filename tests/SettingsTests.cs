/*
 * Exercises the settings and staff pages: dictionary entries, the type, city and branch trees, the
 * sign-in history, staff accounts, a user's own details and password change. Before each tree add,
 * NextId predicts the new key from the highest key under the parent, and the row is then looked up
 * by that key, so a test fails if the page hands out another key. AddStaff creates accounts with
 * fixed city and branch, and later tests sign in with them or inspect them. Uid gives short random
 * suffixes so names stay unique across runs on the same database.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Xunit;

/// <summary>Settings and staff: dictionary, trees, history, staff, my details, password.</summary>
[Collection("site")]
public class SettingsTests
{
    private readonly SiteFixture site;
    public SettingsTests(SiteFixture site) { this.site = site; }

    /// <summary>
    /// Six hex characters from a new GUID, used as a suffix to keep names from clashing.
    /// </summary>
    private static string Uid() => Guid.NewGuid().ToString("N").Substring(0, 6);
    private int Count(string sql) => int.Parse(site.Scalar(sql));

    // The id getTreeID gives next under parent: two digits at the top, three (two for departments) a level below.
    private string NextId(string table, string parent)
    {
        // Dropping the "tb" prefix gives the column prefix, e.g. tbtype → type_01 for keys and
        // type_03 for the parent.
        string f = table.Substring(2), max = site.Scalar($"select max({f}_01) from {table} where {f}_03='{parent}'");
        // No child yet (max is null) counts as 0; otherwise the last w characters of the highest
        // key are parsed, e.g. tbtype under "04" with max "04007" gives 7.
        int w = parent == "root" || table == "tbbranch" ? 2 : 3, last = max == null ? 0 : int.Parse(max.Substring(max.Length - w));
        // The number is zero-padded to w digits and put after the parent: 7 + 1 gives "04008"; at
        // the top, max "12" gives "13", with no prefix.
        return (parent == "root" ? "" : parent) + (last + 1).ToString(new string('0', w));
    }

    /// <summary>
    /// Posts a staff account with city 01001 and branch 0101; success lands on user_ok.aspx, and
    /// the same Browser is returned for chaining.
    /// </summary>
    private Browser AddStaff(Browser b, string account, string pass, string duty = "1")
    {
        b.Get("/manager/setting/user_add.aspx");
        b.Post("bt_save", ("user_02", account), ("user_03", "员工" + account), ("user_04", pass), ("radio_Sex", "女"),
            ("radio_duty", duty), ("user_09", "139" + account), ("drop", "01001"), ("dropbranch", "0101"));
        Assert.Contains("user_ok.aspx", b.Url);
        return b;
    }

    [Fact]
    public void DictionaryListsEntriesOfRootAndSavesOrder()
    {
        var b = site.SignIn();
        b.Get("/manager/setting/dictionary.aspx?classid=03");
        Assert.Contains("潜在客户", b.Html);
        Assert.Contains("dictionary.aspx?classid=01", b.Html);
        // The first entry under 03 in display order, read before the post; txtOrder0 is its order
        // box.
        string first = site.Scalar("select type_01 from tbtype where type_03='03' order by type_05,type_01");
        b.Post("bt_order", ("txtOrder0", "88"));
        Assert.Equal("88", site.Scalar($"select type_05 from tbtype where type_01='{first}'"));
    }

    [Fact]
    public void DictionaryAddAddsNextIdUnderRootAndRenames()
    {
        var b = site.SignIn();
        // The key is predicted before the add, because the next add under 04 would take it.
        string name = "字典" + Uid(), id = NextId("tbtype", "04");
        b.Get("/manager/setting/dictionary_add.aspx");
        b.Post("bt_edit", ("drop_class", "04"), ("txt_name", name));
        Assert.Equal(name, site.Scalar($"select type_02 from tbtype where type_01='{id}' and type_03='04'"));
        b.Get("/manager/setting/dictionary_add.aspx?classid=" + id);
        Assert.Contains(name, b.Html);
        b.Post("bt_edit", ("txt_name", name + "改"));
        Assert.Equal(name + "改", site.Scalar($"select type_02 from tbtype where type_01='{id}'"));
        b.Get("/manager/setting/dictionary_add.aspx");
        // A parent id with no row is refused with 分级表没有此项记录!
        b.Post("bt_edit", ("drop_class", "9999"), ("txt_name", "x"));
        Assert.Contains("分级表没有此项记录!", b.Html);
    }

    [Fact]
    public void TypeTreeAddsAtParentAndRootRenamesSearchesDeletes()
    {
        var b = site.SignIn();
        string name = "类" + Uid(), id = NextId("tbtype", "05");
        b.Get("/manager/tree/type.aspx?treeClass=05");
        b.Post("bt_add", ("drop", "05"), ("txt_name", name), ("txt_order", ""));
        Assert.Equal(name, site.Scalar($"select type_02 from tbtype where type_01='{id}'"));
        // Adding a child is expected to leave type_04 of 05 at "0".
        Assert.Equal("0", site.Scalar("select type_04 from tbtype where type_01='05'"));
        string rootId = NextId("tbtype", "root");
        // An empty drop value adds at the top: type_03 becomes "root", and the key is the
        // two-digit one predicted beforehand.
        b.Post("bt_add", ("drop", ""), ("txt_name", name + "根"), ("txt_order", "50"));
        Assert.Equal("root", site.Scalar($"select type_03 from tbtype where type_01='{rootId}'"));
        b.Get($"/manager/tree/type.aspx?type=edit&classid={id}&treeClass=05");
        Assert.Contains(name, b.Html);
        b.Post("bt_edit", ("txt_name", name + "改"), ("txt_order", "7"));
        Assert.Equal(new[] { name + "改", "7" }, site.Query($"select type_02,type_05 from tbtype where type_01='{id}'")[0]);
        // A search by the new name lists the node's key.
        b.Get("/manager/tree/type.aspx?go=" + Uri.EscapeDataString(name + "改"));
        Assert.Contains(id, b.Html);
        b.Get($"/manager/tree/type.aspx?type=del&classid={id}&treeClass=05");
        Assert.Equal(0, Count($"select count(*) from tbtype where type_01='{id}'"));
    }

    [Theory]
    [InlineData("city", "tbcity")]
    [InlineData("branch", "tbbranch")]
    public void CityAndBranchAddRenameDelete(string page, string table)
    {
        var b = site.SignIn();
        string f = table.Substring(2), name = "点" + Uid(), id = NextId(table, "01");
        b.Get($"/manager/tree/{page}.aspx");
        b.Post("bt_add", ("drop", "01"), ("txt_name", name));
        Assert.Equal(name, site.Scalar($"select {f}_02 from {table} where {f}_01='{id}' and {f}_03='01'"));
        b.Get($"/manager/tree/{page}.aspx?type=edit&classid={id}");
        // The branch edit also ticks checkbox cbl$1 with value 2, which is saved into branch_05 as
        // ",2,".
        if (page == "branch") b.Post("bt_edit", ("txt_name", name + "改"), (b.Name("cbl$1"), "2"));
        else b.Post("bt_edit", ("txt_name", name + "改"));
        Assert.Equal(name + "改", site.Scalar($"select {f}_02 from {table} where {f}_01='{id}'"));
        if (page == "branch") Assert.Equal(",2,", site.Scalar($"select branch_05 from tbbranch where branch_01='{id}'"));
        b.Get($"/manager/tree/{page}.aspx?type=del&classid={id}");
        Assert.Equal(0, Count($"select count(*) from {table} where {f}_01='{id}'"));
        // A top-level node is added with an empty parent, found by name with parent "root", linked
        // from the page for editing, then deleted.
        b.Post("bt_add", ("drop", ""), ("txt_name", name + "顶"));
        string top = site.Scalar($"select {f}_01 from {table} where {f}_02='{name}顶' and {f}_03='root'");
        Assert.Contains($"{page}.aspx?type=edit&amp;classid={top}'", b.Html);
        b.Get($"/manager/tree/{page}.aspx?type=del&classid={top}");
    }

    [Fact]
    public void BranchListsItsStaff()
    {
        var b = AddStaff(site.SignIn(), "br" + Uid(), "pw");
        b.Get("/manager/tree/branch.aspx?type=edit&classid=0101");
        Assert.Contains("user_add.aspx?keyid=", b.Html);
        // The newest user in branch 0101 is the one just added, so its name must appear on the
        // branch page.
        Assert.Contains(site.Scalar("select user_03 from tbuser where branch_01='0101' order by user_01 desc"), b.Html);
    }

    [Theory]
    [InlineData("type", "tbtype")]
    [InlineData("city", "tbcity")]
    [InlineData("branch", "tbbranch")]
    public void TreesRefuseMissingParentTooDeepAndDeletingParent(string page, string table)
    {
        var b = site.SignIn();
        string f = table.Substring(2);
        b.Get($"/manager/tree/{page}.aspx");
        int rows = Count($"select count(*) from {table}");
        // Parent 9999 doesn't exist, so the add is refused and the row count stays the same.
        b.Post("bt_add", ("drop", "9999"), ("txt_name", "无上级"));
        Assert.Contains("分级表没有此项记录!", b.Html);
        Assert.Equal(rows, Count($"select count(*) from {table}"));

        string parent = "01";
        // Each pass adds a child under parent and moves parent down to the new key if it was
        // saved. The loop stops at the "too many levels" message, or after six passes.
        for (int i = 0; i < 6 && !b.Html.Contains("出错了,您的分级过多!"); i++)
        {
            rows = Count($"select count(*) from {table}");
            string next = NextId(table, parent);
            b.Get($"/manager/tree/{page}.aspx");
            b.Post("bt_add", ("drop", parent), ("txt_name", "层" + i));
            if (Count($"select count(*) from {table} where {f}_01='{next}'") == 1) parent = next;
        }
        Assert.Contains("出错了,您的分级过多!", b.Html);
        // rows was read just before the refused add, so an equal count means that add wrote
        // nothing.
        Assert.Equal(rows, Count($"select count(*) from {table}"));
        // A length above 5 means at least two levels below "01" were saved: type keys go 2→5→8
        // characters, branch keys 2→4→6.
        Assert.True(parent.Length > 5);

        // "01" now has descendants, so deleting it is refused and the row stays.
        b.Get($"/manager/tree/{page}.aspx?type=del&classid=01");
        Assert.Contains("请先从底级删除!", b.Html);
        Assert.Equal(1, Count($"select count(*) from {table} where {f}_01='01'"));
    }

    [Fact]
    public void HistoryListsSignInsAndDeletes()
    {
        var b = site.SignIn();
        b.Get("/manager/setting/history.aspx");
        Assert.Contains("登录系统", b.Html);
        // The sign-in just done wrote a history row, so the highest id is the newest, and the page
        // shows it as a selectable value.
        string id = site.Scalar("select max(history_01) from tbhistory");
        Assert.Contains($"value='{id}'", b.Html);
        b.Get($"/manager/setting/history.aspx?delid=,{id},");
        Assert.Contains("删除成功", b.Html);
        Assert.Equal(0, Count($"select count(*) from tbhistory where history_01={id}"));
    }

    [Fact]
    public void StaffAddedSignsInIsEditedListedAndPicked()
    {
        string acct = "st" + Uid();
        var b = AddStaff(site.SignIn(), acct, "pw" + acct);
        var row = site.Query($"select user_01,user_04,user_06,user_18,city_01,branch_01 from tbuser where user_02='{acct}'")[0];
        // The stored password differs from the one typed.
        Assert.NotEqual("pw" + acct, row[1]);
        // Sex, duty, city and branch match what AddStaff posted.
        Assert.Equal(new[] { "女", "1", "01001", "0101" }, row.Skip(2).ToArray());
        var u = site.SignIn(acct, "pw" + acct);
        u.Get("/main.aspx");
        // A signed-in main page references mTop.aspx; the password test uses its absence to detect
        // a failed sign-in.
        Assert.Contains("mTop.aspx", u.Html);

        b.Get("/manager/setting/user_add.aspx?keyid=" + row[0]);
        Assert.Contains("员工" + acct, b.Html);
        b.Post("bt_save", ("user_17", "经理"), ("radio_duty", "0"), ("drop", "01002"), ("dropbranch", "01"));
        Assert.Contains("user_ok.aspx?keyid=" + row[0], b.Url);
        Assert.Equal(new[] { "经理", "0", "01002", "01" }, site.Query($"select user_17,user_18,city_01,branch_01 from tbuser where user_01={row[0]}")[0]);

        // The page number is the count of smaller keys / 20 + 1, e.g. 45 earlier users gives page
        // 3; this assumes 20 rows a page, ordered by key.
        b.Get("/manager/user/userMana.aspx?page=" + (Count($"select count(*) from tbuser where user_01<{row[0]}") / 20 + 1));
        Assert.Contains(acct, b.Html);
        // With inDuty=1 only users with a nonzero user_18 are counted and listed, and the account
        // now has duty 0.
        b.Get("/manager/user/userMana.aspx?inDuty=1&page=" + (Count($"select count(*) from tbuser where user_01<{row[0]} and user_18<>0") / 20 + 1));
        Assert.Contains("在职员工", b.Html);
        Assert.DoesNotContain(acct, b.Html);
        b.Get("/manager/user/userList.aspx?go=" + acct);
        Assert.Contains("员工" + acct, b.Html);
        b.Get($"/manager/user/userMana.aspx?delid=,{row[0]},");
        Assert.Equal(0, Count($"select count(*) from tbuser where user_02='{acct}'"));
    }

    [Fact]
    public void MyDetailsAndPhotoAreSaved()
    {
        string acct = "me" + Uid();
        AddStaff(site.SignIn(), acct, "pw");
        var b = site.SignIn(acct, "pw");
        b.Get("/manager/user/setting.aspx");
        Assert.Contains("员工" + acct, b.Html);
        // The upload named p.gif is accepted together with the new name and city.
        b.PostFile("bt_save", "p.gif", Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAICRAEAOw=="),
            ("user_03", "新名" + acct), ("drop", "01002"));
        Assert.Contains("setting_ok.aspx", b.Url);
        var row = site.Query($"select user_03,city_01,user_14 from tbuser where user_02='{acct}'")[0];
        Assert.Equal(new[] { "新名" + acct, "01002" }, row.Take(2).ToArray());
        // The stored photo path is under /up_file/, and the file exists beneath the site's web
        // folder.
        Assert.StartsWith("/up_file/", row[2]);
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(site.WebDir, row[2].TrimStart('/'))));
        b.Get("/manager/user/setting.aspx");
        b.PostFile("bt_save", "p.png", new byte[] { 137, 80, 78, 71 }, ("user_03", "拒图" + acct));
        // The file named p.png is refused with 请上传, and the whole row is unchanged.
        Assert.Contains("请上传 ", b.Html);
        Assert.Equal(row, site.Query($"select user_03,city_01,user_14 from tbuser where user_02='{acct}'")[0]);
        b.Get("/manager/user/setting.aspx");
        // The upper-case name P.JPG is accepted, so the extension check ignores case.
        b.PostFile("bt_save", "P.JPG", new byte[] { 255, 216, 255 }, ("user_03", "大写" + acct));
        Assert.Equal("大写" + acct, site.Scalar($"select user_03 from tbuser where user_02='{acct}'"));
    }

    [Fact]
    public void PasswordChangeRefusesBadInputThenOnlyNewSignsIn()
    {
        string acct = "pw" + Uid();
        AddStaff(site.SignIn(), acct, "old1");
        var b = site.SignIn(acct, "old1");
        // Each tuple is old, new and confirm password with the expected message; the accepted
        // change must come last, because it changes the password the earlier cases rely on.
        foreach (var (o, n, c, mess) in new[] { ("", "new1", "new1", "旧密码不能为空!"), ("old1", "", "", "新密码不能为空!"),
            ("old1", "new1", "new2", "输入的密码不一致!"), ("bad", "new1", "new1", "旧密码有误!"), ("old1", "new1", "new1", "编辑密码成功!") })
        {
            b.Get("/manager/user/password.aspx");
            b.Post("bt_submtit", ("txt_oldpass", o), ("txt_newpass", n), ("txt_passOK", c));
            Assert.Contains(mess, b.Html);
        }
        // After the change the old password no longer signs in; only the new one does.
        var old = site.SignIn(acct, "old1");
        old.Get("/main.aspx");
        Assert.DoesNotContain("mTop.aspx", old.Html);
        var now = site.SignIn(acct, "new1");
        now.Get("/main.aspx");
        Assert.Contains("mTop.aspx", now.Html);
    }
}
