// Stand-in for the CookComputing.XmlRpc client library, which no package registry serves.
// Only the members that DaldaRio.Gryphoon.TexyRpc calls: XmlRpcProxyGen.Create, XmlRpcStruct,
// XmlRpcUrlAttribute, XmlRpcMethodAttribute and the fault exception. Calls go out as plain
// XML-RPC over HttpWebRequest, so the machine's proxy settings (http_proxy) apply.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Xml;

namespace CookComputing.XmlRpc
{
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class XmlRpcUrlAttribute : Attribute
    {
        public XmlRpcUrlAttribute(string uri) { Uri = uri; }
        public string Uri { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class XmlRpcMethodAttribute : Attribute
    {
        public XmlRpcMethodAttribute(string method) { Method = method; }
        public string Method { get; private set; }
    }

    /// <summary>Name/value pairs sent and received as an XML-RPC struct.</summary>
    public class XmlRpcStruct : Hashtable
    {
    }

    public class XmlRpcFaultException : Exception
    {
        public XmlRpcFaultException(int faultCode, string faultString) : base(faultString) { FaultCode = faultCode; }
        public int FaultCode { get; private set; }
    }

    public static class XmlRpcProxyGen
    {
        /// <summary>Creates an object implementing the given XML-RPC proxy interface.</summary>
        public static object Create(Type itf)
        {
            XmlRpcUrlAttribute url = (XmlRpcUrlAttribute)Attribute.GetCustomAttribute(itf, typeof(XmlRpcUrlAttribute));
            return new XmlRpcProxy(itf, url == null ? null : url.Uri).GetTransparentProxy();
        }
    }

    internal class XmlRpcProxy : RealProxy
    {
        private readonly string url;

        public XmlRpcProxy(Type itf, string url) : base(itf) { this.url = url; }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            try
            {
                MethodInfo method = (MethodInfo)call.MethodBase;
                XmlRpcMethodAttribute name = (XmlRpcMethodAttribute)Attribute.GetCustomAttribute(method, typeof(XmlRpcMethodAttribute));
                object result = Call(name == null ? method.Name : name.Method, call.Args);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }

        private object Call(string method, object[] args)
        {
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\"?><methodCall><methodName>");
            sb.Append(Escape(method)).Append("</methodName><params>");
            foreach (object arg in args)
            {
                sb.Append("<param>");
                WriteValue(sb, arg);
                sb.Append("</param>");
            }
            sb.Append("</params></methodCall>");
            byte[] body = Encoding.UTF8.GetBytes(sb.ToString());

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml";
            request.ContentLength = body.Length;
            using (Stream s = request.GetRequestStream())
                s.Write(body, 0, body.Length);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            using (WebResponse response = request.GetResponse())
            using (Stream s = response.GetResponseStream())
                doc.Load(s);

            XmlNode fault = doc.SelectSingleNode("/methodResponse/fault/value");
            if (fault != null)
            {
                Hashtable f = (Hashtable)ReadValue(fault);
                throw new XmlRpcFaultException(Convert.ToInt32(f["faultCode"]), Convert.ToString(f["faultString"]));
            }
            XmlNode value = doc.SelectSingleNode("/methodResponse/params/param/value");
            return value == null ? null : ReadValue(value);
        }

        private static string Escape(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private static void WriteValue(StringBuilder sb, object value)
        {
            sb.Append("<value>");
            if (value is string) sb.Append("<string>").Append(Escape((string)value)).Append("</string>");
            else if (value is bool) sb.Append("<boolean>").Append((bool)value ? "1" : "0").Append("</boolean>");
            else if (value is int) sb.Append("<int>").Append(((int)value).ToString(CultureInfo.InvariantCulture)).Append("</int>");
            else if (value is double) sb.Append("<double>").Append(((double)value).ToString("R", CultureInfo.InvariantCulture)).Append("</double>");
            else if (value is DateTime) sb.Append("<dateTime.iso8601>").Append(((DateTime)value).ToString("yyyyMMdd'T'HH:mm:ss")).Append("</dateTime.iso8601>");
            else if (value is byte[]) sb.Append("<base64>").Append(Convert.ToBase64String((byte[])value)).Append("</base64>");
            else if (value is IDictionary)
            {
                sb.Append("<struct>");
                foreach (DictionaryEntry e in (IDictionary)value)
                {
                    sb.Append("<member><name>").Append(Escape(e.Key.ToString())).Append("</name>");
                    WriteValue(sb, e.Value);
                    sb.Append("</member>");
                }
                sb.Append("</struct>");
            }
            else if (value is IEnumerable)
            {
                sb.Append("<array><data>");
                foreach (object item in (IEnumerable)value) WriteValue(sb, item);
                sb.Append("</data></array>");
            }
            else if (value == null) throw new ArgumentNullException("value", "XML-RPC has no null value");
            else sb.Append("<string>").Append(Escape(value.ToString())).Append("</string>");
            sb.Append("</value>");
        }

        internal static object ReadValue(XmlNode value)
        {
            XmlElement typed = null;
            foreach (XmlNode n in value.ChildNodes)
                if (n is XmlElement) { typed = (XmlElement)n; break; }
            if (typed == null) return value.InnerText;
            string text = typed.InnerText;
            switch (typed.Name)
            {
                case "i4":
                case "int": return int.Parse(text.Trim(), CultureInfo.InvariantCulture);
                case "boolean": return text.Trim() == "1";
                case "double": return double.Parse(text.Trim(), CultureInfo.InvariantCulture);
                case "dateTime.iso8601": return DateTime.ParseExact(text.Trim(), "yyyyMMdd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                case "base64": return Convert.FromBase64String(text.Trim());
                case "array":
                    XmlNodeList items = typed.SelectNodes("data/value");
                    object[] array = new object[items.Count];
                    for (int i = 0; i < array.Length; i++) array[i] = ReadValue(items[i]);
                    return array;
                case "struct":
                    XmlRpcStruct s = new XmlRpcStruct();
                    foreach (XmlNode m in typed.SelectNodes("member"))
                        s[m.SelectSingleNode("name").InnerText] = ReadValue(m.SelectSingleNode("value"));
                    return s;
                default: return text;
            }
        }
    }
}
