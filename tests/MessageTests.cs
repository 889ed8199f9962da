/*
 * Exercises text messaging against a file-backed vendor in the fixture's VendorDir. The
 * constructor rewrites sms.json with an account, balance and per-message fee, and sent messages
 * are read back from sms.log by Log. Settings stores the interface accounts site-wide, so a later
 * Settings call changes how an earlier Browser sends. Send posts the compose form, and Balance
 * reads the figure on the balance page.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Text messages: interface settings, sending through either channel, balance, phrases, pickers.</summary>
[Collection("site")]
public class MessageTests
{
    private readonly SiteFixture site;

    public MessageTests(SiteFixture site)
    {
        this.site = site;
        // xUnit builds a new instance for each test, so every test starts from a balance of 100
        // and a fee of 0.1 per message.
        File.WriteAllText(Path.Combine(site.VendorDir, "sms.json"), "{\"user\":\"demo\",\"password\":\"demo123\",\"balance\":100,\"fee\":0.1}");
    }

    /// <summary>Saves the interface page: SMS channel and account (001 and 004), portal, web site.</summary>
    private Browser Settings(string channel = "一号通道", string smsPass = "demo123", string user001 = "demo")
    {
        var b = site.SignIn();
        b.Get("/manager/setting/interface.aspx");
        b.Post("bt_link", ("red_Inc", channel), ("txt_user001", user001), ("txt_pass001", smsPass), ("txt_user004", "demo"),
            ("txt_pass004", smsPass), ("txt_IncCode004", "E01"), ("txt_user002", "portal"), ("txt_pass002", "pp"),
            ("txt_user003", "webuser"), ("txt_pass003", "wp"), ("txt_url003", "http://www.site.example/admin"));
        return b;
    }

    private static string Send(Browser b, string mobile, string text)
    {
        b.Get("/manager/note/note.aspx");
        return b.Post("bt_save", ("txt_mobile", mobile), ("txtCon", text));
    }

    private string[] Log(string text)
    {
        var log = Path.Combine(site.VendorDir, "sms.log");
        // Only lines holding the given text count, and a missing log file means nothing was sent.
        return File.Exists(log) ? File.ReadAllLines(log).Where(l => l.Contains(text)).ToArray() : new string[0];
    }

    private static decimal Balance(Browser b)
    {
        b.Get("/manager/note/note_money.aspx");
        // Parsed with the invariant culture so that a decimal point reads the same on any machine.
        return decimal.Parse(Regex.Match(b.Html, "id=\"money\">([^<]*)<").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    [Fact]
    public void SettingsAreSavedAndShownAgain()
    {
        var b = Settings("二号通道", "s3cret9");
        Assert.Contains("保存成功", b.Html);
        b.Get("/manager/setting/interface.aspx");
        Assert.Contains("value=\"demo\"", b.Html);
        Assert.Contains("txt_pass001').value='s3cret9'", b.Html);
        Assert.Contains("value=\"E01\"", b.Html);
        Assert.Contains("value=\"http://www.site.example/admin\"", b.Html);
        // The second channel is shown by a script that checks its radio button.
        Assert.Contains("getElementById('rad2').checked=true", b.Html);
        Assert.Equal("二号通道", site.Scalar("select interface_05 from tbinterface where interface_01='004'"));
        // The stored channel-one password must differ from the value that was typed.
        Assert.NotEqual("s3cret9", site.Scalar("select interface_03 from tbinterface where interface_01='001'"));
    }

    /// <summary>
    /// Each channel must reach its own gateway name in the log, and two numbers must give two log
    /// lines.
    /// </summary>
    [Theory]
    [InlineData("一号通道", "gsend")]
    [InlineData("二号通道", "msgsend")]
    public void MessageToTwoNumbersIsRecordedAndCounted(string channel, string gateway)
    {
        var b = Settings(channel);
        string text = "通知" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Send(b, "13800001111,18900002222", text);
        Assert.Contains("note_ok.aspx", b.Url);
        Assert.Contains("共发送2条,成功发送2条", b.Html);
        var lines = Log(text);
        Assert.Equal(2, lines.Length);
        Assert.All(lines, l => Assert.Contains("\"gateway\": \"" + gateway + "\"", l));
        Assert.Contains(lines, l => l.Contains("13800001111"));
        Assert.Contains(lines, l => l.Contains("18900002222"));
    }

    [Fact]
    public void RefusalsShowThePageMessage()
    {
        var b = Settings();
        Assert.Contains("没有手机号!", Send(b, "", "x"));
        // One bad number in the list refuses the whole send.
        Assert.Contains("存在非法手机号!", Send(b, "13800001111,12345", "x"));
        Assert.Contains("短信内容不能为空!", Send(b, "13800001111", ""));
        // A blank password is saved site-wide, and b's next send then sees it.
        Settings(smsPass: "");
        Assert.Contains("短信的用户或密码为空!", Send(b, "13800001111", "x"));
        Settings(smsPass: "wrong");
        string text = "拒绝" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Assert.Contains("发送失败!", Send(b, "13800001111", text));
        // A refused send must leave no log line carrying its unique text.
        Assert.Empty(Log(text));
    }

    [Theory]
    [InlineData("一号通道", "demo")]
    [InlineData("二号通道", "old")]
    public void BalanceFallsAfterSending(string channel, string channelOneUser)
    {
        var b = Settings(channel, user001: channelOneUser);
        decimal before = Balance(b);
        Assert.True(before > 0);
        Send(b, "13800001111,15900002222", "余额");
        // Two numbers at 0.1 each: the balance drops by 0.2.
        Assert.Equal(before - 0.2m, Balance(b));
    }

    [Fact]
    public void PhraseAddedEditedPickedAndDeleted()
    {
        var b = site.SignIn();
        string word = "短语" + Guid.NewGuid().ToString("N").Substring(0, 8);
        b.Get("/manager/note/phrase_add.aspx");
        b.Post("bt_save", ("phrase_02", word + "一"));
        Assert.Contains("phrase_ok.aspx", b.Url);
        Assert.Contains("添加短语", b.Html);
        string id = site.Scalar("select phrase_01 from tbphrase where phrase_02='" + word + "一'");
        Assert.Contains("phrase_add.aspx?keyid=" + id, b.Html);
        b.Get("/manager/note/phrase_add.aspx?keyid=" + id);
        Assert.Contains(word + "一", b.Html);
        b.Post("bt_save", ("phrase_02", word + "二"));
        Assert.Contains("编辑短语", b.Html);
        b.Get("/manager/note/phrase.aspx");
        Assert.Contains(word + "二", b.Html);
        b.Get("/manager/note/list.aspx?type=dxdy");
        b.Post("bt_sear", ("txtsear", word));
        Assert.Contains(word + "二", b.Html);
        b.Post("bt_sear", ("txtsear", word + "无"));
        // The search box echoes the term, so the echo is cut out before checking that no phrase
        // matched.
        Assert.DoesNotContain(word, b.Html.Replace(word + "无", ""));
        b.Get("/manager/note/phrase.aspx?delid=" + id + ",");
        Assert.Contains("删除成功", b.Html);
        Assert.DoesNotContain(word, b.Html);
        Assert.Equal("0", site.Scalar("select count(*) from tbphrase where phrase_01=" + id));
    }

    [Fact]
    public void MobilePickerFiltersByPrefixAndCallbackReturnsNumbers()
    {
        site.Exec("insert into tbclient(client_02,client_10) values('号码甲','13612340001'),('号码乙','18712340002'),('号码丙','15012340003')");
        var b = site.SignIn();
        b.Get("/manager/note/listmobile.aspx");
        // Prefixes are split on a slash; the third number matches neither of them.
        b.Post("bt_sear", ("txt_phone", "1361234/1871234"));
        Assert.Contains("13612340001", b.Html);
        Assert.Contains("18712340002", b.Html);
        Assert.DoesNotContain("15012340003", b.Html);
        // The callback returns the numbers, each followed by a comma.
        string all = b.Callback("__Page", "client,user");
        Assert.Contains("13612340001,", all);
        Assert.Contains("18712340002,", all);
        Assert.DoesNotContain("15012340003", all);
    }
}
