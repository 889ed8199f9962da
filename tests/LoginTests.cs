/*
 * Checks sign-in: a good sign-in reaches the main frame and adds exactly one history row, while a
 * bad password, an empty name or a wrong image code each get their own refusal message and no
 * access to the main page.
 */
using Xunit;

[Collection("site")]
public class LoginTests
{
    private readonly SiteFixture site;
    public LoginTests(SiteFixture site) { this.site = site; }

    [Fact]
    public void AdminSignsInReachesMainAndLeavesHistoryRow()
    {
        // Counted before and after, since earlier tests leave history rows of their own.
        var before = int.Parse(site.Scalar("select count(*) from tbhistory where history_02='登录系统' and history_03='admin'"));
        var b = site.SignIn();
        Assert.Contains("myOpen('main.aspx')", b.Html);
        b.Get("/main.aspx");
        Assert.Contains("mTop.aspx", b.Html);
        Assert.Equal(before + 1, int.Parse(site.Scalar("select count(*) from tbhistory where history_02='登录系统' and history_03='admin'")));
    }

    [Fact]
    public void WrongPasswordAndEmptyNameAreRefused()
    {
        var b = new Browser(site.Address);
        b.Login("admin", "wrong");
        Assert.Contains("用户名或密码有误!", b.Html);
        b.Login("", "admin");
        Assert.Contains("用户名和密码不能为空!", b.Html);
        b.Get("/main.aspx");
        Assert.DoesNotContain("mTop.aspx", b.Html);
    }

    [Fact]
    public void WrongCodeAfterImageIsRefused()
    {
        var b = new Browser(site.Address);
        b.Get("/login.aspx");
        var img = Browser.Attr(System.Text.RegularExpressions.Regex.Match(b.Html, "<img[^>]*ValidateImage[^>]*>").Value, "src");
        // The image link must serve an image before a wrong code is typed against it.
        Assert.True(b.Http.GetAsync(img).Result.Content.Headers.ContentType.MediaType.StartsWith("image/"));
        b.Post("bt", ("txt_user", "admin"), ("txt_pass", "admin"), ("txt_code", "zzzzz"));
        Assert.Contains("验证码有误!", b.Html);
    }
}
