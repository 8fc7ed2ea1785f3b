/*
 * Test helpers shared by every test class: Visitor plays one visitor over HTTP against the site at
 * SITE_URL, and Browser drives a headless chromium for pages that need script. Visitor keeps the
 * last page's HTML because Post builds the next form from it, so each Post must follow a Get of
 * that page. Both address ASP.NET controls by their ID, adding the master-page prefix
 * ctl00$MainContent$ for form names and ctl00_MainContent_ for element IDs. Tests run one at a
 * time because they share the site, its database, the mail inbox and the mail server process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ComputerStore.Tests
{
    // One visitor of the running site over HTTP, with its own cookies; form fields are named by their control ID.
    // Cookies are kept by hand: the cart cookies hold commas, which CookieContainer takes for separators.
    public class Visitor
    {
        /// <summary>
        /// Ends with '/' so that relative paths resolve below it.
        /// </summary>
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/";
        readonly Dictionary<string, string> cookies = new Dictionary<string, string>();
        /// <summary>
        /// Send follows redirects itself so that a redirect's Set-Cookie is still recorded; with
        /// UseCookies off, the Cookie header is left to Send as well.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = false }) { BaseAddress = new Uri(BaseUrl) };
        /// <summary>
        /// Body of the last page received, whose hidden fields Post scrapes.
        /// </summary>
        public string Html { get; private set; }

        public string Get(string path) => Send(HttpMethod.Get, path, null);

        // Posts the page last read back to path, with its hidden fields, the given fields and the control that posts.
        public string Post(string path, string postingControl, bool isButton, params (string id, string value)[] fields)
        {
            var form = new Dictionary<string, string>();
            // Hidden fields such as the view state are found by a pattern that expects the
            // attributes in the order type, name, id, value; their values are then HTML-decoded.
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            foreach (var (id, value) in fields)
                form[id == "rating" ? id : "ctl00$MainContent$" + id] = value;
            // A button posts by sending its name with any value, while a link button posts through
            // __EVENTTARGET instead.
            if (isButton) form["ctl00$MainContent$" + postingControl] = "x";
            else form["__EVENTTARGET"] = "ctl00$MainContent$" + postingControl;
            return Send(HttpMethod.Post, path, new FormUrlEncodedContent(form));
        }

        string Send(HttpMethod method, string path, HttpContent content)
        {
            var request = new HttpRequestMessage(method, path) { Content = content };
            request.Headers.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/156.0.0.0 Safari/537.36");
            // Cookies are sent exactly as stored, commas included.
            if (cookies.Count > 0) request.Headers.Add("Cookie", string.Join("; ", cookies.Select(c => c.Key + "=" + c.Value)));
            var response = client.SendAsync(request).Result;
            foreach (string header in response.Headers.TryGetValues("Set-Cookie", out var values) ? values : new string[0])
            {
                // Takes the name, the value up to the first ';' and, when present, the expires
                // attribute. For example, 'productOrders=a,b,1; path=/' stores 'a,b,1'.
                var m = Regex.Match(header, "^([^=]+)=([^;]*)(?:.*expires=([^;]+))?", RegexOptions.IgnoreCase);
                // An expiry in the past deletes the cookie, which is how the site clears one, as
                // on sign out.
                if (DateTime.TryParse(m.Groups[3].Value, out var expires) && expires < DateTime.Now) cookies.Remove(m.Groups[1].Value);
                else cookies[m.Groups[1].Value] = m.Groups[2].Value;
            }
            // A 302 is followed with a GET of its Location, with the leading '/' trimmed so it
            // resolves against BaseUrl; any other status must be 200.
            if (response.StatusCode == HttpStatusCode.Found) return Send(HttpMethod.Get, response.Headers.Location.ToString().TrimStart('/'), null);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // Only the final page after redirects is kept in Html.
            return Html = response.Content.ReadAsStringAsync().Result;
        }

        public string Cookie(string name) => cookies.TryGetValue(name, out var value) ? value : null;

        public void SetCookie(string name, string value) => cookies[name] = value;

        public string LogIn(string username, string password) =>
            Post("Login.aspx", "btnSubmitForm", true, ("usernameInput", username), ("passwordInput", password));

        /// <summary>
        /// Signs in a fresh visitor and asserts that the header then offers Sign out; the defaults
        /// name the existing customer the tests share.
        /// </summary>
        public static Visitor SignedIn(string username = "jdoe", string password = "secret1")
        {
            var visitor = new Visitor();
            visitor.Get("Login.aspx");
            Assert.Contains("Sign out", visitor.LogIn(username, password));
            return visitor;
        }

        // Registers a new customer whose answers are a1, a2, a3; the visitor is then signed in as that customer.
        public static Visitor Registered(string username, string password = "pass1", string email = null, string firstName = "Ann")
        {
            var visitor = new Visitor();
            visitor.Get("Register.aspx");
            // No result is checked here, so a refused registration can be inspected through Html.
            visitor.Post("Register.aspx", "submit_button", true,
                ("first_name", firstName), ("last_name", "Lee"), ("address", "1 Test Road"), ("phone", "555-0199"),
                ("email", email ?? username + "@example.com"), ("username", username), ("password", password), ("confirm_password", password),
                ("security1", "q1"), ("answer1", "a1"), ("security2", "q2"), ("answer2", "a2"), ("security3", "q3"), ("answer3", "a3"));
            return visitor;
        }

        /// <summary>
        /// The prefix plus the first 8 hex digits of a new GUID.
        /// </summary>
        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        // A column of a customer's row, read straight from the shop's database.
        public static string Stored(string username, string column)
        {
            var query = new ProcessStartInfo("mysql") { RedirectStandardOutput = true };
            // With -N and -B, mysql prints bare tab-separated values with no header row, against
            // database fcs; column and username go into the SQL as given.
            foreach (string arg in new[] { "-N", "-B", "fcs", "-e", "SELECT " + column + " FROM customers WHERE username = '" + username + "'" })
                query.ArgumentList.Add(arg);
            using var mysql = Process.Start(query);
            // The trimmed output is the column's value, or empty when no row matches.
            string value = mysql.StandardOutput.ReadToEnd().Trim();
            mysql.WaitForExit();
            return value;
        }
    }

    // Headless Debian chromium for the jobs that run through the page script.
    public sealed class Browser : IDisposable
    {
        public readonly ChromeDriver Driver;
        /// <summary>
        /// Each browser gets a fresh profile directory, so no cookies or cart carry over; Dispose
        /// deletes it.
        /// </summary>
        readonly string profile = Directory.CreateTempSubdirectory("chromium").FullName;

        public Browser()
        {
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            // Runs headless without sandbox or GPU, with background traffic and updates turned
            // off.
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run",
                "--disable-background-networking", "--disable-component-update", "--disable-sync", "--user-data-dir=" + profile);
            var service = ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver");
            service.HideCommandPromptWindow = true;
            // Driver commands may take up to 60 seconds before timing out.
            Driver = new ChromeDriver(service, options, TimeSpan.FromSeconds(60));
        }

        public void Open(string path) => Driver.Navigate().GoToUrl(Visitor.BaseUrl + path);
        /// <summary>
        /// IDs are the rendered ASP.NET client IDs, with the content-page prefix added.
        /// </summary>
        public IWebElement Control(string id) => Driver.FindElement(By.Id("ctl00_MainContent_" + id));
        public string Text => Driver.FindElement(By.TagName("body")).Text;

        // Whether the control shows within a few seconds: a javascript: link runs its script after the click returns.
        public bool Shows(string id)
        {
            // Polls for up to 5 seconds and returns false if the control never shows.
            try { return new WebDriverWait(Driver, TimeSpan.FromSeconds(5)).Until(d => Control(id).Displayed); }
            catch (WebDriverTimeoutException) { return false; }
        }

        // Clicks a control that leaves the page, and waits until the next page has replaced it; returns the alert accepted on the way.
        public string ClickAndWait(IWebElement element, bool alertFirst = false)
        {
            element.Click();
            // An alert blocks the page, so it is accepted before waiting for navigation.
            string alert = alertFirst ? AcceptAlert() : null;
            // The old page counts as gone once the clicked element is disabled, stale or
            // unreachable; the wait lasts up to 20 seconds.
            new WebDriverWait(Driver, TimeSpan.FromSeconds(20)).Until(d =>
            {
                try { return !element.Enabled; } catch (WebDriverException) { return true; } // stale, or torn down mid-navigation
            });
            return alert;
        }

        public string AcceptAlert()
        {
            // Returning null keeps the wait polling until an alert appears, for up to 10 seconds.
            var alert = new WebDriverWait(Driver, TimeSpan.FromSeconds(10)).Until(d =>
            {
                try { return d.SwitchTo().Alert(); } catch (NoAlertPresentException) { return null; }
            });
            string text = alert.Text;
            alert.Accept();
            return text;
        }

        public void LogIn(string username = "jdoe", string password = "secret1")
        {
            Open("Login.aspx");
            Control("usernameInput").SendKeys(username);
            Control("passwordInput").SendKeys(password);
            ClickAndWait(Control("btnSubmitForm"));
        }

        public void Dispose()
        {
            Driver.Quit();
            // A profile still held open is left behind rather than failing the test.
            try { Directory.Delete(profile, true); } catch (IOException) { }
        }
    }
}
