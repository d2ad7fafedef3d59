/*
 * Runs the site as its own process on a temporary copy of src, and gives tests three probes. Sql
 * runs statements through the sqlite3 command line on the copy's database, Get fetches an order
 * page, and Post replays that page's form with one button pressed. The constructor copies, seeds,
 * starts and waits before any test runs. xUnit shares one instance across the site collection, and
 * Dispose stops the server and deletes the copy.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

// Serves a copy of the built src/ (its database made from the shipped schema and seed.sql) with start.sh on free ports.
public class Site : IDisposable
{
    /// <summary>
    /// The default cookie for the seeded admin. Its RandNumber must equal the stored value or the
    /// page refuses it.
    /// </summary>
    public const string Admin = "ManageState=LoginName=YWRtaW4=&Password=pw&RandNumber=r1";
    /// <summary>
    /// A fresh temporary directory per fixture, so each run builds its own database.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "evretix-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Cookies are added by hand on each request, and redirects are not followed, so the Location
    /// header reaches Send.
    /// </summary>
    readonly HttpClient http = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = false });
    readonly Process server;

    public Site()
    {
        string repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "start.sh"))) repo = Path.GetDirectoryName(repo);
        string src = Path.Combine(repo, "src");
        foreach (string file in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(root, Path.GetRelativePath(src, file));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            // Database files are skipped so the copy's database is built only from the schema and
            // the seed.
            if (!to.EndsWith(".db")) File.Copy(file, to);
        }
        string config = Path.Combine(root, "web.config");
        // Switches a quoted web.config value from 商城 to 酒店 before the server starts.
        File.WriteAllText(config, File.ReadAllText(config).Replace("\"商城\"", "\"酒店\""));
        // sqlite3 creates the database file on first use. The schema must load before the seed
        // rows.
        Sql(".read " + Path.Combine(src, "App_Data", "schema.sql"));
        Sql(".read " + Path.Combine(repo, "tests", "seed.sql"));
        // start.sh gets the site root and two free ports; the first one is used for HTTP.
        server = Process.Start(Path.Combine(repo, "start.sh"), new[] { root, FreePort(), FreePort() });
        http.BaseAddress = new Uri("http://127.0.0.1:" + server.StartInfo.ArgumentList[1] + "/manage/Shop/");
        // Polls for up to 120 seconds. Get returns an empty string while the server cannot be
        // reached, so the loop keeps waiting until order 1 renders.
        for (int i = 0; i < 120 && !Get(1).Result.Contains("DD001"); i++) Thread.Sleep(1000);
    }

    static string FreePort()
    {
        // Binding port 0 lets the OS pick a free port, which is released again for the server to
        // use.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port.ToString();
    }

    public string Sql(string sql)
    {
        var p = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(root, "App_Data", "EvreTix.db"), sql }) { RedirectStandardOutput = true });
        // Output is read to the end before WaitForExit. Columns come back joined by | and rows by
        // newlines.
        string output = p.StandardOutput.ReadToEnd().Trim();
        p.WaitForExit();
        return output;
    }

    // The page's Content-Type, Location header (for a redirect) and body, a line each.
    public async Task<string> Get(int id, string cookie = Admin)
    {
        try
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "Orderlistinfo.aspx?id=" + id);
            request.Headers.Add("Cookie", cookie);
            return await Send(request);
        }
        catch (HttpRequestException)
        {
            // An empty string instead of an exception lets the startup poll keep retrying.
            return "";
        }
    }

    // Opens the order, then posts the form back as the browser does when button (an image button's "ID.x") is pressed.
    public async Task<string> Post(int id, string button, Dictionary<string, string> fields = null, string cookie = Admin)
    {
        // The caller's fields go in first. The hidden __ fields from a fresh GET, such as the view
        // state, then overwrite any same-named keys.
        var form = new Dictionary<string, string>(fields ?? new Dictionary<string, string>());
        foreach (Match m in Regex.Matches(await Get(id, cookie), "type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = m.Groups[2].Value;
        form[button] = "1";
        // An image button posts its click as name.x and name.y. button[..^1] drops the x, so
        // btnNext2.x also adds btnNext2.y.
        if (button.EndsWith(".x")) form[button[..^1] + "y"] = "1";
        var request = new HttpRequestMessage(HttpMethod.Post, "Orderlistinfo.aspx?id=" + id) { Content = new FormUrlEncodedContent(form) };
        request.Headers.Add("Cookie", cookie);
        return await Send(request);
    }

    async Task<string> Send(HttpRequestMessage request)
    {
        var response = await http.SendAsync(request);
        // Missing headers print as empty, so a page without a redirect has an empty second line.
        return response.Content.Headers.ContentType + "\n" + response.Headers.Location + "\n" + await response.Content.ReadAsStringAsync();
    }

    public void Dispose()
    {
        // true also kills the processes that start.sh launched.
        server.Kill(true);
        Directory.Delete(root, true);
    }
}

/// <summary>
/// Lets every test class marked with the site collection share one Site.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site>
{
}
