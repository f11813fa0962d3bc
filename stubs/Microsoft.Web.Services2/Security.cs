// Stand-in for the WS-Security part of WSE 2.0 (Microsoft.Web.Services2): the Security header with
// its tokens and its Timestamp, written as the OASIS wsse/wsu elements the reseller stand-in reads.
using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace Microsoft.Web.Services2.Security
{
    public class Security
    {
        public const string NamespaceURI = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

        private Tokens.SecurityTokenCollection tokens = new Tokens.SecurityTokenCollection();
        private global::Microsoft.Web.Services2.Timestamp.Timestamp timestamp = new global::Microsoft.Web.Services2.Timestamp.Timestamp();

        public Tokens.SecurityTokenCollection Tokens
        {
            get { return tokens; }
        }

        public global::Microsoft.Web.Services2.Timestamp.Timestamp Timestamp
        {
            get { return timestamp; }
        }

        internal XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("wsse", "Security", NamespaceURI);
            element.AppendChild(timestamp.GetXml(document));
            foreach (Tokens.UsernameToken token in tokens)
                element.AppendChild(token.GetXml(document));
            return element;
        }
    }
}

namespace Microsoft.Web.Services2.Security.Tokens
{
    public enum PasswordOption
    {
        SendPlainText
    }

    public class UsernameToken
    {
        private string username;
        private string password;

        /// <summary>
        /// The password option is ignored and the password always goes out as plain text, where WSE
        /// can also hash it or leave it out.
        /// </summary>
        public UsernameToken(string username, string password, PasswordOption passwordOption)
        {
            this.username = username;
            this.password = password;
        }

        internal XmlElement GetXml(XmlDocument document)
        {
            string ns = global::Microsoft.Web.Services2.Security.Security.NamespaceURI;
            XmlElement element = document.CreateElement("wsse", "UsernameToken", ns);
            element.AppendChild(document.CreateElement("wsse", "Username", ns)).InnerText = username;
            element.AppendChild(document.CreateElement("wsse", "Password", ns)).InnerText = password;
            return element;
        }
    }

    public class SecurityTokenCollection : Collection<UsernameToken>
    {
    }
}

namespace Microsoft.Web.Services2.Timestamp
{
    public class Timestamp
    {
        public const string NamespaceURI = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        private long ttlInSeconds = 300;

        public long TtlInSeconds
        {
            get { return ttlInSeconds; }
            set { ttlInSeconds = value; }
        }

        internal XmlElement GetXml(XmlDocument document)
        {
            DateTime created = DateTime.UtcNow;
            XmlElement element = document.CreateElement("wsu", "Timestamp", NamespaceURI);
            element.AppendChild(document.CreateElement("wsu", "Created", NamespaceURI)).InnerText = XmlConvert.ToString(created, XmlDateTimeSerializationMode.Utc);
            element.AppendChild(document.CreateElement("wsu", "Expires", NamespaceURI)).InnerText = XmlConvert.ToString(created.AddSeconds(ttlInSeconds), XmlDateTimeSerializationMode.Utc);
            return element;
        }
    }
}

// SytaNor.Framework.Utility's Common.cs imports these WSE 2.0 namespaces and uses none of their types; each holds one empty
// marker so that the imports compile.
namespace Microsoft.Web.Services2.Security.X509
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Web.Services2.Addressing
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Web.Services2.Messaging
{
    internal static class NamespaceMarker
    {
    }
}
