/*
 * Delivers fax, SMS, letter and voice jobs to the reseller, by an Outlook mail that carries the
 * job, by the reseller's SOAP web services, or both, and reports the outcome as a Result whose
 * text starts with OK or KO. Each Send overload reads the BCC and send-method settings and builds
 * an HTML summary mail in Folder. It then attaches an encoded Data.zip from the matching
 * PrepareXml and picks a route by the send-method setting. Folder and the service address for the
 * message kind must be set before Send.
 */
using System; 
using System.Collections.Generic; 
using SytaNor.Framework.DataAccessLayer; 
using SytaNor.Framework.EntitiesAndCollections.Entities; 
using SytaNor.Framework.EntitiesAndCollections.Collections; 
using System.IO; 
using Microsoft.Office.Interop.Outlook; 
using System.Xml;
using Recipient = SytaNor.Framework.EntitiesAndCollections.Entities.Recipient;
using MailItem = Microsoft.Office.Interop.Outlook.MailItem;

namespace SytaNor.Framework.DataAccessLayer.Outlook2007
{
    /// <summary>
    /// A Send call keeps its mail in the shared _mailItem field from creation to sending. Each web
    /// service helper overwrites _resellerWebServiceUrlRoot. Both fields therefore reflect the
    /// latest call made on the instance.
    /// </summary>
    public class SpeditionDataProvider : ISytaNorSpeditionDataProvider
    {
        #region Member Variables

        /// <summary>
        /// Reseller mailbox that takes SMS jobs by mail. When it is empty, Send(Sms) returns a KO
        /// result before any settings are used or any mail item is created.
        /// </summary>
        private string _resellerEMailSmsService = String.Empty;

        /// <summary>
        /// Reseller mailbox for fax jobs. When it is empty, Send(Fax) returns a KO result before
        /// creating a mail item.
        /// </summary>
        private string _resellerEMailFaxService = String.Empty;

        /// <summary>
        /// Reseller mailbox for letter jobs. When it is empty, Send(Letter) returns a KO result
        /// before creating a mail item.
        /// </summary>
        private string _resellerEMailLetterService = String.Empty;

        /// <summary>
        /// Reseller mailbox for voice jobs. When it is empty, Send(Voice) returns a KO result
        /// before creating a mail item.
        /// </summary>
        private string _resellerEMailVoiceService = String.Empty;

        /// <summary>
        /// Overwritten by every web service helper. The batch SendWS methods store the
        /// ResellerLocation root, while both SendWSEx methods store the full service URL, so the
        /// value depends on which helper ran last.
        /// </summary>
        private string _resellerWebServiceUrlRoot = String.Empty;

        private Application _outlookApplication;

        /// <summary>
        /// Folder in which every Send creates its mail item. It must be set before Send: the item
        /// is created outside each Send's try block, so a null folder throws straight to the caller
        /// instead of becoming a KO result.
        /// </summary>
        private MAPIFolder _folder;

        /// <summary>
        /// The mail built by the latest Send call. It stays here after Send returns, whether or not
        /// it was sent.
        /// </summary>
        private MailItem _mailItem;

        #endregion

        #region Properties

        public string ResellerWebServiceUrlRoot
        {
            get { return _resellerWebServiceUrlRoot; }
            set { _resellerWebServiceUrlRoot = value; }
        }


        public Application OutlookApplication
        {
            get { return _outlookApplication; }
            set { _outlookApplication = value; }
        }

        public MAPIFolder Folder
        {
            get { return _folder; }
            set { _folder = value; }
        }

        public string ResellerEMailSmsService
        {
            get { return _resellerEMailSmsService; }
            set { _resellerEMailSmsService = value; }
        }

        public string ResellerEMailFaxService
        {
            get { return _resellerEMailFaxService; }
            set { _resellerEMailFaxService = value; }
        }

        public string ResellerEMailLetterService
        {
            get { return _resellerEMailLetterService; }
            set { _resellerEMailLetterService = value; }
        }

        public string ResellerEMailVoiceService
        {
            get { return _resellerEMailVoiceService; }
            set { _resellerEMailVoiceService = value; }
        }

        #endregion

        #region Send Fax Methods

        /// <summary>
        /// Sends one fax job to every recipient's fax number in a single SendFax call, uploading
        /// each attachment as a DIME attachment. The header name and fax number come from
        /// HeaderName and HeaderFax, falling back to the sender's first name and fax number when
        /// these are empty. The returned job code and a SpeditionResult are written onto the item;
        /// the method returns a fixed OK only when no branch marked the call unsuccessful.
        /// </summary>
        public Result SendWS(Fax item, UserAccount Account)
        {
            bool unsuccess = false;

            // Each recipient is cast to User, so a recipient of another type throws
            // InvalidCastException before any service call.
            string[] recipients = new string[item.Recipients.Count];
            string jobCode = String.Empty;

            for (int i = 0; i < item.Recipients.Count; i++)
            {
                recipients[i] = ((User)item.Recipients[i]).Fax;
            }

            // A missing delivery time means now. It is stored on the item, so later steps and the
            // caller all see the same time.
            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }
            // Created before the try so that the finally block can dispose it whatever happens
            // inside.
            Utility.SytaNor.Reseller.SendFAX.SendFAXWse ws = new Utility.SytaNor.Reseller.SendFAX.SendFAXWse();

            try
            {
                _resellerWebServiceUrlRoot = System.Configuration.ConfigurationManager.AppSettings["ResellerLocation"];

                // Path.Combine adds a separator only when the root does not already end with one.
                // A ResellerLocation ending in '/' therefore gets "SendFax.asmx" appended
                // directly.
                ws.Url = System.IO.Path.Combine(_resellerWebServiceUrlRoot, "SendFax.asmx");

                foreach (FileAttachment file in item.Attachments)
                {
                    Microsoft.Web.Services2.Dime.DimeAttachment attachment = new Microsoft.Web.Services2.Dime.DimeAttachment(
                        "application/sytanor",
                        Microsoft.Web.Services2.Dime.TypeFormat.Unknown,
                        file.CompletePath);
                    // The attachment Id is the file's Name, the same name PrepareXml lists under
                    // attachments. The uploaded files therefore carry the names that the job data
                    // refers to.
                    attachment.Id = file.Name;
                    ws.RequestSoapContext.Attachments.Add(attachment);
                }
                

                // Raises the proxy's timeout to 20 minutes so that large uploads are not cut off.
                ws.Timeout = 1200000; //20 Minutes.
                // Credentials travel as a WS-Security username token with the password in plain
                // text. The timestamp gives the request a lifetime of 900 seconds, that is 15
                // minutes.
                ws.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                ws.RequestSoapContext.Security.Timestamp.TtlInSeconds = 900;

                XmlDocument output = new XmlDocument();
                // The service returns an XmlNode. Its OuterXml is loaded into a fresh document so
                // that the absolute paths below are evaluated from a document root.
                XmlNode node_output = ws.Send(recipients, item.DeliveryTime.Value, String.IsNullOrEmpty(item.HeaderName)?item.Sender.FirstName:item.HeaderName, String.IsNullOrEmpty(item.HeaderFax)?item.Sender.FaxNumber:item.HeaderFax);
                output.LoadXml(node_output.OuterXml);
                // Reads the error node. When the node is absent, SelectSingleNode returns null and
                // reading InnerText throws; the empty catch treats that as no error. A reply with
                // an error text thus sets a "KO - 101 - " result carrying that text and marks the
                // call unsuccessful.
                try
                {
                    item.SpeditionResult = new Result("KO - 101 - " + output.SelectSingleNode("/SendSMS/Output/Error").InnerText);
                    unsuccess = true;
                }
                catch (Exception)
                {
                    // Nothing to do...
                }
                // A missing job code node throws the same way and gives "KO - 282". When a reply
                // has both an error and a job code, SpeditionResult ends as OK but unsuccess stays
                // true, so the method still returns the failure result.
                try
                {
                    jobCode = output.SelectSingleNode("/Send/Output/JobCode").InnerText;
                    item.JobCode = jobCode;
                    item.SpeditionResult = new Result("OK");
                }
                catch (Exception)
                {
                    item.SpeditionResult = new Result("KO - 282");
                    unsuccess = true;
                }

                
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
            }
            // The returned Result is separate from item.SpeditionResult: it is a fixed OK or a
            // fixed KO text, and Send picks the route from it.
            if (!unsuccess)
            {
                return new Result("OK");
            }
            else
            {
                return new Result("KO - Errore durante la spedizione");
            }
        }

        /// <summary>
        /// Builds the job description that travels by mail: account username, password and reseller
        /// code, sender header, numbered fax recipients, attachment names and delivery date under a
        /// root element. The XML is encoded with Crypt.Encode into data.xml in the job folder. That
        /// file alone is compressed into Data.zip, and the FileInfo of the zip is returned for
        /// attaching.
        /// </summary>
        private FileInfo PrepareXml(Fax item, UserAccount Account)
        {
            XmlDocument document = new XmlDocument();
            XmlProcessingInstruction processingInstruction = document.CreateProcessingInstruction(
                "xml",
                "version='1.0' encoding='UTF-8'");

            XmlElement root = document.CreateElement("root");
            document.AppendChild(root);
            XmlNode rootNode = document.DocumentElement;

            XmlElement element = document.CreateElement("account");
            XmlElement elementChild = document.CreateElement("username");
            elementChild.InnerText = Account.Username;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("password");
            elementChild.InnerText = Account.Password;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("resellerCode");
            elementChild.InnerText = Account.ResellerCode;
            element.AppendChild(elementChild);
            rootNode.AppendChild(element);

            element = document.CreateElement("sender");
            elementChild = document.CreateElement("headername");
            elementChild.InnerText = item.Sender.CompleteName;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("headerfax");
            elementChild.InnerText = item.Sender.FaxNumber;
            element.AppendChild(elementChild);
            rootNode.AppendChild(element);

            element = document.CreateElement("recipients");
            for(int i=0;i<item.Recipients.Count;i++)
            {
                elementChild = document.CreateElement("recipient");
                // Recipient ids start at 1, so the third recipient (i = 2) gets id "3".
                elementChild.SetAttribute("id", (i+1).ToString());
                XmlElement textElement = document.CreateElement("destnumber");
                textElement.InnerText = ((User)item.Recipients[i]).Fax;
                elementChild.AppendChild(textElement);
                element.AppendChild(elementChild);
            }
            rootNode.AppendChild(element);

            element = document.CreateElement("attachments");
            for (int i = 0; i < item.Attachments.Count; i++)
            {
                elementChild = document.CreateElement("attachment");
                elementChild.InnerText = item.Attachments[i].Name;
                element.AppendChild(elementChild);
            }
            rootNode.AppendChild(element);

            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            element = document.CreateElement("date");
            // The nullable DateTime prints in the current culture's default format, not in the
            // fixed pattern used in the mail body.
            element.InnerText = item.DeliveryTime.ToString();
            rootNode.AppendChild(element);

            // When the running build has JIT tracking on, the XML is also written before encoding,
            // to datanotcrypted.xml beside data.xml.
            if (IsAssemblyDebugBuild())
            {
                string completePath = Path.Combine(item.JobPath, "datanotcrypted.xml");
                File.WriteAllText(completePath, document.OuterXml);
            }


            string dataPath = Path.Combine(item.JobPath, "data.xml");
            File.WriteAllText(dataPath, global::SytaNor.Framework.Utility.IO.Crypt.Encode(document.OuterXml));
            // Data.zip holds only data.xml. Send adds the user's files separately as
            // Attachments.zip.
            FileInfo zipFile = global::SytaNor.Framework.Utility.IO.Compression.Compress(new FileAttachmentCollection(dataPath), item.JobPath, "Data.zip");
            return zipFile;

        }

        /// <summary>
        /// Reads the settings, builds the summary mail, attaches the job files and then routes by
        /// the sentmethodtype setting. A settings failure returns a KO result before any mail
        /// exists, and so does an empty fax service address. Once the mail exists, any exception
        /// while attaching, compressing or sending becomes "KO - " plus the exception text, and the
        /// mail is not sent.
        /// </summary>
        public Result Send(Fax item, UserAccount Account)
        {
            string senderBCCEMailAddress = String.Empty;
            string senderMethod = String.Empty;

            try
            {
                // A missing sentmessagesccnenabled setting is written back as "False", so the BCC
                // copy stays off until the setting is changed.
                if (String.IsNullOrEmpty(global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled")))
                {
                    global::SytaNor.Framework.Utility.SettingsManager.SetSetting(
                        "settings/sytanor/sentmessagesccnenabled",
                        Boolean.FalseString);
                }
                // Compared case-insensitively with "True", so "true" or "TRUE" also turns the BCC
                // on. Any other value leaves senderBCCEMailAddress empty.
                if (String.Compare(
                    global::SytaNor.Framework.Utility.SettingsManager.GetSetting(
                      "settings/sytanor/sentmessagesccnenabled"),
                    Boolean.TrueString, true) == 0)
                {
                    // Spaces are stripped from the configured list, so a list typed with spaces
                    // after its separators still forms one BCC string. If the copy is enabled but
                    // this setting is missing, Replace on null throws and the method returns the
                    // configuration KO result.
                    senderBCCEMailAddress = global::SytaNor.Framework.Utility.SettingsManager.GetSetting(
                    "settings/sytanor/sentmessagesccn").Replace(" ", "");
                }

                senderMethod = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmethodtype");

                // An empty send method is saved as "1" and read back, so the web-service-only
                // route becomes the stored default.
                if(String.IsNullOrEmpty(senderMethod))
                {
                    global::SytaNor.Framework.Utility.SettingsManager.SetSetting("settings/sytanor/sentmethodtype", "1");
                    senderMethod = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmethodtype");
                }
            }
            catch(Exception ex)
            {
                return new Result("KO - Impossibile trovare il file relativo alle configurazioni. Contattare il supporto tecnico o riprovare più tardi.");
            }

            
            if (String.IsNullOrEmpty(_resellerEMailFaxService))
            {
                return new Result("KO - Needed Email address for fax email service in app.config.");
            }

            // Set before the body and before PrepareXml, so the mail, data.xml and the web service
            // call all use this one time.
            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            // Created outside the try below: a null Folder, or an Outlook failure here, throws to
            // the caller instead of becoming a KO result.
            _mailItem = (MailItem)_folder.Items.Add(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
            _mailItem.BodyFormat = OlBodyFormat.olFormatHTML;

            // The body is a style block followed by one div per field. The titolo and valore
            // classes pair each bold label with its value.
            _mailItem.HTMLBody += "<style>\r\n";
            _mailItem.HTMLBody += "body { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
            _mailItem.HTMLBody += "div { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
            _mailItem.HTMLBody += "h1 { font-family: Calibri, Arial, Helvetica, Verdana; text-align: center; font-size: 22;}\r\n";
            _mailItem.HTMLBody += ".titolo{ font-weight: bold; width: 150px}\r\n";
            _mailItem.HTMLBody += "</style>\r\n";
            _mailItem.HTMLBody += "<h1> Spedizione Fax </h1>";
            _mailItem.HTMLBody += "<div class='DatiMittente'>";
            _mailItem.HTMLBody += "<span class='titolo'>Da: </span>";
            _mailItem.HTMLBody += "<span class='valore'>";
            _mailItem.HTMLBody += item.Sender.CompleteName;
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.HTMLBody += "<div name = 'DatiRecipient'>";
            _mailItem.HTMLBody += "<span class='titolo'>A: </span><span class='valore'>";
            foreach (Recipient fax in item.Recipients)
            {
                _mailItem.HTMLBody += ((User)fax).Fax;
                _mailItem.HTMLBody += ", ";
            }
            // Drops the last ", " after the recipient list: fax numbers A and B give "A, B, ",
            // which becomes "A, B". With no recipients, the last two characters of the preceding
            // markup are cut instead.
            _mailItem.HTMLBody = _mailItem.HTMLBody.Remove(_mailItem.HTMLBody.Length - 2);
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.HTMLBody += "<div name = 'OraSpedizione'>";
            _mailItem.HTMLBody += "<span class='titolo'>Data e Ora di Invio: </span><span class='valore'>";
            // Shows the full day and month names in the current culture, followed by day, year and
            // 24-hour time.
            _mailItem.HTMLBody += item.DeliveryTime.Value.ToString("dddddd dd MMMMM yyyy, HH:mm:ss");
            _mailItem.HTMLBody += "</span></div>";
            // The attachment line appears only when the item has files.
            if (item.Attachments != null && item.Attachments.Count > 0)
            {
                _mailItem.HTMLBody += "<div class='Allegati'><span class='titolo'>File Allegati: </span><span class='valore'>";
                foreach (FileAttachment attach in item.Attachments)
                {
                    _mailItem.HTMLBody += attach.CompletePath + " , ";
                }
                // Attachment paths are joined by " , ", so three characters are cut after the
                // loop: "x , y , " becomes "x , y".
                _mailItem.HTMLBody = _mailItem.HTMLBody.Remove(_mailItem.HTMLBody.Length - 3);
                _mailItem.HTMLBody += "</span></div>";
            }
            _mailItem.HTMLBody += "<div name = 'CodiceFax'>";
            _mailItem.HTMLBody += "<span class='titolo'>Codice Fax: </span><span class='valore'>";
            _mailItem.HTMLBody += item.LocalCode;
            _mailItem.HTMLBody += "</span></div>";
            // To and BCC are set here and again in each route below; the route decides the final
            // recipient.
            _mailItem.To = _resellerEMailFaxService;
            _mailItem.Subject = "Fax - Code: " + item.LocalCode;
            _mailItem.BCC = senderBCCEMailAddress;
            try
            {
                // Data.zip is attached first. Attachments.zip follows only when there are files,
                // and Compress receives the account password for it.
                FileInfo fileInfo = PrepareXml(item, Account);
                _mailItem.Attachments.Add(
                    fileInfo.FullName, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, String.Empty);

                if (item.Attachments.Count > 0)
                {
                    _mailItem.Attachments.Add(
                        global::SytaNor.Framework.Utility.IO.Compression.Compress(
                        item.Attachments,
                        item.JobPath,
                        "Attachments.zip",
                        Account.Password).FullName,
                        Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, String.Empty);
                }
                
                // Routes by sentmethodtype: "0" sends by mail only, "1" uses the web service only,
                // and "2" or any unknown value tries the web service and falls back to mail.
                switch (senderMethod)
                {
                    // Mail only: the mail already holds Data.zip and any Attachments.zip, so
                    // sending it to the fax service hands over the whole job.
                    case "0":
                        _mailItem.To = _resellerEMailFaxService;
                        _mailItem.BCC = senderBCCEMailAddress;
                        _mailItem.Send();
                        return new Result("OK - email");
                    case "1":

                        Result resultWS;

                        // An exception from the web service becomes a KO result marked NotDone, so
                        // it is handled like a refused job instead of reaching the outer catch.
                        try
                        {
                            resultWS = SendWS(item, Account);
                        }
                        catch (Exception exceptionWS)
                        {
                            resultWS = new Result("KO - " + exceptionWS.ToString());
                            resultWS.Description = "Non è stato possibile contattare il server. Controllare la connessione ad Internet o riprovare più tardi.";
                            resultWS.JobDone = Result.SpeditionResultType.NotDone;
                        }

                        // When the web service took the job, the mail still goes out, but to a
                        // fixed recipient other than the fax service. The BCC copy is thus still
                        // sent, while the fax service does not receive the job by mail a second
                        // time.
                        if (resultWS.JobDone == Result.SpeditionResultType.Done)
                        {
                            _mailItem.To = "trash@relay.example";
                            _mailItem.BCC = senderBCCEMailAddress;
                            _mailItem.Send();
                            return new Result("OK - webservice");
                        }
                        // If the web service did not take the job, the mail is left unsent and the
                        // web service result, with its KO text, is returned.
                        return resultWS;
                    case "2":
                    default:

                        Result resultFallback;

                        try
                        {
                            resultFallback = SendWS(item, Account);
                        }
                        catch (Exception exceptionFallback)
                        {
                            // Same conversion as in route "1": the exception text goes into a KO
                            // result marked NotDone, which leads on to the mail fallback below.
                            resultFallback = new Result("KO - " + exceptionFallback.ToString());
                            resultFallback.Description = "Non è stato possibile contattare il server. Controllare la connessione ad Internet o riprovare più tardi.";
                            resultFallback.JobDone = Result.SpeditionResultType.NotDone;
                        }

                        if (resultFallback.JobDone == Result.SpeditionResultType.Done)
                        {
                            _mailItem.To = "trash@relay.example";
                            _mailItem.BCC = senderBCCEMailAddress;
                            _mailItem.Send();
                            return new Result("OK - webservice");
                        }
                        // Reached whenever the web service result is not Done, including after an
                        // exception. The same mail then carries the job to the fax service.
                        _mailItem.To = _resellerEMailFaxService;
                        _mailItem.BCC = senderBCCEMailAddress;
                        _mailItem.Send();
                        return new Result("OK - email");
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the job data, compressing or sending gives "KO - "
                // and the full exception text, stack trace included.
                return new Result("KO - " + ex.ToString());
            }

            
        }        

        #endregion

        #region Send SMS methods
        
        /// <summary>
        /// Sends the SMS one recipient at a time, with one SendSMS call each, and stops at the
        /// first reply that has an error or lacks a job code. Job codes are appended, each followed
        /// by ";". _recipientIndex is set to the index of the last recipient that got a code, and
        /// as a ref parameter the caller sees each update even if a later call throws. Example:
        /// with three recipients and the second refused, JobCode gains "c1;", the index is 0, a KO
        /// result returns and the third is never tried.
        /// </summary>
        private Result SendWSEx(Sms item, UserAccount Account, ref int _recipientIndex)
        {
            bool unsuccess = false;
            string jobCode = String.Empty;

            bool SMSType_isJumbo = false;
            bool SMSType_isUnicode = false;

            // Multipart needs MultiPart set on the item and an SMS mode other than "7bit". Here
            // the mode is compared as stored, case-sensitively.
            bool is7bit = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sms/mode") == "7bit";
            bool isMultipart = item.MultiPart == true && is7bit == false && item.MultiPart == true;

            // A sender made only of digits, optionally signed, counts as numeric; a name such as
            // "Shop" does not. The flag is passed to the service together with the sender text.
            bool isNumeric = IsNumber(item.Sender.From);

            // A missing delivery time means now. It is stored on the item and passed on every
            // per-recipient call.
            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            // Maps the quality to the two service flags: Normal sets neither, Jumbo sets only the
            // jumbo flag, and Unicode sets both.
            switch (item.Quality)
            {
                case SMSType.Jumbo:
                    {
                        SMSType_isJumbo = true;
                        SMSType_isUnicode = false;
                        break;
                    }
                case SMSType.Normal:
                    {
                        SMSType_isJumbo = false;
                        SMSType_isUnicode = false;
                        break;
                    }
                case SMSType.Unicode:
                    {
                        SMSType_isJumbo = true;
                        SMSType_isUnicode = true;
                        break;
                    }
                default:
                    {
                        // Thrown before any proxy exists. Send catches it and returns it as a KO
                        // result.
                        throw new Exception("Invalid Message Type");
                    }
            }

            // Here the field holds the full service URL, not the root, so every pass of the loop
            // reuses it as it is.
            _resellerWebServiceUrlRoot = System.IO.Path.Combine(System.Configuration.ConfigurationManager.AppSettings["ResellerLocation"], "SendSMS.asmx");


            for (int i = 0; i < item.Recipients.Count; i++)
            {
                // Each recipient gets a fresh proxy, disposed in its own finally, so a break out
                // of the loop still disposes the current one.
                Utility.SytaNor.Reseller.SendSMS.SendSMSWse ws = new Utility.SytaNor.Reseller.SendSMS.SendSMSWse();
                try
                {
                    ws.Url = _resellerWebServiceUrlRoot;
                    // The 30 minutes apply to each call. The calls run one after another, so with
                    // many recipients the whole job can take several times as long.
                    ws.Timeout = 1800000; //30 Minutes.
                    ws.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                    // This lifetime is 300 seconds, shorter than the 900 seconds set by the other
                    // senders.
                    ws.RequestSoapContext.Security.Timestamp.TtlInSeconds = 300;

                    XmlDocument output = new XmlDocument();
                    // Each call carries one recipient's mobile number, together with the same
                    // sender, text, flags and delivery time.
                    XmlNode node_output = ws.Send(item.Sender.From, isNumeric, ((User)item.Recipients[i]).PhoneMobile, item.Message, SMSType_isJumbo, SMSType_isUnicode, isMultipart, 1, item.DeliveryTime.Value);
                    output.LoadXml(node_output.OuterXml);
                    try
                    {
                        item.SpeditionResult = new Result("KO - 101 - " + output.SelectSingleNode("/SendSMS/Output/Error").InnerText);
                        unsuccess = true;
                        // Leaving the loop here leaves the recipients after this one unsent. Those
                        // before it have already been served, and the finally still disposes this
                        // proxy.
                        break;
                    }
                    catch (Exception)
                    {
                        // Nothing to do...
                    }

                    try
                    {
                        jobCode = output.SelectSingleNode("/SendSMS/Output/JobCode").InnerText;
                        // Appends rather than replaces: after two served recipients, JobCode reads
                        // "c1;c2;" following whatever the item held before.
                        item.JobCode = item.JobCode + jobCode + ";";
                        _recipientIndex = i;
                        item.SpeditionResult = new Result("OK");
                    }
                    catch (Exception)
                    {
                        item.SpeditionResult = new Result("KO - 282");
                        unsuccess = true;
                        break;
                    }
                }
                finally
                {
                    if (ws != null)
                    {
                        ws.Dispose();
                    }
                }
            }
            if (!unsuccess)
            {
                return new Result("OK");
            }
            else
            {
                return new Result("KO - Errore durante la spedizione");
            }
        }

        /// <summary>
        /// Sends all mobile numbers in one SendSMS2 call and stores the single returned job code on
        /// the item, replacing any earlier value. Flags and reply handling match SendWSEx, but a
        /// refusal fails the whole batch and no recipient index is reported.
        /// </summary>
        private Result SendWS(Sms item, UserAccount Account)
        {
            bool unsuccess = false;
            string jobCode = String.Empty;

            string[] recipients;
            bool SMSType_isJumbo = false;
            bool SMSType_isUnicode = false;

            bool is7bit = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sms/mode") == "7bit";
            bool isMultipart = item.MultiPart == true && is7bit == false && item.MultiPart == true;

            bool isNumeric = IsNumber(item.Sender.From);

            // The array keeps recipient order, one mobile number per entry.
            recipients = new string[item.Recipients.Count];

            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            for (int i = 0; i < item.Recipients.Count; i++)
            {
                recipients[i] = ((User)item.Recipients[i]).PhoneMobile;
            }

            switch (item.Quality)
            {
                case SMSType.Jumbo:
                    {
                        SMSType_isJumbo = true;
                        SMSType_isUnicode = false;
                        break;
                    }
                case SMSType.Normal:
                    {
                        SMSType_isJumbo = false;
                        SMSType_isUnicode = false;
                        break;
                    }
                case SMSType.Unicode:
                    {
                        SMSType_isJumbo = true;
                        SMSType_isUnicode = true;
                        break;
                    }
                default:
                    {
                        throw new Exception("Invalid Message Type");
                    }
            }

            Utility.SytaNor.Reseller.SendSMS.SendSMSWse ws = new Utility.SytaNor.Reseller.SendSMS.SendSMSWse();
            try
            {
                _resellerWebServiceUrlRoot = System.Configuration.ConfigurationManager.AppSettings["ResellerLocation"];

                ws.Url = System.IO.Path.Combine(_resellerWebServiceUrlRoot, "SendSMS.asmx");
                ws.Timeout = 1800000; //30 Minutes.
                ws.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                ws.RequestSoapContext.Security.Timestamp.TtlInSeconds = 900;

                XmlDocument output = new XmlDocument();
                // One batch call carries the whole number array, the text and the flags.
                XmlNode node_output = ws.SendSMS2(item.Sender.From, isNumeric, recipients, item.Message, SMSType_isJumbo, SMSType_isUnicode, isMultipart, item.DeliveryTime.Value);
                output.LoadXml(node_output.OuterXml);
                try
                {
                    item.SpeditionResult = new Result("KO - 101 - " + output.SelectSingleNode("/SendSMS/Output/Error").InnerText);
                    unsuccess = true;
                }
                catch (Exception)
                {
                    // Nothing to do...
                }

                try
                {
                    jobCode = output.SelectSingleNode("/SendSMS/Output/JobCode").InnerText;
                    // Replaces the job code, unlike SendWSEx, which appends one per recipient.
                    item.JobCode = jobCode;
                    item.SpeditionResult = new Result("OK");
                }
                catch (Exception)
                {
                    item.SpeditionResult = new Result("KO - 282");
                    unsuccess = true;
                }
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
            }
            if (!unsuccess)
            {
                return new Result("OK");
            }
            else
            {
                return new Result("KO - Errore durante la spedizione");
            }
        }

        /// <summary>
        /// Builds the SMS job data: account, sender text, numbered mobile numbers, message text,
        /// date, quality in upper case (Jumbo is written as "JUMBO") and a codec element. It is
        /// encoded into data.xml and compressed alone into Data.zip, as in the fax version.
        /// </summary>
        private FileInfo PrepareXml(Sms item, UserAccount Account)
        {
            XmlDocument document = new XmlDocument();
            XmlProcessingInstruction processingInstruction = document.CreateProcessingInstruction(
                "xml",
                "version='1.0' encoding='UTF-8'");

            XmlElement root = document.CreateElement("root");
            document.AppendChild(root);
            XmlNode rootNode = document.DocumentElement;

            XmlElement element = document.CreateElement("account");
            XmlElement elementChild = document.CreateElement("username");
            elementChild.InnerText = Account.Username;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("password");
            elementChild.InnerText = Account.Password;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("resellerCode");
            elementChild.InnerText = Account.ResellerCode;
            element.AppendChild(elementChild);
            rootNode.AppendChild(element);

            // For SMS the sender is one text element, the From value, instead of the fax header
            // with name and number.
            element = document.CreateElement("sender");
            element.InnerText = item.Sender.From;
            rootNode.AppendChild(element);

            element = document.CreateElement("recipients");
            for (int i = 0; i < item.Recipients.Count; i++)
            {
                elementChild = document.CreateElement("recipient");
                elementChild.SetAttribute("id", (i + 1).ToString());
                XmlElement textElement = document.CreateElement("destnumber");
                textElement.InnerText = ((User)item.Recipients[i]).PhoneMobile;
                elementChild.AppendChild(textElement);
                element.AppendChild(elementChild);
            }
            rootNode.AppendChild(element);

            element = document.CreateElement("text");
            element.InnerText = item.Message;
            rootNode.AppendChild(element);


            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            element = document.CreateElement("date");
            element.InnerText = item.DeliveryTime.ToString();
            rootNode.AppendChild(element);

            element = document.CreateElement("type");
            element.InnerText = item.Quality.ToString().ToUpper();
            rootNode.AppendChild(element);

            element = document.CreateElement("codec");
            string codec = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sms/mode");
            // Compared after ToLower, so "7BIT" also gives 7bit; any other mode gives 8bit. A
            // missing mode makes ToLower throw, and Send reports that as a KO result.
            if (codec.ToLower() == "7bit")
            {
                element.InnerText = "7bit";
            }
            else
            {
                element.InnerText = "8bit";
            }
            rootNode.AppendChild(element);

            if (IsAssemblyDebugBuild())
            {
                string completePath = Path.Combine(item.JobPath, "datanotcrypted.xml");
                File.WriteAllText(completePath, document.OuterXml);
            }


            string dataPath = Path.Combine(item.JobPath, "data.xml");
            File.WriteAllText(dataPath, global::SytaNor.Framework.Utility.IO.Crypt.Encode(document.OuterXml));
            FileInfo zipFile = global::SytaNor.Framework.Utility.IO.Compression.Compress(new FileAttachmentCollection(dataPath), item.JobPath, "Data.zip");
            return zipFile;
        }

        /// <summary>
        /// Takes the same settings, mail and routing steps as the fax Send. The mail lists the
        /// type, sender, text and SMS count, and only Data.zip is attached. Route "1" uses the
        /// per-recipient SendWSEx and appends "#" and the last served index to the result's
        /// Description. Route "2" sends the mail only when no recipient was served.
        /// </summary>
        public Result Send(Sms item, UserAccount Account)
        {
            string senderBCCEMailAddress = String.Empty;
            string senderMethod = String.Empty;
            int recipientIndex;
            try
            {
                // Applies the same BCC and send-method defaults as the fax Send. A failure here
                // returns the configuration KO result before any mail is created.
                if (String.IsNullOrEmpty(global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled")))
                {
                    global::SytaNor.Framework.Utility.SettingsManager.SetSetting(
                        "settings/sytanor/sentmessagesccnenabled",
                        Boolean.FalseString);
                }
                if (String.Compare(
                    global::SytaNor.Framework.Utility.SettingsManager.GetSetting(
                      "settings/sytanor/sentmessagesccnenabled"),
                    Boolean.TrueString,
                    true) == 0)
                {
                    senderBCCEMailAddress = global::SytaNor.Framework.Utility.SettingsManager.GetSetting(
                    "settings/sytanor/sentmessagesccn").Replace(" ", "");
                }

                senderMethod = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmethodtype");

                if (String.IsNullOrEmpty(senderMethod))
                {
                    global::SytaNor.Framework.Utility.SettingsManager.SetSetting("settings/sytanor/sentmethodtype", "1");
                    senderMethod = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmethodtype");
                }
            }
            catch (Exception ex)
            {
                return new Result("KO - Impossibile trovare il file relativo alle configurazioni. Contattare il supporto tecnico o riprovare più tardi.");
            }

            
            // Unlike fax, letter and voice, the KO text here names the missing SMS mail service
            // setting.
            if (String.IsNullOrEmpty(_resellerEMailSmsService))
            {
                return new Result("KO - Manca un parametro obbligatorio nella configurazione dell'applicazione (sms email service)");
            }

            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            // Created outside the try below, so a null Folder throws to the caller.
            _mailItem = (MailItem)_folder.Items.Add(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
            _mailItem.BodyFormat = OlBodyFormat.olFormatHTML;

            _mailItem.HTMLBody += "<style>\r\n";
            _mailItem.HTMLBody += "body { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
            _mailItem.HTMLBody += "div { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
            _mailItem.HTMLBody += "h1 { font-family: Calibri, Arial, Helvetica, Verdana; text-align: center; font-size: 22;}\r\n";
            _mailItem.HTMLBody += ".titolo{ font-weight: bold; width: 150px}\r\n";
            _mailItem.HTMLBody += "</style>\r\n";
            _mailItem.HTMLBody += "<h1> Spedizione SMS </h1>\r\n";
            _mailItem.HTMLBody += "<div class='DatiMittente'>\r\n";
            _mailItem.HTMLBody += "<span class='titolo'>Da: </span>\r\n";
            _mailItem.HTMLBody += "<span class='valore'>\r\n";
            _mailItem.HTMLBody += item.Sender.From;
            _mailItem.HTMLBody += "</span></div>\r\n";
            _mailItem.Subject = "Sms - Code: " + item.LocalCode;
            _mailItem.HTMLBody += "<div name = 'DatiRecipient'>\r\n";
            _mailItem.HTMLBody += "<span class='titolo'>A: </span><span class='valore'>\r\n";
            // Counts the recipients while listing them, for the SMS total below.
            int recipientsCount = 0;
            foreach (Recipient recipient in item.Recipients)
            {
                _mailItem.HTMLBody += ((User)recipient).PhoneMobile;
                _mailItem.HTMLBody += ", ";
                ++recipientsCount;

            }
            // Removes the trailing ", " after the last number, as in the fax body.
            _mailItem.HTMLBody = _mailItem.HTMLBody.Remove(_mailItem.HTMLBody.Length - 2);
            _mailItem.HTMLBody += "</span></div>\r\n";
            _mailItem.HTMLBody += "<div name = 'TipoMessaggio'>\r\n";
            _mailItem.HTMLBody += "<span class='titolo'>Tipo del Messaggio: </span><span class='valore'>\r\n";
            _mailItem.HTMLBody += item.Quality.ToString();
            _mailItem.HTMLBody += "</span></div>\r\n";
            _mailItem.HTMLBody += "<div name = 'OraSpedizione'>\r\n";
            _mailItem.HTMLBody += "<span class='titolo'>Data e Ora di Invio: </span><span class='valore'>\r\n";
            _mailItem.HTMLBody += item.DeliveryTime.Value.ToString("dddddd dd MMMMM yyyy, HH:mm:ss");
            _mailItem.HTMLBody += "</span></div>\r\n";
            _mailItem.HTMLBody += "<div name = 'MittenteMessaggio'>\r\n";
            _mailItem.HTMLBody += "<span class='titolo'>Mittente del Messaggio: </span><span class='valore'>\r\n";
            _mailItem.HTMLBody += item.Sender.From;
            _mailItem.HTMLBody += "</span></div>\r\n";
            _mailItem.HTMLBody += "<div name = 'TestoMessaggio'>\r\n";
            _mailItem.HTMLBody += "<span class='titolo'>Testo del Messaggio: </span><span class='valore'>\r\n";
            _mailItem.HTMLBody += item.Message;
            _mailItem.HTMLBody += "</span></div>\r\n";
            _mailItem.HTMLBody += "<div name = 'NumeroSms'>\r\n";
            _mailItem.HTMLBody += "<span class='titolo'>Numero di SMS: </span><span class='valore'>\r\n";
            // Total SMS equals recipients times SMS per message: four recipients of a message that
            // needs 2 SMS show 8.
            _mailItem.HTMLBody += Convert.ToString(recipientsCount * item.NumberOfSms);
            _mailItem.HTMLBody += "</span></div>\r\n";
            _mailItem.HTMLBody += "<div name = 'CodiceSms'>\r\n";
            _mailItem.HTMLBody += "<span class='titolo'>Codice SMS: </span><span class='valore'>\r\n";
            _mailItem.HTMLBody += item.LocalCode;
            _mailItem.HTMLBody += "</span></div>\r\n";
            try
            {
                // SMS jobs carry only Data.zip; there is no Attachments.zip.
                FileInfo fileInfo = PrepareXml(item, Account);
                _mailItem.Attachments.Add(
                    fileInfo.FullName, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, String.Empty);

                // Route "1" starts at 0, so "#0" is reported both when only the first recipient
                // was served and when none was. Route "2" sets -1 to tell these apart.
                recipientIndex = 0;
                switch (senderMethod)
                {
                    // Mail only: the mail with Data.zip goes to the SMS service and nothing is
                    // sent through the web service.
                    case "0":
                        _mailItem.To = _resellerEMailSmsService;
                        _mailItem.BCC = senderBCCEMailAddress;
                        _mailItem.Send();
                        return new Result("OK - email");
                    case "1":
                        
                        Result resultWS;

                        try
                        {
                            resultWS = SendWSEx(item, Account, ref recipientIndex);
                            // "#" and the index are appended to the Description after the result
                            // is built, for example "#2" when the third recipient was the last one
                            // served.
                            resultWS.Description += "#" + recipientIndex;
                        }
                        catch (Exception exceptionWS)
                        {
                            resultWS = new Result("KO - " + exceptionWS.ToString());
                            // The index is still current here, because SendWSEx wrote it through
                            // the ref parameter before throwing.
                            resultWS.Description = "Non è stato possibile contattare il server. Controllare la connessione ad Internet o riprovare più tardi.#" + recipientIndex;
                            resultWS.JobDone = Result.SpeditionResultType.NotDone;
                        }
                        

                        // When every recipient was served, the mail goes to a fixed recipient
                        // other than the SMS service, so only the BCC copy is kept and the job is
                        // not submitted again.
                        if (resultWS.JobDone == Result.SpeditionResultType.Done)
                        {
                            _mailItem.To = "trash@relay.example";
                            _mailItem.BCC = senderBCCEMailAddress;
                            _mailItem.Send();
                            return new Result("OK - webservice");
                        }
                        return resultWS;
                    case "2":
                    default:

                        Result resultFallback;

                        // Stays -1 until the web service has served a recipient.
                        recipientIndex = -1;
                        try
                        {
                            resultFallback = SendWSEx(item, Account, ref recipientIndex);
                        }
                        catch (Exception exceptionFallback)
                        {
                            resultFallback = new Result("KO - " + exceptionFallback.ToString());
                            resultFallback.Description = "Non è stato possibile contattare il server. Controllare la connessione ad Internet o riprovare più tardi.";
                            resultFallback.JobDone = Result.SpeditionResultType.NotDone;
                        }

                        if (resultFallback.JobDone == Result.SpeditionResultType.Done)
                        {
                            _mailItem.To = "trash@relay.example";
                            _mailItem.BCC = senderBCCEMailAddress;
                            _mailItem.Send();
                            return new Result("OK - webservice");
                        }
                        // The e-mail carries the whole job, so it is not sent once a recipient is served.
                        if (recipientIndex > -1)
                        {
                            return resultFallback;
                        }
                        // Reached only when no recipient was served, so the mail does not repeat
                        // messages the web service already delivered.
                        _mailItem.To = _resellerEMailSmsService;
                        _mailItem.BCC = senderBCCEMailAddress;
                        _mailItem.Send();
                        return new Result("OK - email");
                }
            }
            catch (Exception exSend)
            {
                return new Result("KO - " + exSend.ToString());
            }
        } 
        
        #endregion

        #region Send Letter methods

        /// <summary>
        /// Sends a letter job in one SendLetter call. The call carries a recipients document, a
        /// matching document of sender copies, the print options, the stamp type name, the
        /// first-page text, the mail-merge flag and the delivery time, with every attachment
        /// uploaded as DIME. Reply handling matches the fax version, with both the error and the
        /// job code read under /Send/Output.
        /// </summary>
        public Result SendWS(Letter item, UserAccount Account)
        {
            bool unsuccess = false;

            string jobCode = String.Empty;
            // Built before the proxy and outside the try, so a recipient that is not a User throws
            // before any proxy exists.
            XmlDocument recipients = CreateLetterRecipientsXML(item.Recipients);
            // The sender is repeated once per recipient, so both documents carry the same ids 1 to
            // n.
            XmlDocument sender = CreateLetterSenderXML(item.Sender, item.Recipients.Count);

            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            Utility.SytaNor.Reseller.SendLetter.SendEvteRexse ws = new Utility.SytaNor.Reseller.SendLetter.SendEvteRexse();

            try
            {
                _resellerWebServiceUrlRoot = System.Configuration.ConfigurationManager.AppSettings["ResellerLocation"];

                ws.Url = System.IO.Path.Combine(_resellerWebServiceUrlRoot, "SendLetter.asmx");

                foreach (FileAttachment file in item.Attachments)
                {
                    Microsoft.Web.Services2.Dime.DimeAttachment attachment = new Microsoft.Web.Services2.Dime.DimeAttachment(
                        "application/sytanor",
                        Microsoft.Web.Services2.Dime.TypeFormat.Unknown,
                        file.CompletePath);
                    attachment.Id = file.Name;
                    ws.RequestSoapContext.Attachments.Add(attachment);
                }
                
                // Sets a 20-minute timeout for the upload of the letter files.
                ws.Timeout = 1200000; //20 Minutes.
                ws.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                ws.RequestSoapContext.Security.Timestamp.TtlInSeconds = 900;

                XmlDocument output = new XmlDocument();
                XmlNode node_output = ws.Send(
                    sender,
                    recipients,
                    item.OnlyFrontPrint,
                    item.ColorPrint,
                    item.StampType.ToString(),
                    item.FirstPageText,
                    item.MailMerge,
                    item.DeliveryTime.Value);

                output.LoadXml(node_output.OuterXml);
                try
                {
                    // An error text gives "KO - 101 - " plus that text. As in the fax version, a
                    // missing error node counts as success here.
                    item.SpeditionResult = new Result("KO - 101 - " + output.SelectSingleNode("/Send/Output/Error").InnerText);
                    unsuccess = true;
                }
                catch (Exception)
                {
                    // Nothing to do...
                }
                try
                {
                    jobCode = output.SelectSingleNode("/Send/Output/JobCode").InnerText;
                    // A single job code covers the whole letter job and replaces any earlier
                    // value.
                    item.JobCode = jobCode;
                    item.SpeditionResult = new Result("OK");
                }
                catch (Exception)
                {
                    item.SpeditionResult = new Result("KO - 282");
                    unsuccess = true;
                }
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
            }
            if (!unsuccess)
            {
                return new Result("OK");
            }
            else
            {
                return new Result("KO - Errore durante la spedizione");
            }
        }

        /// <summary>
        /// Writes the full postal data of the sender and of each numbered recipient, the attachment
        /// names, the first-page text, the date and the print options. It is encoded into data.xml
        /// and compressed alone into Data.zip.
        /// </summary>
        private FileInfo PrepareXml(Letter item, UserAccount Account)
        {
            XmlDocument document = new XmlDocument();
            XmlProcessingInstruction processingInstruction = document.CreateProcessingInstruction(
                "xml",
                "version='1.0' encoding='UTF-8'");

            XmlElement root = document.CreateElement("root");
            document.AppendChild(root);
            XmlNode rootNode = document.DocumentElement;

            XmlElement element = document.CreateElement("account");
            XmlElement elementChild = document.CreateElement("username");
            elementChild.InnerText = Account.Username;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("password");
            elementChild.InnerText = Account.Password;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("resellerCode");
            elementChild.InnerText = Account.ResellerCode;
            element.AppendChild(elementChild);
            rootNode.AppendChild(element);

            // The sender's house number goes into "number", separate from the street.
            element = document.CreateElement("sender");
            elementChild = document.CreateElement("company");
            elementChild.InnerText = item.Sender.Company;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("firstname");
            elementChild.InnerText = item.Sender.FirstName;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("lastname");
            elementChild.InnerText = item.Sender.LastName;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("street");
            elementChild.InnerText = item.Sender.Address;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("number");
            elementChild.InnerText = item.Sender.HouseNumber;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("cap");
            elementChild.InnerText = item.Sender.Zip;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("city");
            elementChild.InnerText = item.Sender.City;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("state");
            elementChild.InnerText = item.Sender.State;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("country");
            elementChild.InnerText = item.Sender.Country;
            element.AppendChild(elementChild);
            rootNode.AppendChild(element);

            element = document.CreateElement("recipients");
            for (int i = 0; i < item.Recipients.Count; i++)
            {
                elementChild = document.CreateElement("recipient");
                elementChild.SetAttribute("id", (i + 1).ToString());
                XmlElement textElement = document.CreateElement("company");
                textElement.InnerText = ((User)item.Recipients[i]).CompanyName;
                elementChild.AppendChild(textElement);
                textElement = document.CreateElement("firstname");
                textElement.InnerText = ((User)item.Recipients[i]).FirstName;
                elementChild.AppendChild(textElement);
                textElement = document.CreateElement("lastname");
                textElement.InnerText = ((User)item.Recipients[i]).LastName;
                elementChild.AppendChild(textElement);
                textElement = document.CreateElement("street");
                textElement.InnerText = ((User)item.Recipients[i]).Address;
                elementChild.AppendChild(textElement);
                textElement = document.CreateElement("number");
                textElement.InnerText = ((User)item.Recipients[i]).HouseNumber;
                elementChild.AppendChild(textElement);
                textElement = document.CreateElement("cap");
                textElement.InnerText = ((User)item.Recipients[i]).Zip;
                elementChild.AppendChild(textElement);
                textElement = document.CreateElement("city");
                textElement.InnerText = ((User)item.Recipients[i]).City;
                elementChild.AppendChild(textElement);
                textElement = document.CreateElement("state");
                textElement.InnerText = ((User)item.Recipients[i]).State;
                elementChild.AppendChild(textElement);
                textElement = document.CreateElement("country");
                textElement.InnerText = ((User)item.Recipients[i]).Country;
                elementChild.AppendChild(textElement);
                element.AppendChild(elementChild);
            }
            rootNode.AppendChild(element);

            element = document.CreateElement("attachments");
            for (int i = 0; i < item.Attachments.Count; i++)
            {
                elementChild = document.CreateElement("attachment");
                elementChild.InnerText = item.Attachments[i].Name;
                element.AppendChild(elementChild);
            }
            rootNode.AppendChild(element);

            element = document.CreateElement("text");
            element.InnerText = item.FirstPageText;
            rootNode.AppendChild(element);

            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            element = document.CreateElement("date");
            element.InnerText = item.DeliveryTime.ToString();
            rootNode.AppendChild(element);

            element = document.CreateElement("options");
            elementChild = document.CreateElement("type");
            // The type is "1" for front-only printing and color is "1" for color printing;
            // otherwise each is "0". The stamp is the enum name in upper case.
            elementChild.InnerText = item.OnlyFrontPrint ? "1" : "0";
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("color");
            elementChild.InnerText = item.ColorPrint ? "1" : "0";
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("stamp");
            elementChild.InnerText = item.StampType.ToString().ToUpper();
            element.AppendChild(elementChild);

            rootNode.AppendChild(element);

            if (IsAssemblyDebugBuild())
            {
                string completePath = Path.Combine(item.JobPath, "datanotcrypted.xml");
                File.WriteAllText(completePath, document.OuterXml);
            }


            string dataPath = Path.Combine(item.JobPath, "data.xml");
            File.WriteAllText(dataPath, global::SytaNor.Framework.Utility.IO.Crypt.Encode(document.OuterXml));
            FileInfo zipFile = global::SytaNor.Framework.Utility.IO.Compression.Compress(new FileAttachmentCollection(dataPath), item.JobPath, "Data.zip");
            return zipFile;
        }

        /// <summary>
        /// Takes the same settings, mail and routing steps as the fax Send. The mail shows full
        /// postal addresses, the stamp, the print options and the first-page text. Data.zip is
        /// attached, plus Attachments.zip when there are files.
        /// </summary>
        public Result Send(Letter item, UserAccount Account)
        {
            string senderBCCEMailAddress = String.Empty;
            string senderMethod = String.Empty;

            try
            {
                if (String.IsNullOrEmpty(global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled")))
                {
                    global::SytaNor.Framework.Utility.SettingsManager.SetSetting(
                        "settings/sytanor/sentmessagesccnenabled",
                        Boolean.FalseString);
                }
                if (String.Compare(
                    global::SytaNor.Framework.Utility.SettingsManager.GetSetting(
                      "settings/sytanor/sentmessagesccnenabled"),
                    Boolean.TrueString, true) == 0)
                {
                    senderBCCEMailAddress = global::SytaNor.Framework.Utility.SettingsManager.GetSetting(
                    "settings/sytanor/sentmessagesccn").Replace(" ", "");
                }

                senderMethod = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmethodtype");

                if (String.IsNullOrEmpty(senderMethod))
                {
                    global::SytaNor.Framework.Utility.SettingsManager.SetSetting("settings/sytanor/sentmethodtype", "1");
                    senderMethod = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmethodtype");
                }
            }
            catch (Exception ex)
            {
                return new Result("KO - Impossibile trovare il file relativo alle configurazioni. Contattare il supporto tecnico o riprovare più tardi.");
            }
            

            if (String.IsNullOrEmpty(_resellerEMailLetterService))
            {
                return new Result("KO - Needed Email address for letter email service in app.config.");
            }

            // Set before the body and before PrepareXml, so every part of the job uses the same
            // time.
            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            // Created outside the try below, so a null Folder throws to the caller.
            _mailItem = (MailItem)_folder.Items.Add(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
            _mailItem.BodyFormat = OlBodyFormat.olFormatHTML;

            _mailItem.HTMLBody += "<style>\r\n";
            _mailItem.HTMLBody += "body { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
            _mailItem.HTMLBody += "div { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
            _mailItem.HTMLBody += "h1 { font-family: Calibri, Arial, Helvetica, Verdana; text-align: center; font-size: 22;}\r\n";
            _mailItem.HTMLBody += ".titolo{ font-weight: bold; width: 150px}\r\n";
            _mailItem.HTMLBody += "</style>\r\n";
            _mailItem.HTMLBody += "<h1> Spedizione Lettera </h1>";
            _mailItem.HTMLBody += "<div class='DatiMittente'>";
            _mailItem.HTMLBody += "<span class='titolo'>Da: <br/></span>";
            _mailItem.HTMLBody += "<span class='valore'>";
            _mailItem.HTMLBody += item.Sender.CompleteName + "<br/>";
            _mailItem.HTMLBody += item.Sender.Address + " " + item.Sender.HouseNumber + "<br/>";
            _mailItem.HTMLBody += item.Sender.Zip + " " + item.Sender.City + " " + item.Sender.State + "<br/>";
            _mailItem.HTMLBody += item.Sender.Country + "<br/><br/>";
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.To = _resellerEMailLetterService;
            _mailItem.Subject = "Letter - Code: " + item.LocalCode;
            _mailItem.BCC = senderBCCEMailAddress;
            _mailItem.HTMLBody += "<div name = 'DatiRecipient'>";
            _mailItem.HTMLBody += "<span class='titolo'>A: <br/></span><span class='valore'>";
            // Each recipient takes four lines: name, street with number, zip with city and
            // province, and country, followed by a blank line.
            foreach (Recipient recipent in item.Recipients)
            {
                _mailItem.HTMLBody += ((User)recipent).CompleteName + "<br/>";
                _mailItem.HTMLBody += ((User)recipent).Address + " " + ((User)recipent).HouseNumber + "<br/>";
                _mailItem.HTMLBody += ((User)recipent).Zip + " " + ((User)recipent).City + " " + ((User)recipent).State + "<br/>";
                _mailItem.HTMLBody += ((User)recipent).Country + "<br/><br/>";
            }
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.HTMLBody += "<div name = 'TipoLettera'>";
            _mailItem.HTMLBody += "<span class='titolo'>Tipo della Lettera: </span><span class='valore'>";
            // Only the RACCOMANDATAAR stamp gets a spelled-out label; other stamps show their enum
            // name as is.
            _mailItem.HTMLBody += item.StampType.ToString().ToUpper() == "RACCOMANDATAAR" ? "Raccomandata A.R." : item.StampType.ToString();
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.HTMLBody += "<div name = 'FronteRetro'>";
            _mailItem.HTMLBody += "<span class='titolo'>Fronte-Retro: </span><span class='valore'>";
            // "Fronte-Retro" reads "no" when printing only the front and "si" otherwise. The color
            // line below reads "si" when ColorPrint is true.
            if (item.OnlyFrontPrint)
            {
                _mailItem.HTMLBody += "no";
            }
            else
            {
                _mailItem.HTMLBody += "si";
            }
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.HTMLBody += "<div name = 'Colori'>";
            _mailItem.HTMLBody += "<span class='titolo'>Colori: </span><span class='valore'>";
            if (item.ColorPrint)
            {
                _mailItem.HTMLBody += "si";
            }
            else
            {
                _mailItem.HTMLBody += "no";
            }
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.HTMLBody += "<div name = 'OraSpedizione'>";
            _mailItem.HTMLBody += "<span class='titolo'>Data e Ora di Invio: </span><span class='valore'>";
            _mailItem.HTMLBody += item.DeliveryTime.Value.ToString("dddddd dd MMMMM yyyy, HH:mm:ss");
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.HTMLBody += "<div name = 'TestoPrimaPagina'>";
            _mailItem.HTMLBody += "<span class='titolo'>Testo della Prima Pagina: </span><span class='valore'>";
            _mailItem.HTMLBody += item.FirstPageText;
            _mailItem.HTMLBody += "</span></div>";
            if (item.Attachments != null && item.Attachments.Count > 0)
            {
                _mailItem.HTMLBody += "<div class='Allegati'><span class='titolo'>File Allegati: </span><span class='valore'>";
                foreach (FileAttachment attach in item.Attachments)
                {
                    _mailItem.HTMLBody += attach.CompletePath + " , ";
                }
                // Cuts the trailing " , " after the last attachment path, as in the fax body.
                _mailItem.HTMLBody = _mailItem.HTMLBody.Remove(_mailItem.HTMLBody.Length - 3);
                _mailItem.HTMLBody += "</span></div>";
            }
            _mailItem.HTMLBody += "<div name = 'CodiceLettera'>";
            _mailItem.HTMLBody += "<span class='titolo'>Codice Lettera: </span><span class='valore'>";
            _mailItem.HTMLBody += item.LocalCode;
            _mailItem.HTMLBody += "</span></div>";
            try
            {
                FileInfo fileInfo = PrepareXml(item, Account);
                _mailItem.Attachments.Add(
                    fileInfo.FullName, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, String.Empty);

                if (item.Attachments.Count > 0)
                {
                    _mailItem.Attachments.Add(
                        global::SytaNor.Framework.Utility.IO.Compression.Compress(
                        item.Attachments,
                        item.JobPath,
                        "Attachments.zip",
                        Account.Password).FullName,
                        Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, String.Empty);
                }
                // Routes by the send-method setting, as in the fax Send: mail only, web service
                // only, or web service with mail fallback.
                switch (senderMethod)
                {
                    case "0":
                        _mailItem.To = _resellerEMailLetterService;
                        _mailItem.BCC = senderBCCEMailAddress;
                        _mailItem.Send();
                        return new Result("OK - email");
                    case "1":

                        Result resultWS;

                        try
                        {
                            resultWS = SendWS(item, Account);
                        }
                        catch (Exception exceptionWS)
                        {
                            resultWS = new Result("KO - " + exceptionWS.ToString());
                            resultWS.Description = "Non è stato possibile contattare il server. Controllare la connessione ad Internet o riprovare più tardi.";
                            resultWS.JobDone = Result.SpeditionResultType.NotDone;
                        }

                        // When the web service took the letter, the mail goes to a fixed recipient
                        // other than the letter service, so the job is not submitted by mail as
                        // well.
                        if (resultWS.JobDone == Result.SpeditionResultType.Done)
                        {
                            _mailItem.To = "trash@relay.example";
                            _mailItem.BCC = senderBCCEMailAddress;
                            _mailItem.Send();
                            return new Result("OK - webservice");
                        }
                        return resultWS;
                    case "2":
                    default:

                        Result resultFallback;

                        try
                        {
                            resultFallback = SendWS(item, Account);
                        }
                        catch (Exception exceptionFallback)
                        {
                            resultFallback = new Result("KO - " + exceptionFallback.ToString());
                            resultFallback.Description = "Non è stato possibile contattare il server. Controllare la connessione ad Internet o riprovare più tardi.";
                            resultFallback.JobDone = Result.SpeditionResultType.NotDone;
                        }

                        if (resultFallback.JobDone == Result.SpeditionResultType.Done)
                        {
                            _mailItem.To = "trash@relay.example";
                            _mailItem.BCC = senderBCCEMailAddress;
                            _mailItem.Send();
                            return new Result("OK - webservice");
                        }
                        // Reached whenever the web service result is not Done; the mail then
                        // carries the letter job to the letter service.
                        _mailItem.To = _resellerEMailLetterService;
                        _mailItem.BCC = senderBCCEMailAddress;
                        _mailItem.Send();
                        return new Result("OK - email");
                }
            }
            catch (Exception ex)
            {
                return new Result("KO - " + ex.ToString());
            }
        }       

        #endregion

        #region Send Phone methods

        /// <summary>
        /// Places one SendPhone call per recipient's mobile number with the text-to-speech message,
        /// uploading every attachment again on each call. As in the SMS version, it stops at the
        /// first refusal, appends each job code followed by ";", and records the last served index
        /// through the ref parameter.
        /// </summary>
        public Result SendWSEx(Voice item, UserAccount Account, ref int _recipientIndex)
        {
            bool unsuccess = false;
            string jobCode = String.Empty;

            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            // The field holds the full service URL, which every pass of the loop reuses.
            _resellerWebServiceUrlRoot = System.IO.Path.Combine(System.Configuration.ConfigurationManager.AppSettings["ResellerLocation"], "SendPhone.asmx");

            for (int i = 0; i < item.Recipients.Count; i++)
            {
                User recipient = (User)item.Recipients[i];
                Utility.SytaNor.Reseller.SendPhone.SendPhoneWse ws = new Utility.SytaNor.Reseller.SendPhone.SendPhoneWse();
                try
                {
                    ws.Url = _resellerWebServiceUrlRoot;
                    // Each proxy is new, so the files are added again for every recipient: three
                    // recipients and two files upload six attachments in all.
                    foreach (FileAttachment file in item.Attachments)
                    {
                        Microsoft.Web.Services2.Dime.DimeAttachment attachment = new Microsoft.Web.Services2.Dime.DimeAttachment(
                            "application/sytanor",
                            Microsoft.Web.Services2.Dime.TypeFormat.Unknown,
                            file.CompletePath);
                        attachment.Id = file.Name;
                        ws.RequestSoapContext.Attachments.Add(attachment);
                    }
                    
                    ws.Timeout = 1200000; //20 Minutes.
                    ws.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                    ws.RequestSoapContext.Security.Timestamp.TtlInSeconds = 900;

                    XmlDocument output = new XmlDocument();
                    // Only the mobile number is used here, whatever RecipientPhoneType selects for
                    // the job data in PrepareXml.
                    XmlNode node_output = ws.Send(recipient.PhoneMobile, item.TextToSpeechMessage, true, item.DeliveryTime.Value);

                    output.LoadXml(node_output.OuterXml);
                    try
                    {
                        item.SpeditionResult = new Result("KO - 101 - " + output.SelectSingleNode("/SendPhone/Output/Error").InnerText);
                        unsuccess = true;
                        // Stops the loop at the first error; the finally still disposes this
                        // recipient's proxy.
                        break;
                    }
                    catch (Exception)
                    {
                        // Nothing to do...
                    }
                    try
                    {
                        jobCode = output.SelectSingleNode("/SendPhone/Output/JobCode").InnerText;
                        // Appends: after two served recipients, JobCode reads "c1;c2;" following
                        // whatever it held before.
                        item.JobCode = item.JobCode + jobCode + ";";
                        _recipientIndex = i;
                        item.SpeditionResult = new Result("OK");
                    }
                    catch (Exception)
                    {
                        item.SpeditionResult = new Result("KO - 282");
                        unsuccess = true;
                        break;
                    }
                }
                finally
                {
                    if (ws != null)
                    {
                        ws.Dispose();
                    }
                }
            }
            if (!unsuccess)
            {
                return new Result("OK");
            }
            else
            {
                return new Result("KO - Errore durante la spedizione");
            }
        }
        
        /// <summary>
        /// Sends to all recipients in one SendPhone call, with the mobile numbers joined into a
        /// single string and ";" after each: numbers A and B become "A;B;". The single returned job
        /// code replaces any earlier value on the item.
        /// </summary>
        public Result SendWS(Voice item, UserAccount Account)
        {
            bool unsuccess = false;

            string recipients = String.Empty;

            string jobCode = String.Empty;

            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            Utility.SytaNor.Reseller.SendPhone.SendPhoneWse ws = new Utility.SytaNor.Reseller.SendPhone.SendPhoneWse();
            try
            {
                _resellerWebServiceUrlRoot = System.Configuration.ConfigurationManager.AppSettings["ResellerLocation"];

                ws.Url = System.IO.Path.Combine(_resellerWebServiceUrlRoot, "SendPhone.asmx");

                foreach (FileAttachment file in item.Attachments)
                {
                    Microsoft.Web.Services2.Dime.DimeAttachment attachment = new Microsoft.Web.Services2.Dime.DimeAttachment(
                        "application/sytanor",
                        Microsoft.Web.Services2.Dime.TypeFormat.Unknown,
                        file.CompletePath);
                    attachment.Id = file.Name;
                    ws.RequestSoapContext.Attachments.Add(attachment);
                }
                

                foreach (Recipient rec in item.Recipients)
                {
                    // The trailing ";" stays on the last number too; the string is passed as it
                    // is.
                    recipients += ((User)rec).PhoneMobile;
                    recipients += ";";
                }

                ws.Timeout = 1200000; //20 Minutes.
                ws.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                ws.RequestSoapContext.Security.Timestamp.TtlInSeconds = 900;

                XmlDocument output = new XmlDocument();
                XmlNode node_output = ws.Send(recipients, item.TextToSpeechMessage, true, item.DeliveryTime.Value);


                output.LoadXml(node_output.OuterXml);
                try
                {
                    item.SpeditionResult = new Result("KO - 101 - " + output.SelectSingleNode("/SendPhone/Output/Error").InnerText);
                    unsuccess = true;
                }
                catch (Exception)
                {
                    // Nothing to do...
                }

                try
                {
                    jobCode = output.SelectSingleNode("/SendPhone/Output/JobCode").InnerText;
                    // A single job code covers the whole batch.
                    item.JobCode = jobCode;
                    item.SpeditionResult = new Result("OK");
                }
                catch (Exception)
                {
                    item.SpeditionResult = new Result("KO - 282");
                    unsuccess = true;
                }
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
            }
            if (!unsuccess)
            {
                return new Result("OK");
            }
            else
            {
                return new Result("KO - Errore durante la spedizione");
            }
        }

        /// <summary>
        /// Lists the numbers selected by RecipientPhoneType and numbers them across all recipients;
        /// empty numbers are skipped and take no id. Example with All: a recipient with home and
        /// mobile numbers gets ids 1 and 2, and a next recipient with only a work number gets id 3.
        /// It also writes the attachment names, the text-to-speech message and the date, then
        /// encodes and zips the XML as the other versions do.
        /// </summary>
        private FileInfo PrepareXml(Voice item, UserAccount Account)
        {
            XmlDocument document = new XmlDocument();
            XmlProcessingInstruction processingInstruction = document.CreateProcessingInstruction(
                "xml",
                "version='1.0' encoding='UTF-8'");

            XmlElement root = document.CreateElement("root");
            document.AppendChild(root);
            XmlNode rootNode = document.DocumentElement;

            XmlElement element = document.CreateElement("account");
            XmlElement elementChild = document.CreateElement("username");
            elementChild.InnerText = Account.Username;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("password");
            elementChild.InnerText = Account.Password;
            element.AppendChild(elementChild);
            elementChild = document.CreateElement("resellerCode");
            elementChild.InnerText = Account.ResellerCode;
            element.AppendChild(elementChild);
            rootNode.AppendChild(element);

            element = document.CreateElement("recipients");
            // Counts the numbers written, not the recipients, so ids stay consecutive when a
            // number is missing.
            int destNo = 0;
            for (int i = 0; i < item.Recipients.Count; i++)
            {
                // Home numbers are taken for Home, HomeMobile, BothMobile and All.
                if (item.RecipientPhoneType == RecipientPhoneTypes.Home || item.RecipientPhoneType == RecipientPhoneTypes.HomeMobile || item.RecipientPhoneType == RecipientPhoneTypes.BothMobile || item.RecipientPhoneType == RecipientPhoneTypes.All)
                {
                    if (!String.IsNullOrEmpty(((User)item.Recipients[i]).PhoneHome))
                    {
                        elementChild = document.CreateElement("recipient");
                        elementChild.SetAttribute("id", (destNo + 1).ToString());
                        XmlElement textElement = document.CreateElement("destnumber");
                        textElement.InnerText = ((User)item.Recipients[i]).PhoneHome;
                        elementChild.AppendChild(textElement);
                        element.AppendChild(elementChild);
                        ++destNo;
                    }
                }
                // Work numbers are taken for Work, WorkMobile, BothMobile and All.
                if (item.RecipientPhoneType == RecipientPhoneTypes.Work || item.RecipientPhoneType == RecipientPhoneTypes.WorkMobile || item.RecipientPhoneType == RecipientPhoneTypes.BothMobile || item.RecipientPhoneType == RecipientPhoneTypes.All)
                {
                    if (!String.IsNullOrEmpty(((User)item.Recipients[i]).PhoneWork))
                    {
                        elementChild = document.CreateElement("recipient");
                        elementChild.SetAttribute("id", (destNo + 1).ToString());
                        XmlElement textElement = document.CreateElement("destnumber");
                        textElement.InnerText = ((User)item.Recipients[i]).PhoneWork;
                        elementChild.AppendChild(textElement);
                        element.AppendChild(elementChild);
                        ++destNo;
                    }
                }
                // Mobile numbers are taken for Mobile, HomeMobile, WorkMobile and All. BothMobile
                // is not in this list, so it yields home and work numbers only.
                if (item.RecipientPhoneType == RecipientPhoneTypes.Mobile || item.RecipientPhoneType == RecipientPhoneTypes.HomeMobile || item.RecipientPhoneType == RecipientPhoneTypes.WorkMobile || item.RecipientPhoneType == RecipientPhoneTypes.All)
                {
                    if (!String.IsNullOrEmpty(((User)item.Recipients[i]).PhoneMobile))
                    {
                        elementChild = document.CreateElement("recipient");
                        elementChild.SetAttribute("id", (destNo + 1).ToString());
                        XmlElement textElement = document.CreateElement("destnumber");
                        textElement.InnerText = ((User)item.Recipients[i]).PhoneMobile;
                        elementChild.AppendChild(textElement);
                        element.AppendChild(elementChild);
                        ++destNo;
                    }
                }
            }
            rootNode.AppendChild(element);

            element = document.CreateElement("attachments");
            for (int i = 0; i < item.Attachments.Count; i++)
            {
                elementChild = document.CreateElement("attachment");
                elementChild.InnerText = item.Attachments[i].Name;
                element.AppendChild(elementChild);
            }
            rootNode.AppendChild(element);


            // The text the service turns into speech goes in its own tts element.
            element = document.CreateElement("tts");
            element.InnerText = item.TextToSpeechMessage;
            rootNode.AppendChild(element);

            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }

            element = document.CreateElement("date");
            element.InnerText = item.DeliveryTime.ToString();
            rootNode.AppendChild(element);

            if (IsAssemblyDebugBuild())
            {
                string completePath = Path.Combine(item.JobPath, "datanotcrypted.xml");
                File.WriteAllText(completePath, document.OuterXml);
            }


            string dataPath = Path.Combine(item.JobPath, "data.xml");
            File.WriteAllText(dataPath, global::SytaNor.Framework.Utility.IO.Crypt.Encode(document.OuterXml));
            FileInfo zipFile = global::SytaNor.Framework.Utility.IO.Compression.Compress(new FileAttachmentCollection(dataPath), item.JobPath, "Data.zip");
            return zipFile;
        }

        /// <summary>
        /// Takes the same settings, mail and attachment steps as the fax Send. Route "1" uses the
        /// per-recipient SendWSEx and appends "#" and the last served index to the Description.
        /// Route "2" uses the batch SendWS and has no recipient-index check, so the mail goes out
        /// whenever that single call is not Done.
        /// </summary>
        public Result Send(Voice item, UserAccount Account)
        {
            string senderBCCEMailAddress = String.Empty;
            string senderMethod = String.Empty;
            int recipientIndex;
            try
            {
                if (String.IsNullOrEmpty(global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled")))
                {
                    global::SytaNor.Framework.Utility.SettingsManager.SetSetting(
                        "settings/sytanor/sentmessagesccnenabled",
                        Boolean.FalseString);
                }
                if (String.Compare(
                    global::SytaNor.Framework.Utility.SettingsManager.GetSetting(
                      "settings/sytanor/sentmessagesccnenabled"),
                    Boolean.TrueString,
                    true) == 0)
                {
                    senderBCCEMailAddress = global::SytaNor.Framework.Utility.SettingsManager.GetSetting(
                    "settings/sytanor/sentmessagesccn").Replace(" ", "");
                }

                senderMethod = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmethodtype");

                if (String.IsNullOrEmpty(senderMethod))
                {
                    global::SytaNor.Framework.Utility.SettingsManager.SetSetting("settings/sytanor/sentmethodtype", "1");
                    senderMethod = global::SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/sentmethodtype");
                }
            }
            catch (Exception ex)
            {
                return new Result("KO - Impossibile trovare il file relativo alle configurazioni. Contattare il supporto tecnico o riprovare più tardi.");
            }

            
            // An empty voice service address returns a KO result before any mail item is created.
            if (String.IsNullOrEmpty(_resellerEMailVoiceService))
            {
                return new Result("KO - Needed Email address for letter voice service in app.config.");
            }

            if (item.DeliveryTime == null)
            {
                item.DeliveryTime = DateTime.Now;
            }             

            // Created outside the try below, so a null Folder throws to the caller.
            _mailItem = (MailItem)_folder.Items.Add(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
            _mailItem.BodyFormat = OlBodyFormat.olFormatHTML;

            _mailItem.HTMLBody += "<style>\r\n";
            _mailItem.HTMLBody += "body { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
            _mailItem.HTMLBody += "div { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
            _mailItem.HTMLBody += "h1 { font-family: Calibri, Arial, Helvetica, Verdana; text-align: center; font-size: 22;}\r\n";
            _mailItem.HTMLBody += ".titolo{ font-weight: bold; width: 150px}\r\n";
            _mailItem.HTMLBody += "</style>\r\n";
            _mailItem.HTMLBody += "<h1> Spedizione Messaggio Vocale </h1>";
            _mailItem.HTMLBody += "<div class='DatiMittente'>";
            _mailItem.HTMLBody += "<span class='titolo'>Da: </span>";
            _mailItem.HTMLBody += "<span class='valore'>";
            // The sender line takes the name of the account's LetterSenderAccount.
            _mailItem.HTMLBody += Account.LetterSenderAccount.CompleteName;
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.To = _resellerEMailVoiceService;
            _mailItem.Subject = "Phone - Code: " + item.LocalCode;
            _mailItem.BCC = senderBCCEMailAddress;
            _mailItem.HTMLBody += "<div name = 'DatiRecipient'>";
            _mailItem.HTMLBody += "<span class='titolo'>A: </span><span class='valore'>";
            // The mail lists only mobile numbers, while the job data may list home or work
            // numbers, depending on RecipientPhoneType.
            foreach (Recipient voice in item.Recipients)
            {
                _mailItem.HTMLBody += ((User)voice).PhoneMobile;
                _mailItem.HTMLBody += ", ";
            }
            // Removes the trailing ", " after the last number; with no recipients it cuts two
            // characters of the preceding markup instead.
            _mailItem.HTMLBody = _mailItem.HTMLBody.Remove(_mailItem.HTMLBody.Length - 2);
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.HTMLBody += "<div name = 'OraSpedizione'>";
            _mailItem.HTMLBody += "<span class='titolo'>Data e Ora di Invio: </span><span class='valore'>";
            _mailItem.HTMLBody += item.DeliveryTime.Value.ToString("dddddd dd MMMMM yyyy, HH:mm:ss");
            _mailItem.HTMLBody += "</span></div>";
            _mailItem.HTMLBody += "<div name = 'TestoMessaggio'>";
            _mailItem.HTMLBody += "<span class='titolo'>Testo da Convertire in Voce: </span><span class='valore'>";
            _mailItem.HTMLBody += item.TextToSpeechMessage;
            _mailItem.HTMLBody += "</span></div>";
            if (item.Attachments != null && item.Attachments.Count > 0)
            {
                _mailItem.HTMLBody += "<div class='Allegati'><span class='titolo'>File Allegati: </span><span class='valore'>";
                foreach (FileAttachment attach in item.Attachments)
                {
                    _mailItem.HTMLBody += attach.CompletePath + " , ";
                }
                _mailItem.HTMLBody = _mailItem.HTMLBody.Remove(_mailItem.HTMLBody.Length - 3);
                _mailItem.HTMLBody += "</span></div>";
            }
            _mailItem.HTMLBody += "<div name = 'CodiceVoice'>";
            _mailItem.HTMLBody += "<span class='titolo'>Codice del Messaggio Vocale: </span><span class='valore'>";
            _mailItem.HTMLBody += item.LocalCode;
            _mailItem.HTMLBody += "</span></div>";
            try
            {
                FileInfo fileInfo = PrepareXml(item, Account);
                _mailItem.Attachments.Add(
                    fileInfo.FullName, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, String.Empty);

                // The audio files travel in Attachments.zip, compressed with the account password
                // passed to Compress.
                if (item.Attachments.Count > 0)
                {
                    _mailItem.Attachments.Add(
                        global::SytaNor.Framework.Utility.IO.Compression.Compress(
                        item.Attachments,
                        item.JobPath,
                        "Attachments.zip",
                        Account.Password).FullName,
                        Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, String.Empty);
                }

                // Starts at 0, so in route "1", "#0" is reported both when only the first
                // recipient was served and when none was.
                recipientIndex = 0;

                switch (senderMethod)
                {
                    case "0":
                        _mailItem.To = _resellerEMailVoiceService;
                        _mailItem.BCC = senderBCCEMailAddress;
                        _mailItem.Send();
                        return new Result("OK - email");
                    case "1":


                        Result resultWS;

                        try
                        {
                            resultWS = SendWSEx(item, Account, ref recipientIndex);
                            // Appends "#" and the index of the last recipient that received a job
                            // code.
                            resultWS.Description += "#" + recipientIndex;
                        }
                        catch (Exception exceptionWS)
                        {
                            resultWS = new Result("KO - " + exceptionWS.ToString());
                            // The index written by SendWSEx before the exception is kept, because
                            // it was passed by reference.
                            resultWS.Description = "Non è stato possibile contattare il server. Controllare la connessione ad Internet o riprovare più tardi.#" + recipientIndex;
                            resultWS.JobDone = Result.SpeditionResultType.NotDone;
                        }
                        
                        // When all recipients were served, the mail goes to a fixed recipient
                        // other than the voice service, so the job is not submitted by mail as
                        // well.
                        if (resultWS.JobDone == Result.SpeditionResultType.Done)
                        {
                            _mailItem.To = "trash@relay.example";
                            _mailItem.BCC = senderBCCEMailAddress;
                            _mailItem.Send();
                            return new Result("OK - webservice");
                        }
                        return resultWS;
                    case "2":
                    default:

                        Result resultFallback;

                        try
                        {
                            // The fallback sends the whole list in one call, so a refusal here
                            // never leaves some recipients already served.
                            resultFallback = SendWS(item, Account);
                        }
                        catch (Exception exceptionFallback)
                        {
                            resultFallback = new Result("KO - " + exceptionFallback.ToString());
                            resultFallback.Description = "Non è stato possibile contattare il server. Controllare la connessione ad Internet o riprovare più tardi.";
                            resultFallback.JobDone = Result.SpeditionResultType.NotDone;
                        }

                        if (resultFallback.JobDone == Result.SpeditionResultType.Done)
                        {
                            _mailItem.To = "trash@relay.example";
                            _mailItem.BCC = senderBCCEMailAddress;
                            _mailItem.Send();
                            return new Result("OK - webservice");
                        }
                        // Reached whenever the batch call is not Done; the mail then carries the
                        // whole voice job to the voice service.
                        _mailItem.To = _resellerEMailVoiceService;
                        _mailItem.BCC = senderBCCEMailAddress;
                        _mailItem.Send();
                        return new Result("OK - email");
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the job data, compressing or sending gives "KO - "
                // and the full exception text.
                return new Result("KO - " + ex.ToString());
            }
            
        }  

        #endregion

        #region Utilities

        /// <summary>
        /// Reports whether the executing assembly has a DebuggableAttribute with JIT tracking
        /// enabled; an assembly without the attribute counts as not a debug build. The PrepareXml
        /// methods use it to decide whether to write the unencoded datanotcrypted.xml.
        /// </summary>
        private bool IsAssemblyDebugBuild()
        {
            foreach (object attribute in
                System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(false))
            {
                if (attribute is System.Diagnostics.DebuggableAttribute)
                    return ((System.Diagnostics.DebuggableAttribute)attribute).IsJITTrackingEnabled;
            }
            return false;
        }

        /// <summary>
        /// Builds a "to" document with one contatto per recipient, ids counted from 1. Each entry
        /// holds company, first and last name, street, house number, zip, city, province and
        /// country as CDATA, so characters such as &amp; or &lt; are kept as written.
        /// </summary>
        private XmlDocument CreateLetterRecipientsXML(RecipientCollection Recipients)
        {
            XmlDocument document = new XmlDocument();
            XmlElement to = document.CreateElement("to");
            int c = 0;
            foreach (Recipient recipient in Recipients)
            {
                // Incremented before use, so the first recipient gets id 1.
                c++;
                XmlElement contatto = document.CreateElement("contatto");
                contatto.SetAttribute("id", c.ToString());
                XmlElement company = document.CreateElement("azienda");
                company.AppendChild(document.CreateCDataSection(((User)recipient).CompanyName));
                XmlElement firstname = document.CreateElement("nome");
                firstname.AppendChild(document.CreateCDataSection(((User)recipient).FirstName));
                XmlElement lastname = document.CreateElement("cognome");
                lastname.AppendChild(document.CreateCDataSection(((User)recipient).LastName));
                XmlElement street = document.CreateElement("viapiazza");
                street.AppendChild(document.CreateCDataSection(((User)recipient).Address));
                XmlElement number = document.CreateElement("numcivico");
                number.AppendChild(document.CreateCDataSection(((User)recipient).HouseNumber));
                XmlElement cap = document.CreateElement("cap");
                cap.AppendChild(document.CreateCDataSection(((User)recipient).Zip));
                XmlElement citta = document.CreateElement("citta");
                citta.AppendChild(document.CreateCDataSection(((User)recipient).City));
                XmlElement provincia = document.CreateElement("provincia");
                provincia.AppendChild(document.CreateCDataSection(((User)recipient).State));
                XmlElement nazione = document.CreateElement("nazione");
                nazione.AppendChild(document.CreateCDataSection(((User)recipient).Country));
                contatto.AppendChild(company);
                contatto.AppendChild(firstname);
                contatto.AppendChild(lastname);
                contatto.AppendChild(street);
                contatto.AppendChild(number);
                contatto.AppendChild(cap);
                contatto.AppendChild(citta);
                contatto.AppendChild(provincia);
                contatto.AppendChild(nazione);
                to.AppendChild(contatto);
            }
            document.AppendChild(to);
            return document;
        }

        /// <summary>
        /// Builds a "from" document that holds the same sender RecipientsCount times, with ids 1 to
        /// RecipientsCount matching the recipients document. With three recipients it has three
        /// identical contatto entries; with zero, the from element stays empty.
        /// </summary>
        private XmlDocument CreateLetterSenderXML(LetterSender Sender, int RecipientsCount)
        {
            XmlDocument document = new XmlDocument();
            XmlElement from = document.CreateElement("from");
            for (int i = 1; i <= RecipientsCount; i++)
            {
                XmlElement contatto = document.CreateElement("contatto");
                contatto.SetAttribute("id", i.ToString());
                from.AppendChild(contatto);
                XmlElement company = document.CreateElement("azienda");
                company.AppendChild(document.CreateCDataSection(Sender.Company));
                XmlElement firstname = document.CreateElement("nome");
                firstname.AppendChild(document.CreateCDataSection(Sender.FirstName));
                XmlElement lastname = document.CreateElement("cognome");
                lastname.AppendChild(document.CreateCDataSection(Sender.LastName));
                XmlElement street = document.CreateElement("viapiazza");
                street.AppendChild(document.CreateCDataSection(Sender.Address));
                XmlElement number = document.CreateElement("numcivico");
                number.AppendChild(document.CreateCDataSection(Sender.HouseNumber));
                XmlElement cap = document.CreateElement("cap");
                cap.AppendChild(document.CreateCDataSection(Sender.Zip));
                XmlElement citta = document.CreateElement("citta");
                citta.AppendChild(document.CreateCDataSection(Sender.City));
                XmlElement provincia = document.CreateElement("provincia");
                provincia.AppendChild(document.CreateCDataSection(Sender.State));
                XmlElement nazione = document.CreateElement("nazione");
                nazione.AppendChild(document.CreateCDataSection(Sender.Country));
                contatto.AppendChild(company);
                contatto.AppendChild(firstname);
                contatto.AppendChild(lastname);
                contatto.AppendChild(street);
                contatto.AppendChild(number);
                contatto.AppendChild(cap);
                contatto.AppendChild(citta);
                contatto.AppendChild(provincia);
                contatto.AppendChild(nazione);
            }
            document.AppendChild(from);
            return document;
        }

        /// <summary>
        /// True when Convert.ToInt64 accepts the text: "3912345678" and "+39123" pass, while "Shop"
        /// or a 20-digit string, which overflows, fail. A null text passes, because Convert.ToInt64
        /// returns 0 for a null string.
        /// </summary>
        private bool IsNumber(String Text)
        {
            bool isNumeric = true;
            try
            {
                Convert.ToInt64(Text);
                isNumeric = true;
            }
            catch (Exception)
            {
                isNumeric = false;
            }
            return isNumeric;
        }

        #endregion


        public Result Send(MMS item, UserAccount Account)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
