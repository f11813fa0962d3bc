// Stand-in for the DIME attachments of WSE 2.0 (Microsoft.Web.Services2): a file attached to a call.
// WebServicesClientProtocol sends it with the call inside a dime:Attachments SOAP header (Id, Type,
// base64 content), which the reseller stand-in reads.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

namespace Microsoft.Web.Services2.Dime
{
    public enum TypeFormat
    {
        Unknown
    }

    public class DimeAttachment
    {
        public const string NamespaceURI = "urn:Microsoft.Web.Services2.Dime";

        private string id = string.Empty;
        private string type;
        private byte[] content;

        public DimeAttachment(string type, TypeFormat typeFormat, string path)
        {
            this.type = type;
            this.content = File.ReadAllBytes(path);
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        internal XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("dime", "Attachment", NamespaceURI);
            element.SetAttribute("Id", id);
            element.SetAttribute("Type", type);
            element.InnerText = Convert.ToBase64String(content);
            return element;
        }
    }
}

namespace Microsoft.Web.Services2.Attachments
{
    public class AttachmentCollection : Collection<Dime.DimeAttachment>
    {
        internal XmlElement GetXml(XmlDocument document)
        {
            XmlElement element = document.CreateElement("dime", "Attachments", Dime.DimeAttachment.NamespaceURI);
            foreach (Dime.DimeAttachment attachment in this)
                element.AppendChild(attachment.GetXml(document));
            return element;
        }
    }
}
