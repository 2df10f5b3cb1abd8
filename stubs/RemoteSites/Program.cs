// Stand-in for the remote web sites that the project calls, which can't be reached from here:
// the texy.info XML-RPC service (texy1.toHtml with a plain subset of Texy markup, texy1.version)
// and the WoW Armory (character-sheet.xml, search.xml) answered from armory.xml.
// It is an HTTP proxy: clients reach it through http_proxy, so the product's URLs stay as written.
// Usage: mono RemoteSites.exe PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml;

namespace RemoteSites
{
    public static class Program
    {
        private static XmlDocument armory = new XmlDocument();

        public static void Main(string[] args)
        {
            armory.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "armory.xml"));
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Remote-sites stand-in listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            using (Stream s = client.GetStream())
            {
                try
                {
                    string[] request = ReadLine(s).Split(' ');
                    int length = 0;
                    for (string line = ReadLine(s); line.Length > 0; line = ReadLine(s))
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            length = int.Parse(line.Substring(15).Trim());
                    byte[] body = new byte[length];
                    for (int got = 0; got < length; got += s.Read(body, got, length - got)) { }

                    Uri uri = new Uri(request[1]);
                    string answer;
                    if (uri.Host == "xmlrpc.texy.info") answer = Texy(Encoding.UTF8.GetString(body));
                    else if (uri.Host == "eu.wowarmory.com" || uri.Host == "www.wowarmory.com") answer = Armory(uri);
                    else answer = null;
                    byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "Not found");
                    string head = "HTTP/1.1 " + (answer == null ? "404 Not Found" : "200 OK") + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: "
                        + bytes.Length + "\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n";
                    s.Write(Encoding.ASCII.GetBytes(head), 0, head.Length);
                    s.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }
        }

        private static string ReadLine(Stream s)
        {
            StringBuilder sb = new StringBuilder();
            for (int c = s.ReadByte(); c >= 0 && c != '\n'; c = s.ReadByte())
                if (c != '\r') sb.Append((char)c);
            return sb.ToString();
        }

        private static string Armory(Uri uri)
        {
            var query = HttpUtility.ParseQueryString(uri.Query);
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><page>");
            if (uri.AbsolutePath.EndsWith("/character-sheet.xml"))
            {
                XmlElement c = armory.SelectNodes("/armory/character").Cast<XmlElement>().FirstOrDefault(e =>
                    string.Equals(e.GetAttribute("realm"), query["r"], StringComparison.OrdinalIgnoreCase)
                    && string.Equals(e.GetAttribute("name"), query["cn"], StringComparison.OrdinalIgnoreCase));
                sb.Append(c == null ? "<characterInfo errCode=\"noCharacter\" />"
                    : "<characterInfo><character name=\"" + Attr(c, "name") + "\" realm=\"" + Attr(c, "realm") + "\" classId=\"" + Attr(c, "classId") + "\" /></characterInfo>");
            }
            else if (uri.AbsolutePath.EndsWith("/search.xml"))
            {
                sb.Append("<armorySearch><searchResults><items>");
                string q = query["searchQuery"] ?? "";
                foreach (XmlElement i in armory.SelectNodes("/armory/item"))
                {
                    if (q.Length == 0 || i.GetAttribute("name").IndexOf(q, StringComparison.OrdinalIgnoreCase) < 0) continue;
                    sb.Append("<item id=\"" + Attr(i, "id") + "\" name=\"" + Attr(i, "name") + "\"><filter name=\"itemLevel\" value=\"" + Attr(i, "level") + "\" />");
                    if (i.HasAttribute("difficulty")) sb.Append("<filter name=\"source\" difficulty=\"" + Attr(i, "difficulty") + "\" />");
                    sb.Append("</item>");
                }
                sb.Append("</items></searchResults></armorySearch>");
            }
            else return null;
            return sb.Append("</page>").ToString();
        }

        private static string Attr(XmlElement e, string name)
        {
            return System.Security.SecurityElement.Escape(e.GetAttribute(name));
        }

        private static string Texy(string call)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(call);
            string method = xml.SelectSingleNode("/methodCall/methodName").InnerText.Trim();
            string value;
            if (method == "texy1.version") value = "<string>Texy stand-in 1.0</string>";
            else if (method == "texy1.toHtml")
            {
                XmlNodeList args = xml.SelectNodes("/methodCall/params/param/value");
                Dictionary<string, string> config = new Dictionary<string, string>();
                if (args.Count > 1)
                    foreach (XmlNode m in args[1].SelectNodes("struct/member"))
                        config[m.SelectSingleNode("name").InnerText] = m.SelectSingleNode("value").InnerText.Trim();
                string text = Encoding.UTF8.GetString(Convert.FromBase64String(args[0].InnerText.Trim()));
                value = "<base64>" + Convert.ToBase64String(Encoding.UTF8.GetBytes(TexyFormatter.ToHtml(text, config))) + "</base64>";
            }
            else
                return "<?xml version=\"1.0\"?><methodResponse><fault><value><struct><member><name>faultCode</name><value><int>-32601</int></value></member>"
                    + "<member><name>faultString</name><value><string>Method not found</string></value></member></struct></value></fault></methodResponse>";
            return "<?xml version=\"1.0\"?><methodResponse><params><param><value>" + value + "</value></param></params></methodResponse>";
        }
    }
}
