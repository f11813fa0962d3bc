/*
 * Sends SMS, fax, letter and voice items through separate SOAP web services whose endpoints sit
 * under ResellerWebServiceUrlRoot, so that root must be set before any Send. Each request carries
 * the account's username token. Every Send overload follows the same path: default the delivery
 * time, gather recipient data, call the service, then read the returned XML for an Error node and
 * a JobCode node to set the item's JobCode and SpeditionResult. Once the call has returned, the
 * item goes to the shared SendedDataProvider for recording, and the returned Result is OK or a
 * generic KO taken from a per-call error flag. Letters also need sender and recipient XML blocks,
 * which the private helpers build.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Attachments;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Security.Tokens;
using Microsoft.Web.Services2.Dime;
using SytaNor.Framework.Utility.SytaNor.Reseller.SendFAX;
using SytaNor.Framework.Utility.SytaNor.Reseller.SendLetter;
using SytaNor.Framework.Utility.SytaNor.Reseller.SendPhone;
using SytaNor.Framework.Utility.SytaNor.Reseller.SendSMS;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace SytaNor.Framework.DataAccessLayer.Windows
{
    /// <summary>
    /// Holds one SendedDataProvider for the life of the instance plus one URL root; each Send call
    /// creates and disposes its own web service proxy, so nothing else carries over between calls.
    /// </summary>
    public class SpeditionDataProvider : ISytaNorSpeditionDataProvider
    {
        /// <summary>
        /// Records every item whose service call returned, whether or not the reply reported an
        /// error; created once in the constructor.
        /// </summary>
        private SendedDataProvider _sendedProvider;
        /// <summary>
        /// Each Send joins this root with an .asmx file name through Path.Combine, so with the
        /// empty default the proxy URL is just the bare file name.
        /// </summary>
        private string _resellerWebServiceUrlRoot = string.Empty;   

        public SpeditionDataProvider()
        {
            _sendedProvider = new SendedDataProvider();
        }

        public string ResellerWebServiceUrlRoot
        {
            get { return _resellerWebServiceUrlRoot; }
            set { _resellerWebServiceUrlRoot = value; }
        }

        #region Public Methods

        /// <summary>
        /// Sends the SMS to the mobile number of every recipient, then records it. Returns OK only
        /// when the reply had no Error node and did have a JobCode node. Exceptions from the
        /// service call or from loading its reply pass straight out of the method, and the item is
        /// then not recorded.
        /// </summary>
        public Result Send(Sms item, UserAccount Account)
        {            
            string jobCode = string.Empty;
            string[] numbers ;
            bool multi;
            bool saveForStatistics;
            // The mode setting decides below whether a multipart message may go out as one part.
            bool is7Bit = (SettingsManager.GetSetting("settings/sms/mode") == "7bit");
            // Reduces to MultiPart true and mode not 7bit: MultiPart true with mode "7bit" gives
            // false, MultiPart true with any other mode gives true, and MultiPart false or unset
            // always gives false.
            bool onePart = (item.MultiPart != true || is7Bit == false) && item.MultiPart == true;
            // Tells the service whether the sender parses as a 64-bit integer, that is, whether it
            // is numeric rather than a name.
            bool isNumber = IsNumber(item.Sender.From);
            bool speditionDataProviderError = false;
            numbers = new string[item.Recipients.Count];

            // A missing delivery time means send now; the value is written back to the item, so
            // the recorded copy carries it too.
            if (item.DeliveryTime == null)
                item.DeliveryTime = DateTime.Now;
            
            // Recipients are cast to User; any other Recipient type throws InvalidCastException
            // before the service is contacted.
            for (int i = 0; i < item.Recipients.Count; i++)
                numbers[i] = ((User)item.Recipients[i]).PhoneMobile;
            
            // Quality maps to two service flags: Express sets multi only, Standard sets neither,
            // and ExpressAndStatistics sets both. Any other value throws before anything is sent
            // or recorded.
            switch (item.Quality)
            {
                case SMSType.Express:   
                    multi = true;
                    saveForStatistics = false;
                    break;
                case SMSType.Standard:   
                    multi = false;
                    saveForStatistics = false;
                    break;
                case SMSType.ExpressAndStatistics:   
                    multi = true;
                    saveForStatistics = true;
                    break;
                default:   
                    throw new Exception("Invalid Message Type");
            }//chiudo switch

            using (SendSMSWse wse = new SendSMSWse()){
                try
                {
                    wse.Url = Path.Combine(_resellerWebServiceUrlRoot, "SendSMS.asmx");
                    wse.Timeout = 10 * 60 * 1000; // resetto il timeout del WebService a 10 minuti
                    // Credentials travel as a WS-Security UsernameToken, with the password sent in
                    // plain text.
                    wse.RequestSoapContext.Security.Tokens.Add(new UsernameToken(Account.Username, Account.Password, PasswordOption.SendPlainText));
                    // The request timestamp expires after 300 seconds.
                    wse.RequestSoapContext.Security.Timestamp.TtlInSeconds = 5 * 60;
                    XmlDocument xmlStatistics = new XmlDocument();
                    // DeliveryTime cannot be null here because of the defaulting above, so the
                    // cast cannot fail.
                    XmlNode statisticsNode = wse.SendSMS2(item.Sender.From, isNumber, numbers, item.Message, multi, saveForStatistics, onePart, (DateTime)item.DeliveryTime); 
                    // The returned node is reloaded into a document of its own so that the
                    // absolute XPath queries below start from its root element.
                    xmlStatistics.LoadXml(statisticsNode.OuterXml);
                    // A missing Error node makes SelectSingleNode return null and InnerText throw,
                    // and the empty catch treats that as no error, so this block works as a
                    // presence test. When the node is present, its text goes into the item's
                    // result after the KO - 101 prefix, and the error flag is set.
                    try
                    {                        
                        item.SpeditionResult = new Result("KO - 101 - " + xmlStatistics.SelectSingleNode("/SendSMS/Output/Error").InnerText);
                        speditionDataProviderError = true;
                    }
                    catch (Exception ex1)
                    {                        
                    }

                    // Runs after the error test, so a JobCode that is found overwrites the item's
                    // result with OK, while the returned value still follows the error flag. A
                    // missing JobCode gives KO - 282 on the item and sets the flag.
                    try
                    {
                        jobCode = xmlStatistics.SelectSingleNode("/SendSMS/Output/JobCode").InnerText;
                        item.JobCode = jobCode;
                        item.SpeditionResult = new Result("OK");
                    }
                    catch (Exception ex2)
                    {
                        item.SpeditionResult = new Result("KO - 282");
						speditionDataProviderError = true;
                    }
                }
                finally
                {
                }
            }//Chiudo using

            // Reached only when the service call and the XML loading did not throw; the item is
            // recorded with whatever JobCode and SpeditionResult were set above.
            _sendedProvider.InsertIntoSent(item);
            
            // The caller gets a generic message; the specific code stays on item.SpeditionResult.
            if (!speditionDataProviderError)                
                return new Result("OK");
            else            
                return new Result("KO - Errore durante la spedizione");                            
        }

        /// <summary>
        /// Faxes the item's attachments to each recipient's fax number, with the same error
        /// handling, recording and return rules as the SMS overload.
        /// </summary>
        public Result Send(Fax item, UserAccount Account)
		{
			bool speditionDataProviderError = false;
			// One slot per recipient; every recipient must be a User.
			string[] numbers = new string[((RecipientCollection)item.Recipients).Count];
			for (int i = 0; i < item.Recipients.Count; i++)
				numbers[i] = ((User)item.Recipients[i]).Fax;
            string jobCode = string.Empty;

			if (item.DeliveryTime == null)
				item.DeliveryTime = DateTime.Now;

            //FAX
            using (SendFAXWse wse = new SendFAXWse())
			{
                try
                {
                    // Each file is attached as a DIME attachment read from its full path, given a
                    // fixed content type and identified by its Name. Attachments are added to the
                    // request context before the call is made.
                    foreach (FileAttachment fa in item.Attachments)
                    {
                        DimeAttachment dimeAttachment = new DimeAttachment("application/sytanor", TypeFormat.Unknown, fa.CompletePath);
                        dimeAttachment.Id = fa.Name;
                        wse.RequestSoapContext.Attachments.Add(dimeAttachment);
                    }

                    wse.Url = Path.Combine(_resellerWebServiceUrlRoot, "SendFax.asmx");
                    wse.Timeout = 10 * 60 * 1000;
                    wse.RequestSoapContext.Security.Tokens.Add(new UsernameToken(Account.Username, Account.Password, PasswordOption.SendPlainText));
                    wse.RequestSoapContext.Security.Timestamp.TtlInSeconds = 5 * 60;
                    XmlDocument xmlStatistics = new XmlDocument();
                    // Empty or null header fields fall back to the sender: HeaderName to
                    // Sender.FirstName and HeaderFax to Sender.FaxNumber.
                    XmlNode statisticsNode = wse.Send(numbers, (DateTime)item.DeliveryTime, string.IsNullOrEmpty(item.HeaderName) ? item.Sender.FirstName : item.HeaderName, string.IsNullOrEmpty(item.HeaderFax) ? item.Sender.FaxNumber : item.HeaderFax); 
                    xmlStatistics.LoadXml(statisticsNode.OuterXml);
                    // The fax reply uses a Send root, hence these XPaths; otherwise it is the same
                    // presence test as in the SMS overload.
                    try
                    {
                        item.SpeditionResult = new Result("KO - 101 - " + xmlStatistics.SelectSingleNode("/Send/Output/Error").InnerText);
                        speditionDataProviderError = true;
                    }
                    catch (Exception ex1)
                    {
                    }

                    try
                    {
                        jobCode = xmlStatistics.SelectSingleNode("/Send/Output/JobCode").InnerText;
                        item.JobCode = jobCode;
                        item.SpeditionResult = new Result("OK");
                    }
                    catch (Exception ex2)
                    {
                        item.SpeditionResult = new Result("KO - 282");
                        speditionDataProviderError = true;
                    }
                }
                finally
                {
                }

			}//Chiudo using
            
			// Recorded once the call has returned, whatever the reply contained.
			_sendedProvider.InsertIntoSent(item);

			if(!speditionDataProviderError)
				return new Result("OK");
			else
				return new Result("KO - Errore durante la spedizione");			
		}

        /// <summary>
        /// Sends the attachments as a letter, describing recipients and sender in XML documents;
        /// error handling, recording and return follow the SMS overload.
        /// </summary>
        public Result Send(Letter item, UserAccount Account)
		{
			bool speditionDataProviderError = false;
			string jobCode = string.Empty;

			if (item.DeliveryTime == null)
				item.DeliveryTime = DateTime.Now;
			// Both documents are built before the proxy exists, so a recipient that is not a User
			// throws here, before any request is made.
			XmlDocument recipientsInfo = CreateLetterRecipientsXML(item.Recipients);
            // The sender block is repeated once per recipient, so its contact ids match the
            // recipient ids one to one.
            XmlDocument senderInfo = CreateLetterSenderXML(item.Sender, item.Recipients.Count);

			using (SendEvteRexse wse = new SendEvteRexse())
			{
                try
                {
                    //Importo Allegati
                    foreach (FileAttachment fa in item.Attachments)
                    {
                        DimeAttachment dimeAttachment = new DimeAttachment("application/sytanor", TypeFormat.Unknown, fa.CompletePath);
                        dimeAttachment.Id = fa.Name;
                        wse.RequestSoapContext.Attachments.Add(dimeAttachment);
                    }

                    wse.Url = Path.Combine(_resellerWebServiceUrlRoot, "SendLetter.asmx");
                    wse.Timeout = 10 * 60 * 1000;
                    wse.RequestSoapContext.Security.Tokens.Add(new UsernameToken(Account.Username, Account.Password, PasswordOption.SendPlainText));

                    XmlDocument xmlStatistics = new XmlDocument();
                    // StampType is passed in its string form, and DeliveryTime was defaulted
                    // above.
                    XmlNode statisticsNode = wse.Send(senderInfo, recipientsInfo, item.OnlyFrontPrint, item.ColorPrint, item.StampType.ToString(), item.FirstPageText, item.MailMerge, (DateTime)item.DeliveryTime); 
                    xmlStatistics.LoadXml(statisticsNode.OuterXml);
                    // The same presence test on the Error node as in the SMS overload, here
                    // against the Send root.
                    try
                    {
                        item.SpeditionResult = new Result("KO - 101 - " + xmlStatistics.SelectSingleNode("/Send/Output/Error").InnerText);
                        speditionDataProviderError = true;
                    }
                    catch (Exception ex1)
                    {
                    }

                    try
                    {
                        jobCode = xmlStatistics.SelectSingleNode("/Send/Output/JobCode").InnerText;
                        item.JobCode = jobCode;
                        item.SpeditionResult = new Result("OK");
                    }
                    catch (Exception ex2)
                    {
                        item.SpeditionResult = new Result("KO - 282");
                        speditionDataProviderError = true;
                    }
                }
                finally
                {
                }
			}//Chiudo using
            
			_sendedProvider.InsertIntoSent(item);
			
			if(!speditionDataProviderError)
				return new Result("OK");
			else
				return new Result("KO - Errore durante la spedizione");			
		}
		
        /// <summary>
        /// Places text-to-speech calls to the recipients' mobile numbers, with the same error
        /// handling, recording and return rules as the SMS overload.
        /// </summary>
        public Result Send(Voice item, UserAccount Account)
		{
            bool speditionDataProviderError = false;
			string numbers = string.Empty;			
            string jobCode = string.Empty;

			if (item.DeliveryTime == null)
				item.DeliveryTime = DateTime.Now;


            using (SendPhoneWse wse = new SendPhoneWse())
			{
                try
                {
                    #region Allegati
                    //Importo Allegati
                    foreach (FileAttachment fa in item.Attachments)
                    {
                        DimeAttachment dimeAttachment = new DimeAttachment("application/sytanor", TypeFormat.Unknown, fa.CompletePath);
                        dimeAttachment.Id = fa.Name;
                        wse.RequestSoapContext.Attachments.Add(dimeAttachment);
                    }  
                    #endregion

                    // Numbers are joined with a semicolon after each one, so two recipients give
                    // "3331;3332;" and no recipients give an empty string. Each recipient must be
                    // a User.
                    foreach (Recipient item1 in item.Recipients)
                    {
                        numbers = numbers + ((User)item1).PhoneMobile + ";";
                    }

                    wse.Url = Path.Combine(_resellerWebServiceUrlRoot, "SendPhone.asmx");
                    wse.Timeout = 10 * 60 * 1000; // resetto il timeout del WebService a 10 minuti
                    wse.RequestSoapContext.Security.Tokens.Add(new UsernameToken(Account.Username, Account.Password, PasswordOption.SendPlainText));
                    wse.RequestSoapContext.Security.Timestamp.TtlInSeconds = 5 * 60;

                    XmlDocument xmlStatistics = new XmlDocument();
                    // This overload always passes true as the third argument.
                    XmlNode statisticsNode = wse.Send(numbers, item.TextToSpeechMessage, true, (DateTime)item.DeliveryTime);
                    xmlStatistics.LoadXml(statisticsNode.OuterXml);
                    // Replies from this service use a SendPhone root.
                    try
                    {
                        item.SpeditionResult = new Result("KO - 101 - " + xmlStatistics.SelectSingleNode("/SendPhone/Output/Error").InnerText);
                        speditionDataProviderError = true;
                    }
                    catch (Exception ex1)
                    {
                    }

                    try
                    {
                        jobCode = xmlStatistics.SelectSingleNode("/SendPhone/Output/JobCode").InnerText;
                        item.JobCode = jobCode;
                        item.SpeditionResult = new Result("OK");
                    }
                    catch (Exception ex2)
                    {
                        item.SpeditionResult = new Result("KO - 282");
                        speditionDataProviderError = true;
                    }
                }
                finally
                {
                }
			}//Chiudo using
            
			// Recorded once the call has returned, whatever the reply contained.
			_sendedProvider.InsertIntoSent(item);

			if(!speditionDataProviderError)
				return new Result("OK");
			else
				return new Result("KO - Errore durante la spedizione");			
		}
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns IsJITTrackingEnabled from the first DebuggableAttribute found on the executing
        /// assembly, or false when the assembly carries none.
        /// </summary>
        private bool IsAssemblyDebugBuild()
        {
            //Workaround of Assembly.IsDebugBuild!
            foreach (object attr in Assembly.GetExecutingAssembly().GetCustomAttributes(false))
            {
                if (attr is DebuggableAttribute)
                { 
                    return ((DebuggableAttribute)attr).IsJITTrackingEnabled;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds a to root holding one contatto element per recipient, numbered from 1 in
        /// enumeration order, each with nine CDATA children in a fixed order. An empty collection
        /// yields only an empty to element, and a recipient that is not a User throws
        /// InvalidCastException from the foreach cast.
        /// </summary>
        private XmlDocument CreateLetterRecipientsXML(RecipientCollection Recipients)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement xmlToElement = doc.CreateElement("to");
            int i = 0;
            foreach (User recipient in Recipients)
            {
                XmlElement contactElement;
                XmlElement companyElement;
                XmlElement firstNameElement;
                XmlElement lastNameElement;
                XmlElement cityStreetElement;
                XmlElement houseNumberElement;
                XmlElement zipElement;
                XmlElement cityElement;
                XmlElement stateElement;
                XmlElement countryElement;
                // Incremented before use, so the first contact gets id 1.
                i++;
                contactElement = doc.CreateElement("contatto"); contactElement.SetAttribute("id", i.ToString());
                // CDATA sections keep markup characters in names and addresses from being read as
                // XML.
                companyElement = doc.CreateElement("azienda"); companyElement.AppendChild(doc.CreateCDataSection(recipient.CompanyName));
                firstNameElement = doc.CreateElement("nome"); firstNameElement.AppendChild(doc.CreateCDataSection(recipient.FirstName));
                lastNameElement = doc.CreateElement("cognome"); lastNameElement.AppendChild(doc.CreateCDataSection(recipient.LastName));
                cityStreetElement = doc.CreateElement("viapiazza"); cityStreetElement.AppendChild(doc.CreateCDataSection(recipient.Address));
                houseNumberElement = doc.CreateElement("numcivico"); houseNumberElement.AppendChild(doc.CreateCDataSection(recipient.HouseNumber));
                zipElement = doc.CreateElement("cap"); zipElement.AppendChild(doc.CreateCDataSection(recipient.Zip));
                cityElement = doc.CreateElement("citta"); cityElement.AppendChild(doc.CreateCDataSection(recipient.City));
                stateElement = doc.CreateElement("provincia"); stateElement.AppendChild(doc.CreateCDataSection(recipient.State));
                countryElement = doc.CreateElement("nazione"); countryElement.AppendChild(doc.CreateCDataSection(recipient.Country));
                contactElement.AppendChild(companyElement);
                contactElement.AppendChild(firstNameElement);
                contactElement.AppendChild(lastNameElement);
                contactElement.AppendChild(cityStreetElement);
                contactElement.AppendChild(houseNumberElement);
                contactElement.AppendChild(zipElement);
                contactElement.AppendChild(cityElement);
                contactElement.AppendChild(stateElement);
                contactElement.AppendChild(countryElement);
                xmlToElement.AppendChild(contactElement);
            }
            doc.AppendChild(xmlToElement);
            return doc;
        }
        /// <summary>
        /// Builds a from root holding RecipientsCount identical contatto copies of the sender, with
        /// ids 1 to RecipientsCount matching those in the recipient document; 3 recipients give ids
        /// 1, 2 and 3. A count of zero yields an empty from element.
        /// </summary>
        private XmlDocument CreateLetterSenderXML(LetterSender Sender, int RecipientsCount)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement xmlToElement = doc.CreateElement("from");
            
            for (int i = 1; i <= RecipientsCount;i ++ )
            {
                XmlElement contactElement;
                XmlElement companyElement;
                XmlElement firstNameElement;
                XmlElement lastNameElement;
                XmlElement cityStreetElement;
                XmlElement houseNumberElement;
                XmlElement zipElement;
                XmlElement cityElement;
                XmlElement stateElement;
                XmlElement countryElement;
                // The contact is attached to the root before its children are created; children
                // appended afterwards still end up inside it.
                contactElement = doc.CreateElement("contatto"); contactElement.SetAttribute("id", i.ToString()); xmlToElement.AppendChild(contactElement);
                companyElement = doc.CreateElement("azienda"); companyElement.AppendChild(doc.CreateCDataSection(Sender.Company));
                firstNameElement = doc.CreateElement("nome"); firstNameElement.AppendChild(doc.CreateCDataSection(Sender.FirstName));
                lastNameElement = doc.CreateElement("cognome"); lastNameElement.AppendChild(doc.CreateCDataSection(Sender.LastName));
                cityStreetElement = doc.CreateElement("viapiazza"); cityStreetElement.AppendChild(doc.CreateCDataSection(Sender.Address));
                houseNumberElement = doc.CreateElement("numcivico"); houseNumberElement.AppendChild(doc.CreateCDataSection(Sender.HouseNumber));
                zipElement = doc.CreateElement("cap"); zipElement.AppendChild(doc.CreateCDataSection(Sender.Zip));
                cityElement = doc.CreateElement("citta"); cityElement.AppendChild(doc.CreateCDataSection(Sender.City));
                stateElement = doc.CreateElement("provincia"); stateElement.AppendChild(doc.CreateCDataSection(Sender.State));
                countryElement = doc.CreateElement("nazione"); countryElement.AppendChild(doc.CreateCDataSection(Sender.Country));
                contactElement.AppendChild(companyElement);
                contactElement.AppendChild(firstNameElement);
                contactElement.AppendChild(lastNameElement);
                contactElement.AppendChild(cityStreetElement);
                contactElement.AppendChild(houseNumberElement);
                contactElement.AppendChild(zipElement);
                contactElement.AppendChild(cityElement);
                contactElement.AppendChild(stateElement);
                contactElement.AppendChild(countryElement);
            }
            
            doc.AppendChild(xmlToElement);
            return doc;
        }

        /// <summary>
        /// True when Convert.ToInt64 accepts the text: "12345" and "-7" give true, while "Info" or
        /// a value beyond the Int64 range gives false. A null string converts to 0, so it counts as
        /// a number.
        /// </summary>
        private bool IsNumber(string Text)
        {
            bool IsNumeric = true;
            try
            {
                Convert.ToInt64(Text);
                IsNumeric = true;
            }
            catch (Exception ex)
            {
                IsNumeric = false;
            }
            return IsNumeric;
        }
        #endregion

        public Result Send(MMS item, UserAccount Account)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
