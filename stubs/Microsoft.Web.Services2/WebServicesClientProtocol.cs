// Stand-in for Microsoft Web Services Enhancements 2.0 (Microsoft.Web.Services2), which no registry
// serves: the client protocol that the reseller's proxies derive from, with only the members the
// proxies and their callers use. Each call carries its RequestSoapContext to the server as SOAP
// headers: a wsse:Security header (UsernameToken and Timestamp) and, when files are attached, a
// dime:Attachments header holding each attachment's Id, type and base64 content.
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Xml;

namespace Microsoft.Web.Services2
{
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private SoapContext requestSoapContext = new SoapContext();

        public SoapContext RequestSoapContext
        {
            get { return requestSoapContext; }
        }

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            foreach (XmlElement element in requestSoapContext.GetHeaders())
            {
                SoapUnknownHeader header = new SoapUnknownHeader();
                header.Element = element;
                message.Headers.Add(header);
            }
            return base.GetWriterForMessage(message, bufferSize);
        }
    }

    public class SoapContext
    {
        private global::Microsoft.Web.Services2.Security.Security security = new global::Microsoft.Web.Services2.Security.Security();
        private Attachments.AttachmentCollection attachments = new Attachments.AttachmentCollection();

        public global::Microsoft.Web.Services2.Security.Security Security
        {
            get { return security; }
        }

        public Attachments.AttachmentCollection Attachments
        {
            get { return attachments; }
        }

        internal IEnumerable<XmlElement> GetHeaders()
        {
            XmlDocument document = new XmlDocument();
            yield return security.GetXml(document);
            if (attachments.Count > 0)
                yield return attachments.GetXml(document);
        }
    }
}
