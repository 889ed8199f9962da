/*
 * Provides the shared test harness. SiteFixture copies web/ and the vendor stubs into a fresh
 * temporary directory, deletes the copied database and runs start.sh with environment variables
 * that point at those copies and at a free loopback port. Query, Scalar and Exec read and change
 * the running site's SQLite database through a python3 one-liner, and SignIn returns a Browser
 * that has already logged in. Browser keeps cookies, the last page's HTML and its final URL, and
 * rebuilds every form post from that HTML, so a Get or a post must come before Fields, Name, Post
 * or Callback. Dispose runs start.sh stop and removes the temporary tree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Starts the site through start.sh on a temporary copy of web/ with a fresh database.</summary>
public class SiteFixture : IDisposable
{
    /// <summary>
    /// Computed once per test run by walking up from the test binary's directory to the first one
    /// that holds start.sh.
    /// </summary>
    public static readonly string Root = FindRoot();
    /// <summary>
    /// The GUID in "N" format is 32 hex digits with no hyphens, so every fixture instance gets its
    /// own directory.
    /// </summary>
    public readonly string Temp = Path.Combine(Path.GetTempPath(), "crm-test-" + Guid.NewGuid().ToString("N"));
    public string WebDir => Path.Combine(Temp, "web");
    public string VendorDir => Path.Combine(Temp, "vendor");
    /// <summary>
    /// The port is fixed in the constructor and passed to start.sh, and every Browser address is
    /// built from it.
    /// </summary>
    public readonly int Port;
    public string Address => "http://127.0.0.1:" + Port;

    public SiteFixture()
    {
        // Binding to port 0 makes the OS pick a free loopback port; the listener is stopped at
        // once so start.sh can bind that port later.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        Port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        // For example, 65123 becomes 64123; the shifted port is not checked again.
        if (Port > 65000) Port -= 1000;
        Copy(Path.Combine(Root, "web"), WebDir);
        // File.Delete does nothing when the file is missing, so the copy starts without crm.db
        // whether or not web/ shipped one.
        File.Delete(Path.Combine(WebDir, "App_Data", "crm.db"));
        Copy(Path.Combine(Root, "stubs", "vendor"), VendorDir);
        // An empty argument starts the site, and Dispose passes "stop"; a non-zero exit aborts the
        // whole collection with the script's output.
        var (code, output) = Script("");
        if (code != 0) throw new Exception("start.sh failed: " + output);
    }

    private (int, string) Script(string arg)
    {
        // The argument is appended after a space with no quoting, and both streams are redirected
        // so their text can go into failure messages.
        var psi = new ProcessStartInfo("sh", Path.Combine(Root, "start.sh") + " " + arg) { RedirectStandardOutput = true, RedirectStandardError = true };
        psi.Environment["WEB_DIR"] = WebDir;
        psi.Environment["RUN_DIR"] = Path.Combine(Temp, "run");
        psi.Environment["VENDOR_DIR"] = VendorDir;
        psi.Environment["PORT"] = Port.ToString();
        using var p = Process.Start(psi);
        // Standard output is read to the end before standard error, and the two are joined into
        // one string.
        string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
        p.WaitForExit();
        return (p.ExitCode, output);
    }

    /// <summary>Rows of a query on the site's database, each column as text.</summary>
    public List<string[]> Query(string sql)
    {
        var psi = new ProcessStartInfo("python3") { RedirectStandardOutput = true };
        psi.ArgumentList.Add("-c");
        // Every value is turned into text with str(), or null, before it is printed as JSON. The
        // commit is what makes Exec's updates and deletes persist.
        psi.ArgumentList.Add("import sqlite3,sys,json;c=sqlite3.connect(sys.argv[1]);r=c.execute(sys.argv[2]).fetchall();c.commit();print(json.dumps([[None if v is None else str(v) for v in x] for x in r]))");
        psi.ArgumentList.Add(Path.Combine(WebDir, "App_Data", "crm.db"));
        psi.ArgumentList.Add(sql);
        // UTF-8 decoding keeps the Chinese text that the tests compare intact.
        psi.StandardOutputEncoding = Encoding.UTF8;
        using var p = Process.Start(psi);
        string json = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        // An empty result prints "[]", which gives an empty list.
        return System.Text.Json.JsonSerializer.Deserialize<List<string[]>>(json);
    }

    /// <summary>
    /// Returns the first column of the first row, or null when no row comes back.
    /// </summary>
    public string Scalar(string sql) => Query(sql).FirstOrDefault()?[0];

    /// <summary>
    /// Runs a statement only for its effect and discards any rows.
    /// </summary>
    public void Exec(string sql) => Query(sql);

    /// <summary>A browser signed in as the given account (no code image fetched).</summary>
    public Browser SignIn(string user = "admin", string pass = "admin")
    {
        // Login is posted with an empty txt_code.
        var b = new Browser(Address);
        b.Login(user, pass);
        return b;
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        // Each path is mapped into the target by replacing the source prefix, and directories are
        // made before files so every File.Copy has a parent.
        foreach (var d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(d.Replace(from, to));
        foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            File.Copy(f, f.Replace(from, to), true);
    }

    private static string FindRoot()
    {
        // If no ancestor holds start.sh, GetDirectoryName eventually returns null and Path.Combine
        // throws.
        var d = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(d, "start.sh"))) d = Path.GetDirectoryName(d);
        return d;
    }

    public void Dispose()
    {
        // The site is stopped before its files are deleted; any failure while deleting is ignored.
        Script("stop");
        try { Directory.Delete(Temp, true); } catch { }
    }
}

/// <summary>
/// xUnit builds one SiteFixture for all classes marked [Collection("site")] and runs them one after
/// another, so database changes made by one test are seen by later ones.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

/// <summary>Drives the site over HTTP as a browser does: cookies, view state, event validation.</summary>
public class Browser
{
    public readonly HttpClient Http;
    /// <summary>
    /// Shared with the handler, so session and sign-in cookies last across every request this
    /// Browser makes.
    /// </summary>
    public readonly CookieContainer Cookies = new CookieContainer();
    /// <summary>
    /// Html and Url describe the last response and are the base for the next post.
    /// </summary>
    public string Html = "";
    public string Url = "";

    public Browser(string address)
    {
        // Redirects are followed, so Url and Html always reflect the final page.
        Http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { BaseAddress = new Uri(address) };
    }

    public string Get(string url)
    {
        var r = Http.GetAsync(url).Result;
        // The URL is taken from the request that was finally sent, which is the redirect target
        // when there was one.
        Url = r.RequestMessage.RequestUri.PathAndQuery;
        Html = r.Content.ReadAsStringAsync().Result;
        // Fails the test on the ASP.NET server error page.
        Assert.DoesNotContain("Server Error in", Html);
        return Html;
    }

    /// <summary>The fields of the page's form as a browser would post them (no buttons).</summary>
    public Dictionary<string, string> Fields()
    {
        // Later fields with the same name overwrite earlier ones.
        var f = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
        {
            // An input without a type attribute counts as text.
            string type = Attr(m.Value, "type")?.ToLower() ?? "text", name = Attr(m.Value, "name");
            // Buttons are left out so that only the button chosen by Form or Post is sent.
            if (name == null || type == "submit" || type == "button" || type == "image" || type == "file") continue;
            // Unchecked checkboxes and radios are not posted, just as in a browser.
            if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, @"\bchecked\b", RegexOptions.IgnoreCase)) continue;
            // A checked checkbox with no value attribute posts "on".
            f[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : ""));
        }
        // Leading CR and LF characters in the textarea body are trimmed before it is decoded.
        foreach (Match m in Regex.Matches(Html, @"<textarea\b[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            if (Attr(m.Value, "name") != null) f[Attr(m.Value, "name")] = WebUtility.HtmlDecode(m.Groups[1].Value.TrimStart('\r', '\n'));
        foreach (Match m in Regex.Matches(Html, @"<select\b[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(m.Value, "name");
            if (name == null) continue;
            // A select posts its first option marked selected, or else its first option; an option
            // with no value attribute posts "".
            var options = Regex.Matches(m.Groups[1].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().ToList();
            var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Value, @"\bselected\b", RegexOptions.IgnoreCase)) ?? options.FirstOrDefault();
            if (chosen != null) f[name] = WebUtility.HtmlDecode(Attr(chosen.Value, "value") ?? "");
        }
        return f;
    }

    /// <summary>The full posted name of the control whose ID is id (master pages prefix it).</summary>
    public string Name(string id)
    {
        // Matches the first name attribute that equals id or ends in "$" + id; for example, id
        // "bt" matches name="ctl00$main$bt".
        var m = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + "|" + Regex.Escape(id) + ")\"");
        Assert.True(m.Success, "no field " + id + " on " + Url);
        return m.Groups[1].Value;
    }

    /// <summary>The page's fields with the given values (keys are control IDs or names) and a button.</summary>
    private Dictionary<string, string> Form(string button, (string id, string value)[] values)
    {
        // Starts from the fields as the page rendered them, so view state and event validation are
        // posted back unchanged.
        var f = Fields();
        // A key that is already a field name is used as it is; any other key is resolved with
        // Name, which also finds controls that Fields left out.
        foreach (var (id, value) in values)
            f[f.ContainsKey(id) ? id : Name(id)] = value;
        // Only the chosen button is added, with value "x", so the server can tell which button was
        // pressed.
        if (button != null) f[Name(button)] = "x";
        return f;
    }

    /// <summary>Posts the page's form back with the given values and a button.</summary>
    public string Post(string button, params (string id, string value)[] values) => PostRaw(Form(button, values));

    /// <summary>Posts the form as multipart with a file in the upFile control, as a browser does.</summary>
    public string PostFile(string button, string fileName, byte[] data, params (string id, string value)[] values)
    {
        // Every ordinary field goes as a UTF-8 part with a quoted name, the same values Post would
        // send.
        var m = new MultipartFormDataContent();
        foreach (var kv in Form(button, values)) m.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(kv.Value)), "\"" + kv.Key + "\"");
        // The file part is named after the control that Name finds for "upfile".
        m.Add(new ByteArrayContent(data), "\"" + Name("upfile") + "\"", "\"" + fileName + "\"");
        return Send(m);
    }

    /// <summary>
    /// Posts a hand-built field set, to url when one is given and otherwise to the current form's
    /// action.
    /// </summary>
    public string PostRaw(Dictionary<string, string> f, string url = null) => Send(new FormUrlEncodedContent(f), url);

    private string Send(HttpContent content, string url = null)
    {
        // Only the first form tag on the page is read, and its action is HTML-decoded.
        var action = WebUtility.HtmlDecode(Attr(Regex.Match(Html, @"<form\b[^>]*>", RegexOptions.IgnoreCase).Value, "action") ?? "");
        // A relative action is resolved against the current path under a throwaway host, and only
        // path and query are kept; for example, Url "/manager/web/a.aspx" with action "./b.aspx"
        // gives "/manager/web/b.aspx".
        var target = url ?? (action == "" ? Url : new Uri(new Uri("http://x" + Url), action).PathAndQuery);
        var r = Http.PostAsync(target, content).Result;
        Url = r.RequestMessage.RequestUri.PathAndQuery;
        Html = r.Content.ReadAsStringAsync().Result;
        Assert.DoesNotContain("Server Error in", Html);
        return Html;
    }

    /// <summary>Posts an ASP.NET client callback (WebForm_DoCallback) to the current page.</summary>
    public string Callback(string target, string argument)
    {
        // A callback sends the page's current fields along with the callback id and argument.
        var f = Fields();
        f["__CALLBACKID"] = target;
        f["__CALLBACKPARAM"] = argument;
        // Posts to the current Url and leaves Html and Url untouched, so the page can still be
        // posted afterwards.
        var r = Http.PostAsync(Url, new FormUrlEncodedContent(f)).Result;
        return r.Content.ReadAsStringAsync().Result;
    }

    public void Login(string user, string pass, string code = "")
    {
        // The login page is fetched first so that its view state and field names are available to
        // Post.
        Get("/login.aspx");
        Post("bt", ("txt_user", user), ("txt_pass", pass), ("txt_code", code));
    }

    /// <summary>
    /// Returns the value of the first attribute named name in the tag, whether it is double-quoted,
    /// single-quoted or unquoted, or null when it is absent.
    /// </summary>
    public static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
        // Groups 2, 3 and 4 hold the double-quoted, single-quoted and unquoted forms.
        return m.Success ? m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value : null;
    }
}
