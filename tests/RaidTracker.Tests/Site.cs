/*
 * Drives the running site over HTTP for the page tests. A Site keeps a cookie container plus the
 * last response's Body, Url and Status. Post, GridRow and UpdateRow all read Body, so each must
 * follow a Get or Post of the page they act on. Get and Post both end in Send, which also follows
 * redirects. SignedIn chains a Get and a Post of the login form to return a Site that holds the
 * sign-in cookie.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaidTrackerTests
{
    /// <summary>A browser for the running site (start.sh): keeps cookies, posts Web Forms back.</summary>
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080/";
        /// <summary>
        /// Shared by every request from this instance, so a sign-in cookie set once is sent on all
        /// later calls, including followed redirects.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();
        public string Body;
        public Uri Url;
        public int Status;

        public string Get(string path)
        {
            return Send(new Uri(new Uri(Root), path), null, null);
        }

        /// <summary>Posts the current page's form with its hidden fields and the given ones.</summary>
        public string Post(params string[] nameValues)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Collects the page's hidden inputs, such as the view state, and decodes entities so
            // the posted values match what a browser would send.
            foreach (Match m in Regex.Matches(Body, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            for (int i = 0; i < nameValues.Length; i += 2)
                fields[nameValues[i].StartsWith("ctl") ? nameValues[i].Replace('_', '$') : nameValues[i]] = nameValues[i + 1];
            string data = string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)));
            // Posts back to the URL of the last response, which is the page the form came from.
            return Send(Url, data, "application/x-www-form-urlencoded");
        }

        /// <summary>The index of the grid row whose first cell after its command links is text.</summary>
        public int GridRow(string text)
        {
            // Returns -1 when no cell matches.
            return Regex.Matches(Body, "</a></td><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList().IndexOf(text);
        }

        /// <summary>Posts the grid row in edit mode: its edit boxes, named by column title, then its Update link.</summary>
        public string UpdateRow(params string[] titleValues)
        {
            // Two extra slots hold the event-target pair that names the Update link as the
            // postback source. For UpdateRow("Name", "X") the array becomes [box name, "X",
            // "__EVENTTARGET", link target].
            string[] fields = new string[titleValues.Length + 2];
            for (int i = 0; i < titleValues.Length; i += 2)
            {
                fields[i] = Regex.Match(Body, "name=\"([^\"]*)\" title=\"" + titleValues[i] + "\"").Groups[1].Value;
                fields[i + 1] = titleValues[i + 1];
            }
            fields[titleValues.Length] = "__EVENTTARGET";
            // Matches the link's postback call, whose quotes appear HTML-encoded as &#39;.
            fields[titleValues.Length + 1] = Regex.Match(Body, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Update").Groups[1].Value;
            return Post(fields);
        }

        public string Send(Uri url, string data, string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Bypasses the default proxy that LibraryTests replaces.
            request.Proxy = null;
            request.CookieContainer = cookies;
            // Redirects are followed by hand below, so Status, Url and Body end up describing the
            // final page.
            request.AllowAutoRedirect = false;
            if (data != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            {
                Status = (int)response.StatusCode;
                Url = url;
                using (StreamReader r = new StreamReader(response.GetResponseStream())) Body = r.ReadToEnd();
                // A 302 is followed with a GET to Location, resolved against the current URL.
                // Posted data is not resent.
                if (Status == 302) return Send(new Uri(url, response.Headers["Location"]), null, null);
            }
            return Body;
        }

        public static Site SignedIn(string user = "admin", string password = "raid#Admin1")
        {
            Site site = new Site();
            site.Get("Admin/Login.aspx");
            // Including the login button's name and value makes the postback count as a click of
            // that button.
            site.Post("ctl00_cphMain_LoginFrm_UserName", user, "ctl00_cphMain_LoginFrm_Password", password, "ctl00_cphMain_LoginFrm_LoginButton", "Log In");
            return site;
        }
    }
}
