/*
 * Hosts the site under test and a small form-posting browser for the tests. Site builds a template
 * database with sqlite3 from the schema and sample scripts, copies it to the working database,
 * starts start.sh on two free loopback ports and polls until the site answers. One Site is shared
 * by every class in the Site collection. Each SiteTest construction copies the template back over
 * the working file and makes a new Browser, so no rows or cookies pass from one test to the next.
 * Browser.Page keeps the form fields parsed from each response so tests can edit them and post
 * again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Welririx.Core.Data;
using Xunit;

namespace Welririx.CDR.Tests
{
    /// <summary>
    /// The site served by start.sh on free ports of 127.0.0.1, over a database made from the
    /// schema and the sample; each test resets it to a fresh copy.
    /// </summary>
    public class Site : IDisposable
    {
        private readonly Process m_server;
        private readonly string m_template;
        /// <summary>
        /// Five directories above the test output folder; the sqlite3 command and start.sh both run
        /// from here with relative paths.
        /// </summary>
        public readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        public readonly string Url;
        public readonly string Database;

        public Site()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cdr-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            m_template = Path.Combine(folder, "template.db");
            Database = Path.Combine(folder, "cdr.db");
            // Builds the template once; Reset later copies it instead of replaying the SQL.
            Run("bash", "-c \"cat db/schema.sql stubs/sample.sql | sqlite3 '" + m_template + "'\"");
            File.Copy(m_template, Database);
            Environment.SetEnvironmentVariable("CDR_DB", Database);
            int port = FreePort();
            Url = "http://127.0.0.1:" + port;
            ProcessStartInfo start = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = Root, UseShellExecute = false };
            start.EnvironmentVariables["CDR_DB"] = Database;
            start.EnvironmentVariables["CDR_PORT"] = port.ToString();
            start.EnvironmentVariables["CDR_FCGI_PORT"] = FreePort().ToString();
            start.EnvironmentVariables["CDR_NO_BUILD"] = "1";
            m_server = Process.Start(start);
            // Up to 120 tries half a second apart, about a minute in all, until Closed.aspx
            // returns 200. Refused connections while the server starts are swallowed.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    if (new HttpClient().GetAsync(Url + "/Closed.aspx").Result.StatusCode == HttpStatusCode.OK)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                }
                Thread.Sleep(500);
            }
            throw new InvalidOperationException("The site did not start");
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose an unused port; the listener is stopped at once so the
            // server can bind that number.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void Run(string file, string args)
        {
            Process process = Process.Start(new ProcessStartInfo(file, args) { WorkingDirectory = Root, UseShellExecute = false });
            process.WaitForExit();
        }

        /// <summary>
        /// A fresh copy of the sample database.
        /// </summary>
        public void Reset()
        {
            File.Copy(m_template, Database, true);
        }

        /// <summary>
        /// A value read from the database.
        /// </summary>
        public decimal Number(string sql, params object[] args)
        {
            return new DataProvider().Decimal(sql, args);
        }

        public string Text(string sql, params object[] args)
        {
            // Convert.ToString turns a null result into an empty string.
            return System.Convert.ToString(new DataProvider().Scalar(sql, args));
        }

        public void Execute(string sql, params object[] args)
        {
            new DataProvider().Execute(sql, args);
        }

        public void Dispose()
        {
            // Sends SIGTERM through kill and waits up to ten seconds for the server process to
            // end.
            Run("kill", "-TERM " + m_server.Id);
            m_server.WaitForExit(10000);
        }
    }

    /// <summary>
    /// xUnit builds one Site for every test class in this collection and runs those classes one
    /// after another, which the shared database file depends on.
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }

    /// <summary>
    /// Base of the tests: a fresh database and a browser of its own for each test.
    /// </summary>
    [Collection("Site")]
    public abstract class SiteTest
    {
        protected readonly Site Site;
        protected readonly Browser Browser;

        protected SiteTest(Site site)
        {
            Site = site;
            // xUnit makes a new instance for every test, so this reset runs before each test
            // method and each theory row.
            Site.Reset();
            Browser = new Browser(site);
        }

        /// <summary>
        /// Opens an applet from its start URL for a use application.
        /// </summary>
        protected Browser.Page Start(string applet, int key)
        {
            return Browser.Get("/Start.aspx?applet=Welririx.CDR.Use." + applet + "&key=" + key);
        }
    }

    /// <summary>
    /// A small browser: cookies, redirects, and the form of a page filled and posted.
    /// </summary>
    public class Browser
    {
        private readonly HttpClient m_client;
        private readonly Site m_site;

        public Browser(Site site)
        {
            m_site = site;
            // Each Browser has its own cookie container, so a session cookie set by Start carries
            // through the later posts of the same test.
            m_client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        }

        public Page Get(string path)
        {
            HttpResponseMessage response = m_client.GetAsync(m_site.Url + path).Result;
            // The response's request URI is the final address after the redirects that
            // HttpClientHandler follows, and posts from the page go back there.
            return new Page(this, response.RequestMessage.RequestUri, response.Content.ReadAsStringAsync().Result);
        }

        private Page Post(Uri url, List<KeyValuePair<string, string>> fields)
        {
            // FormUrlEncodedContent keeps repeated keys, which is how several ticked checkboxes of
            // one grid are posted.
            HttpResponseMessage response = m_client.PostAsync(url, new FormUrlEncodedContent(fields)).Result;
            return new Page(this, response.RequestMessage.RequestUri, response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// A page and the fields of its form.
        /// </summary>
        public class Page
        {
            private readonly Browser m_browser;
            /// <summary>
            /// Fields in document order: inputs, then textareas, then selects. A name may appear
            /// more than once.
            /// </summary>
            private readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
            public readonly Uri Url;
            public readonly string Html;

            public Page(Browser browser, Uri url, string html)
            {
                m_browser = browser;
                Url = url;
                Html = html;
                foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
                {
                    string type = Attribute(input.Value, "type") ?? "text";
                    // Submit buttons are left out so that only the pressed one is posted. Radios
                    // and checkboxes count as ticked when their tag text contains checked
                    // anywhere.
                    if (type == "submit" || ((type == "radio" || type == "checkbox") && !input.Value.Contains("checked")))
                    {
                        continue;
                    }
                    // A checkbox without a value posts on, as browsers do. Other inputs without a
                    // value post an empty string, and Add drops inputs without a name.
                    Add(Attribute(input.Value, "name"), Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : ""));
                }
                foreach (Match area in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
                {
                    Add(area.Groups[1].Value, WebUtility.HtmlDecode(area.Groups[2].Value.Trim()));
                }
                foreach (Match select in Regex.Matches(html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
                {
                    Match option = Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\" selected");
                    // Takes the option marked selected, or else the first value in the list; when
                    // there is none, the failed match yields an empty string.
                    Add(select.Groups[1].Value, option.Success ? option.Groups[1].Value : Regex.Match(select.Groups[2].Value, "value=\"([^\"]*)\"").Groups[1].Value);
                }
            }

            private static string Attribute(string tag, string name)
            {
                // Needs whitespace before the name and a double-quoted value; single-quoted or
                // bare attributes are not found and give null.
                Match match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
                return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
            }

            private void Add(string name, string value)
            {
                if (name != null)
                {
                    m_fields.Add(new KeyValuePair<string, string>(name, value));
                }
            }

            /// <summary>
            /// The text of the page, without tags.
            /// </summary>
            public string Text
            {
                // Tags become spaces so words on either side of a tag stay apart, then entities
                // are decoded.
                get { return WebUtility.HtmlDecode(Regex.Replace(Html, "<[^>]*>", " ")); }
            }

            /// <summary>
            /// The value of a field, as the form holds it.
            /// </summary>
            public string Field(string name)
            {
                return m_fields.Where(f => f.Key == name).Select(f => f.Value).FirstOrDefault();
            }

            public Page Set(string name, string value)
            {
                // Edits this page's fields in place and returns the same page, so chained Set
                // calls build up one form and the page stays changed for later presses.
                m_fields.RemoveAll(f => f.Key == name);
                Add(name, value);
                return this;
            }

            /// <summary>
            /// Ticks the row of a grid whose cells hold that text (alone in a cell).
            /// </summary>
            public Page Select(string grid, string cellText)
            {
                foreach (Match row in Regex.Matches(Html, "<tr>(.*?)</tr>", RegexOptions.Singleline))
                {
                    // The input must be written with type, name and a numeric value in that order.
                    // The row must also hold a cell whose whole text equals cellText, and the
                    // first such row wins.
                    Match input = Regex.Match(row.Value, "<input type=\"(radio|checkbox)\" name=\"" + grid + "\" value=\"(\\d+)\"");
                    if (input.Success && row.Value.Contains("<td>" + cellText + "</td>"))
                    {
                        if (input.Groups[1].Value == "radio")
                        {
                            // A radio grid holds one value, so an earlier selection is dropped; a
                            // checkbox grid adds another value.
                            m_fields.RemoveAll(f => f.Key == grid);
                        }
                        Add(grid, input.Groups[2].Value);
                        return this;
                    }
                }
                throw new ArgumentException("No row " + cellText + " in " + grid);
            }

            /// <summary>
            /// Unticks every row of a grid.
            /// </summary>
            public Page Unselect(string grid)
            {
                m_fields.RemoveAll(f => f.Key == grid);
                return this;
            }

            /// <summary>
            /// Posts the form with the button (or lookup button) of that name pressed.
            /// </summary>
            public Page Press(string button)
            {
                // The button goes into a copy, so this page's fields are untouched and a later
                // press on the same page does not post two buttons.
                List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>(m_fields);
                fields.Add(new KeyValuePair<string, string>(button, "x"));
                return m_browser.Post(Url, fields);
            }

            /// <summary>
            /// Posts the form as a change of that control does.
            /// </summary>
            public Page Change(string control, string value)
            {
                Set(control, value);
                // __EVENTTARGET names the control for the server's postback handling. Unlike
                // Press, this writes into the page's own fields.
                Set("__EVENTTARGET", control);
                return m_browser.Post(Url, m_fields);
            }
        }
    }
}
