/*
 * Sends SMS, fax, letter, voice and MMS messages through reseller SOAP web services signed with
 * WS-Security username tokens, and records each message the service accepts in the Sent table.
 * Every Send overload runs the same steps in order: read and default the copy and notification
 * settings, check the account's credit through CheckCredit, build the payload (recipient list,
 * DIME attachments or letter XML), call the service proxy, then read the XML reply for an Error
 * node or a JobCode. Only a reply carrying a job code reaches InsertIntoSent on the shared
 * SendedDataProvider. Reply failures come back as a Result whose text starts with "KO - " and are
 * also stored on the item's SpeditionResult. ResellerWebServiceUrlRoot should hold the service
 * root before any Send, because every endpoint URL is built from it.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Diagnostics;

using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.Messaging;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.DataAccessLayer;
using SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendSMS.Ex;
using SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendFAX.Ex;
using SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendLetter.Ex;
using SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendPhone.Ex;
using SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendMMS;

using Microsoft.Web.Services2.Dime;
using Microsoft.Web.Services2.Messaging;
using Microsoft.Web.Services2.Attachments;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
    /// <summary>
    /// Implements ISytaNorSpeditionDataProvider with one Send overload per message kind. All
    /// overloads share the credit check, the settings reading and the reply parsing pattern, and
    /// differ only in payload and endpoint.
    /// </summary>
    public class SpeditionDataProvider : ISytaNorSpeditionDataProvider
    {
        #region Fields

        /// <summary>
        /// Receives every item whose service reply contained a JobCode, through InsertIntoSent. One
        /// instance is created in the constructor and shared by all Send overloads.
        /// </summary>
        private SendedDataProvider _sendedProvider;
        private MailHelper _mailHelper;
        /// <summary>
        /// Starts empty. With an empty root, Path.Combine returns only the endpoint file name, for
        /// example "SendSMSEx.asmx", so the proxy would get a relative URL.
        /// </summary>
        private string _resellerWebServiceUrlRoot = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Root address the endpoint file names are combined with in each Send. Set it before
        /// sending.
        /// </summary>
        public string ResellerWebServiceUrlRoot
        {
            get { return _resellerWebServiceUrlRoot; }
            set { _resellerWebServiceUrlRoot = value; }
        }

        #endregion

        /// <summary>
        /// Costruttore dello spedizioniere
        /// </summary>
        public SpeditionDataProvider()
        {
            // Both helpers are created once per provider and live as long as it does.
            _sendedProvider = new SendedDataProvider();
            _mailHelper = new MailHelper();
        }



        #region Private Methods

        /// <summary>
        /// Check del credito dell'account
        /// </summary>
        /// <param name="Username"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        private Result CheckCredit(string Username, string Password)
        {
            // Asks SenderDataProvider for the account's credit and turns its text reply into a
            // Result: "OK" when credit is positive, a localized "KO - " text when the reply is "KO
            // - 280" or credit is zero or less. Any other reply starting with "ko" is thrown as an
            // exception.
            Result _retval = null;
            SenderDataProvider senderProvider = new SenderDataProvider();

            string CheckCreditRetval = string.Empty;
            // The reply is plain text. Its first two characters decide the branch, so a reply
            // shorter than two characters makes Substring throw ArgumentOutOfRangeException.
            CheckCreditRetval = senderProvider.CheckCredit(Username, Password);
            // Exact, case-sensitive match, tested before the generic "ko" branch so that this code
            // gets its own localized message instead of an exception.
            if (CheckCreditRetval == "KO - 280")
            {
                _retval = new Result("KO - " + new LocalizationManager().GetString("CheckCredit_Message1"));
            }
            else if (CheckCreditRetval.Substring(0, 2).ToLower() == "ok")
            {

                // The first four characters of the reply are skipped, and the rest is parsed by
                // ConvertCredit according to the current thread culture.
                double credit = ConvertCredit(CheckCreditRetval.Substring(4));

                // A credit of exactly 0 counts as not enough and takes the else branch.
                if (credit > 0)
                {
                    _retval = new Result("OK");
                }
                else
                {
                    _retval = new Result("KO - " + new LocalizationManager().GetString("CheckCredit_Message2"));
                }
            }
            else if (CheckCreditRetval.Substring(0, 2).ToLower() == "ko")
            {
                // This exception is not caught here or in the Send overloads, so it leaves Send
                // with the raw reply text as its message.
                throw new Exception(CheckCreditRetval);
            }

            // _retval stays null when the reply starts with neither "ok" nor "ko"
            // (case-insensitive) and is not "KO - 280".
            return _retval;
        }

        #endregion

        #region SendSMS

        /// <summary>
        /// Spedizione di una SMS
        /// Nel caso restituisca un errore, l'errore viene inserito nella proprietà <b>Result</b> dell'entità Sms
        /// </summary>
        /// <param name="item">Item da spedire</param>
        /// <param name="Account">Mittente</param>
        /// <returns></returns>
        public Result Send(Sms item, UserAccount Account)
        {
            // Filled from the reply's JobCode node and copied onto item.JobCode on success.
            string jobCode = string.Empty;
            string[] phones;
            bool IsUnicodeLatin = false;
            bool IsUnicode = false;
            // True only when the setting text is exactly "7bit". The == comparison is
            // case-sensitive.
            bool Send7bit = SettingsManager.GetSetting("settings/sms/mode") == "7bit" ? true : false;
            bool MultiPart;
            bool IsNumeric;
            // Set only on paths that also return at once, so reaching the end of the method means
            // a JobCode was read.
            bool ErrorOccurred = false;
            // Filled only when sentmessagesccnenabled is "True" in any letter case. Spaces are
            // stripped.
            string sytaNorCCN = string.Empty;
            // When not empty, this replaces the account username as the notification target passed
            // to the service.
            string notifyCCN = string.Empty;

            #region sytanor cc
            // Missing enable flags are written back as "False" (bool.ToString()). Later reads then
            // find an explicit value.
            try
            {
                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/sentmessagesccnenabled", false.ToString());

                // string.Compare with ignoreCase true, so "true", "True" and "TRUE" all enable the
                // copy. Removing spaces turns "a, b" into "a,b".
                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled"), true.ToString(), true) == 0)
                    sytaNorCCN = SettingsManager.GetSetting("settings/sytanor/sentmessagesccn").Replace(" ", "");

                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/notifymessagesccnenabled", false.ToString());

                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled"), true.ToString(), true) == 0)
                    notifyCCN = SettingsManager.GetSetting("settings/sytanor/notifymessagesccn").Replace(" ", "");
            }
            catch (Exception e)
            {
                // Any failure while reading or writing settings ends the send here, before the
                // credit check and before any network call. SpeditionResult is not set on this
                // path.
                return new Result("KO - " + new LocalizationManager().GetString("CheckCredit_Message3"));
            }

            #endregion
            // Checked before building the payload. An exception thrown by CheckCredit leaves this
            // method without being caught.
            Result creditResult = CheckCredit(Account.Username, Account.Password);
            // A Fatal credit result is returned as it is, and item.SpeditionResult keeps its
            // earlier value.
            if (creditResult.JobDone == Result.SpeditionResultType.Fatal)
                return creditResult;

            // One slot per recipient, in collection order. Empty or null mobile numbers are copied
            // without filtering.
            phones = new string[item.Recipients.Count];

            // Multipart is kept only when the item asks for it and the mode is not 7bit. For
            // example, item.MultiPart true with mode "7bit" gives false, and true with any other
            // mode gives true.
            MultiPart = item.MultiPart == true && Send7bit == true ? false : item.MultiPart == true ? true : false;
            // Tells the service whether the sender is a number. IsNumber accepts anything
            // Convert.ToInt64 parses, including a null sender.
            IsNumeric = IsNumber(item.Sender.From);
            // A missing delivery time means send now. The item itself is updated, so the stored
            // Sent record carries the time actually used.
            item.DeliveryTime = item.DeliveryTime == null ? DateTime.Now : item.DeliveryTime;

            //Prendo i telefoni
            for (int i = 0; i < item.Recipients.Count; i++)
            {
                phones[i] = item.Recipients[i].PhoneMobile;
            }

            //Preparo parametri per la classe
            switch (item.Quality)
            {
                // NormalUnicoded sets only the Latin flag, Normal sets neither flag, and
                // FullUnicoded sets both flags.
                case SMSType.NormalUnicoded:
                    IsUnicodeLatin = true;
                    IsUnicode = false;
                    break;
                case SMSType.Normal:
                    IsUnicodeLatin = false;
                    IsUnicode = false;
                    break;
                case SMSType.FullUnicoded:
                    IsUnicodeLatin = true;
                    IsUnicode = true;
                    break;
                default:
                    // Any other SMSType stops the send before a proxy is created. The exception is
                    // not caught here.
                    throw new Exception("Invalid Message Type");
            }

            // The using block disposes the proxy, also when one of the returns inside it is taken.
            using (SendSMSExWse WSProxy = new SendSMSExWse())
            {
                // The endpoint file name is appended to the configured root.
                WSProxy.Url = Path.Combine(_resellerWebServiceUrlRoot, "SendSMSEx.asmx");
                // Timeout in milliseconds: 600000 is ten minutes.
                WSProxy.Timeout = 600000;
                // The account credentials go into the WS-Security header as a UsernameToken, and
                // PasswordOption.SendPlainText means the password is carried unhashed.
                WSProxy.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                // The security timestamp marks the request as expiring 300 seconds (five minutes)
                // after it is created.
                WSProxy.RequestSoapContext.Security.Timestamp.TtlInSeconds = 300;
                WSProxy.RequestSoapContext.Security.Timestamp.TtlInSeconds = 300;

                XmlDocument XMLResult = new XmlDocument();
                // The notification target is notifyCCN when configured, otherwise the account
                // username. The nullable delivery time is converted to a plain DateTime.
                XmlNode ResultSender = WSProxy.Send2(item.Sender.From, IsNumeric, phones, item.Message, IsUnicodeLatin, IsUnicode, MultiPart, Convert.ToDateTime(item.DeliveryTime), String.IsNullOrEmpty(notifyCCN) ? Account.Username : notifyCCN);

                // The returned node is reloaded into its own XmlDocument, so the absolute XPath
                // expressions below are evaluated from its root.
                XMLResult.LoadXml(ResultSender.OuterXml);

                // Error probe: when the Error node is absent, SelectSingleNode returns null,
                // .InnerText throws NullReferenceException and the empty catch lets execution fall
                // through. Only a present Error node produces this KO result.
                try
                {
                    item.SpeditionResult = new Result("KO - " + XMLResult.SelectSingleNode("/SendPhone/Output/Error").InnerText);
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }
                catch { }
                try
                {
                    // A reply with no JobCode node throws here, and the catch reports "KO - 282"
                    // on the item and to the caller.
                    jobCode = XMLResult.SelectSingleNode("/SendSMS/Output/JobCode").InnerText;
                    item.JobCode = jobCode;
                    item.SpeditionResult = new Result("OK");

                }
                catch
                {
                    item.SpeditionResult = new Result("KO - 282");
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }

            }

            // Only replies with a JobCode get here, so the item is stored in Sent, carrying its
            // JobCode and delivery time.
            if (!ErrorOccurred)
                //inserimento del messaggio nella tabella Sent
                _sendedProvider.InsertIntoSent(item);

            if (!ErrorOccurred)
                return new Result("OK");
            else
                return new Result(new LocalizationManager().GetString("CheckCredit_Message4"));
        }

        #endregion

        #region Send FAX

        /// <summary>
        /// Spedizione di un FAX
        /// Nel caso restituisca un errore, l'errore viene inserito nella proprietà <b>Result</b> dell'entità Fax
        /// </summary>
        /// <param name="item">Item da spedire</param>
        /// <param name="Account">Mittente</param>
        /// <returns></returns>
        public Result Send(Fax item, UserAccount Account)
        {
            bool ErrorOccurred = false;
            // Fax numbers are collected in recipient order, one slot per recipient.
            string[] Faxes = new string[item.Recipients.Count];
            string jobCode = string.Empty;
            string sytaNorCCN = string.Empty;
            string notifyCCN = string.Empty;

            #region sytanor cc
            // Same defaulting and reading of the copy and notification settings as in the SMS
            // overload, with the same early KO on any exception.
            try
            {
                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/sentmessagesccnenabled", false.ToString());

                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled"), true.ToString(), true) == 0)
                    sytaNorCCN = SettingsManager.GetSetting("settings/sytanor/sentmessagesccn").Replace(" ", "");

                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/notifymessagesccnenabled", false.ToString());

                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled"), true.ToString(), true) == 0)
                    notifyCCN = SettingsManager.GetSetting("settings/sytanor/notifymessagesccn").Replace(" ", "");
            }
            catch (Exception e)
            {
                return new Result("KO - " + new LocalizationManager().GetString("CheckCredit_Message3"));
            }

            #endregion
            for (int i = 0; i < item.Recipients.Count; i++)
            {
                // Fax numbers are copied as they are, without filtering.
                Faxes[i] = item.Recipients[i].Fax;
            }
            // Unlike the SMS overload, the delivery time is defaulted here before the credit
            // check.
            item.DeliveryTime = item.DeliveryTime == null ? DateTime.Now : item.DeliveryTime;
            //Controllo se ho il credito sufficente
            Result creditResult = CheckCredit(Account.Username, Account.Password);
            // A Fatal credit result ends the send before any attachment file is read.
            if (creditResult.JobDone == Result.SpeditionResultType.Fatal)
                return creditResult;

            using (SendFAXExWse WSProxy = new SendFAXExWse())
            {
                // Fax endpoint under the same configured root.
                WSProxy.Url = Path.Combine(_resellerWebServiceUrlRoot, "SendFaxEx.asmx");
                // Each attachment file is read from CompletePath into a DIME attachment with the
                // fixed type "application/sytanor" and TypeFormat.Unknown.
                foreach (FileAttachment item1 in item.Attachments)
                {
                    DimeAttachment _attach = new DimeAttachment("application/sytanor", TypeFormat.Unknown, item1.CompletePath);
                    // The Id is the first five hex characters of a new GUID plus the file's
                    // extension, for example "a1b2c" + ".pdf" gives "a1b2c.pdf". Two files with
                    // the same name still get different Ids.
                    _attach.Id = Guid.NewGuid().ToString().Substring(0, 5) + Path.GetExtension(item1.Name);
                    WSProxy.RequestSoapContext.Attachments.Add(_attach);
                }
                WSProxy.Timeout = 600000;
                WSProxy.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                WSProxy.RequestSoapContext.Security.Timestamp.TtlInSeconds = 300;
                XmlDocument XMLResult = new XmlDocument();


                // The fax header uses item.HeaderName and item.HeaderFax when they are set, and
                // falls back to the sender's FirstName and FaxNumber when they are empty.
                XmlNode ResultSender = WSProxy.Send(Faxes, Convert.ToDateTime(item.DeliveryTime), String.IsNullOrEmpty(item.HeaderName) ? item.Sender.FirstName : item.HeaderName, String.IsNullOrEmpty(item.HeaderFax) ? item.Sender.FaxNumber : item.HeaderFax, String.IsNullOrEmpty(notifyCCN) ? Account.Username: notifyCCN);
                XMLResult.LoadXml(ResultSender.OuterXml);

                try
                {
                    item.SpeditionResult = new Result("KO - " + XMLResult.SelectSingleNode("/SendPhone/Output/Error").InnerText);
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }
                catch { }
                try
                {
                    // The fax reply carries its job code under /Send rather than /SendSMS.
                    jobCode = XMLResult.SelectSingleNode("/Send/Output/JobCode").InnerText;
                    item.JobCode = jobCode;
                    item.SpeditionResult = new Result("OK");
                }
                catch
                {
                    item.SpeditionResult = new Result("KO - 282");
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }

            }
            // The item is stored in Sent only after a JobCode was read from the reply.
            if (!ErrorOccurred)
                //inserimento del messaggio nella tabella Sent
                _sendedProvider.InsertIntoSent(item);

            if (!ErrorOccurred)
                return new Result("OK");
            else
                return new Result(new LocalizationManager().GetString("CheckCredit_Message4"));
        }

        #endregion

        #region Send Letter

        /// <summary>
        /// Spedizione di una Lettera
        /// Nel caso restituisca un errore, l'errore viene inserito nella proprietà <b>Result</b> dell'entità Letter
        /// </summary>
        /// <param name="item">Item da spedire</param>
        /// <param name="Account">Mittente</param>
        /// <returns></returns>
        public Result Send(Letter item, UserAccount Account)
        {
            string jobCode = string.Empty;
            bool ErrorOccurred = false;
            string sytaNorCCN = string.Empty;
            string notifyCCN = string.Empty;

            #region sytanor cc
            try
            {
                // Same settings handling as the other overloads: missing flags are written as
                // "False" and the copy addresses have their spaces removed.
                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/sentmessagesccnenabled", false.ToString());

                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled"), true.ToString(), true) == 0)
                    sytaNorCCN = SettingsManager.GetSetting("settings/sytanor/sentmessagesccn").Replace(" ", "");

                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/notifymessagesccnenabled", false.ToString());

                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled"), true.ToString(), true) == 0)
                    notifyCCN = SettingsManager.GetSetting("settings/sytanor/notifymessagesccn").Replace(" ", "");

            }
            catch (Exception e)
            {
                return new Result("KO - " + new LocalizationManager().GetString("CheckCredit_Message3"));
            }

            #endregion
            // Defaults the delivery time to now before the credit check, as the fax overload does.
            item.DeliveryTime = item.DeliveryTime == null ? DateTime.Now : item.DeliveryTime;
            //Controllo se ho il credito sufficente
            Result creditResult = CheckCredit(Account.Username, Account.Password);
            // A Fatal credit result ends the send before the letter XML is built.
            if (creditResult.JobDone == Result.SpeditionResultType.Fatal)
                return creditResult;

            // The recipient XML numbers each contatto from 1, and the sender XML below repeats the
            // sender under the same ids. The two documents therefore pair up by id.
            XmlDocument recipientsXML = CreateLetterRecipientsXML(item.Recipients);
            // The recipient count is passed so the sender block is written once for each
            // recipient.
            XmlDocument senderXML = CreateLetterSenderXML(item.Sender, item.Recipients.Count);

            using (SendLetterExWse WSProxy = new SendLetterExWse())
            {
                // Letter endpoint under the configured root.
                WSProxy.Url = Path.Combine(_resellerWebServiceUrlRoot, "SendLetterEx.asmx");
                foreach (FileAttachment item1 in item.Attachments)
                {
                    DimeAttachment _attach = new DimeAttachment("application/sytanor", TypeFormat.Unknown, item1.CompletePath);
                    // Letter attachments keep their file name as the DIME Id.
                    _attach.Id = item1.Name;
                    WSProxy.RequestSoapContext.Attachments.Add(_attach);
                }
                WSProxy.Timeout = 600000;
                // This overload adds the username token but sets no timestamp TTL.
                WSProxy.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                XmlDocument XMLResult = new XmlDocument();

                // StampType is sent as its enum member name through ToString(). The print options
                // and mail merge flag come straight from the item.
                XmlNode ResultSender = WSProxy.Send(senderXML, recipientsXML
                    , item.OnlyFrontPrint, item.ColorPrint, item.StampType.ToString(), item.FirstPageText
                    , item.MailMerge, Convert.ToDateTime(item.DeliveryTime), String.IsNullOrEmpty(notifyCCN) ? Account.Username : notifyCCN);
                XMLResult.LoadXml(ResultSender.OuterXml);

                try
                {
                    item.SpeditionResult = new Result("KO - " + XMLResult.SelectSingleNode("/SendPhone/Output/Error").InnerText);
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }
                catch { }
                try
                {
                    // On success the job code is copied onto the item before the Result is set.
                    jobCode = XMLResult.SelectSingleNode("/Send/Output/JobCode").InnerText;
                    item.JobCode = jobCode;
                    item.SpeditionResult = new Result("OK");

                }
                catch
                {
                    item.SpeditionResult = new Result("KO - 282");
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }
            }

            // Only a letter whose reply gave a JobCode is written to Sent.
            if (!ErrorOccurred)
                //inserimento del messaggio nella tabella Sent
                _sendedProvider.InsertIntoSent(item);

            if (!ErrorOccurred)
                return new Result("OK");
            else
                return new Result(new LocalizationManager().GetString("CheckCredit_Message4"));
        }

        #endregion

        #region Send TTS - SendPhoneMessage

        /// <summary>
        /// Spedizione di un messaggio vocale
        /// Nel caso restituisca un errore, l'errore viene inserito nella proprietà <b>Result</b> dell'entità TTS
        /// </summary>
        /// <param name="item">Item da spedire</param>
        /// <param name="Account">Mittente</param>
        /// <returns></returns>
        public Result Send(Voice item, UserAccount Account)
        {
            bool ErrorOccurred = false;
            // Built below as one string of mobile numbers, each followed by ";".
            string phones = string.Empty;
            string jobCode = string.Empty;
            string sytaNorCCN = string.Empty;
            string notifyCCN = string.Empty;

            #region sytanor cc
            try
            {
                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/sentmessagesccnenabled", false.ToString());

                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled"), true.ToString(), true) == 0)
                    sytaNorCCN = SettingsManager.GetSetting("settings/sytanor/sentmessagesccn").Replace(" ", "");

                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/notifymessagesccnenabled", false.ToString());

                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled"), true.ToString(), true) == 0)
                    notifyCCN = SettingsManager.GetSetting("settings/sytanor/notifymessagesccn").Replace(" ", "");

            }
            catch (Exception e)
            {
                return new Result("KO - " + new LocalizationManager().GetString("CheckCredit_Message3"));
            }

            #endregion
            // Missing delivery time becomes now, and is written back on the item.
            item.DeliveryTime = item.DeliveryTime == null ? DateTime.Now : item.DeliveryTime;
            //Controllo se ho il credito sufficente
            Result creditResult = CheckCredit(Account.Username, Account.Password);
            // A Fatal credit result returns before any attachment or phone list is prepared.
            if (creditResult.JobDone == Result.SpeditionResultType.Fatal)
                return creditResult;
            using (SendPhoneExWse WSProxy = new SendPhoneExWse())
            {
                WSProxy.Url = Path.Combine(_resellerWebServiceUrlRoot, "SendPhoneEx.asmx");
                // Voice attachments are sent as DIME attachments with the file name as Id.
                foreach (FileAttachment item1 in item.Attachments)
                {
                    DimeAttachment _attach = new DimeAttachment("application/sytanor", TypeFormat.Unknown, item1.CompletePath);
                    _attach.Id = item1.Name;
                    WSProxy.RequestSoapContext.Attachments.Add(_attach);
                }

                foreach (Recipient _recipient in item.Recipients)
                {
                    // Each number is followed by a semicolon, so two recipients "111" and "222"
                    // give "111;222;" with a trailing separator.
                    phones += _recipient.PhoneMobile;
                    phones += ";";
                }

                WSProxy.Timeout = 600000;
                WSProxy.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                WSProxy.RequestSoapContext.Security.Timestamp.TtlInSeconds = 300;
                XmlDocument XMLResult = new XmlDocument();
                // Sends the phone list and the text-to-speech message. The notification target
                // falls back to the account username when no notify copy address is configured.
                XmlNode ResultSender = WSProxy.Send(phones, item.TextToSpeechMessage, true, Convert.ToDateTime(item.DeliveryTime), String.IsNullOrEmpty(notifyCCN) ? Account.Username : notifyCCN);
                XMLResult.LoadXml(ResultSender.OuterXml);

                try
                {
                    item.SpeditionResult = new Result("KO - " + XMLResult.SelectSingleNode("/SendPhone/Output/Error").InnerText);
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }
                catch { }
                try
                {
                    // Unlike the other overloads, the voice job code is read from
                    // /SendPhone/Output/JobCode.
                    jobCode = XMLResult.SelectSingleNode("/SendPhone/Output/JobCode").InnerText;
                    item.JobCode = jobCode;
                    item.SpeditionResult = new Result("OK");

                }
                catch
                {
                    item.SpeditionResult = new Result("KO - 282");
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }

            }
            // ForceWrite is switched on only for this one log entry and reset right after. The
            // entry joins the result description with the "False" error flag.
            Log.ForceWrite = true;
            Log.Write("Send voice _result", item.SpeditionResult.Description + ErrorOccurred.ToString());
            Log.ForceWrite = false;

            // Reaching this line means the reply had a JobCode, so the voice item is stored in
            // Sent.
            if (!ErrorOccurred)
                //inserimento del messaggio nella tabella Sent
                _sendedProvider.InsertIntoSent(item);
            if (!ErrorOccurred)
                return new Result("OK");
            else
                return new Result(new LocalizationManager().GetString("CheckCredit_Message4"));
        }

        #endregion

        #region Send MMS

        /// <summary>
        /// Spedizione di un messaggio MMS
        /// Nel caso restituisca un errore, l'errore viene inserito nella proprietà <b>Result</b> dell'entità MMS
        /// </summary>
        /// <param name="item">Item da spedire</param>
        /// <param name="Account">Mittente</param>
        /// <returns></returns>
        public Result Send(MMS item, UserAccount Account)
        {
            bool ErrorOccurred = false;
            string phones = string.Empty;
            string jobCode = string.Empty;
            // Seeded with the configured notify copy addresses, then extended with the item's own
            // notification emails.
            string notificationEmails = string.Empty;
            string sytaNorCCN = string.Empty;

            #region notification emails
            // Same settings handling as the other overloads, except that the notify copy goes
            // straight into notificationEmails.
            try
            {
                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/sentmessagesccnenabled", false.ToString());

                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/sentmessagesccnenabled"), true.ToString(), true) == 0)
                    sytaNorCCN = SettingsManager.GetSetting("settings/sytanor/sentmessagesccn").Replace(" ", "");

                if (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled")))
                    SettingsManager.SetSetting("settings/sytanor/notifymessagesccnenabled", false.ToString());

                if (string.Compare(SettingsManager.GetSetting("settings/sytanor/notifymessagesccnenabled"), true.ToString(), true) == 0)
                    notificationEmails = SettingsManager.GetSetting("settings/sytanor/notifymessagesccn").Replace(" ", "");
            }
            catch (Exception e)
            {
                return new Result("KO - " + new LocalizationManager().GetString("CheckCredit_Message3"));
            }

            #endregion
            // The credit check runs before the notification list is assembled.
            Result creditResult = CheckCredit(Account.Username, Account.Password);
            if (creditResult.JobDone == Result.SpeditionResultType.Fatal)
                return creditResult;

            // Empty or null entries are skipped. The others are joined with commas after any
            // configured addresses.
            foreach (string s in item.NotificationEmails)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    if (string.IsNullOrEmpty(notificationEmails))
                        notificationEmails = s;
                    else
                        notificationEmails = notificationEmails + "," + s;
                }
            }
            // With nothing collected the account username is used. Otherwise semicolons become
            // commas, so setting "a;b" plus item entries ["c", ""] gives "a;b,c" and then "a,b,c".
            notificationEmails = string.IsNullOrEmpty(notificationEmails) ? Account.Username : notificationEmails.Replace(';', ',');

            // In this overload the delivery time is defaulted after the credit check and the
            // notification list.
            item.DeliveryTime = item.DeliveryTime == null ? DateTime.Now : item.DeliveryTime;

            using (SendMMSWse WSProxy = new SendMMSWse())
            {
                WSProxy.Url = Path.Combine(_resellerWebServiceUrlRoot, "SendMMS.asmx");
                // Every audio file gets the Id "MmsAudio" plus its extension, for example
                // "MmsAudio.mp3".
                foreach (FileAttachment item1 in ((MMS)item).AudioAttachments)
                {
                    DimeAttachment _attach = new DimeAttachment("application/sytanor", TypeFormat.Unknown, item1.CompletePath);
                    _attach.Id = "MmsAudio" + Path.GetExtension(item1.Name);
                    WSProxy.RequestSoapContext.Attachments.Add(_attach);
                }

                // Every image file gets the Id "MmsImage" plus its extension, for example
                // "MmsImage.jpg".
                foreach (FileAttachment item1 in ((MMS)item).ImageAttachments)
                {
                    DimeAttachment _attach = new DimeAttachment("application/sytanor", TypeFormat.Unknown, item1.CompletePath);
                    _attach.Id = "MmsImage" + Path.GetExtension(item1.Name);
                    WSProxy.RequestSoapContext.Attachments.Add(_attach);
                }

                foreach (Recipient _recipient in item.Recipients)
                {
                    // MMS numbers are comma-separated with a trailing comma, for example
                    // "111,222,", unlike the semicolons used by the voice overload.
                    phones += _recipient.PhoneMobile;
                    phones += ",";
                }

                WSProxy.Timeout = 600000;
                WSProxy.RequestSoapContext.Security.Tokens.Add(new Microsoft.Web.Services2.Security.Tokens.UsernameToken(Account.Username, Account.Password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendPlainText));
                WSProxy.RequestSoapContext.Security.Timestamp.TtlInSeconds = 300;
                XmlDocument XMLResult = new XmlDocument();


                // Sends the recipients, subject, message body, delivery time and the combined
                // notification list.
                XmlNode ResultSender = WSProxy.Send(phones, item.Subject, item.Message, Convert.ToDateTime(item.DeliveryTime), notificationEmails);

                XMLResult.LoadXml(ResultSender.OuterXml);

                try
                {
                    item.SpeditionResult = new Result("KO - " + XMLResult.SelectSingleNode("/SendPhone/Output/Error").InnerText);
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }
                catch { }
                try
                {
                    // The MMS job code is read from /Send/Output/JobCode. A missing node leads to
                    // "KO - 282".
                    jobCode = XMLResult.SelectSingleNode("/Send/Output/JobCode").InnerText;
                    item.JobCode = jobCode;
                    item.SpeditionResult = new Result("OK");

                }
                catch
                {
                    item.SpeditionResult = new Result("KO - 282");
                    ErrorOccurred = true;
                    return item.SpeditionResult;
                }
            }

            // The MMS is stored in Sent only after a JobCode was read.
            if (!ErrorOccurred)
                //inserimento del messaggio nella tabella Sent
                _sendedProvider.InsertIntoSent(item);

            if (!ErrorOccurred)
                return new Result("OK");
            else
                return new Result(new LocalizationManager().GetString("CheckCredit_Message4"));
        }

        #endregion

        #region Functions

        /// <summary>
        /// Looks for a DebuggableAttribute on the executing assembly and returns its
        /// IsJITTrackingEnabled flag. It returns false when the attribute is absent.
        /// </summary>
        private bool IsAssemblyDebugBuild()
        {
            foreach (var attribute in Assembly.GetExecutingAssembly().GetCustomAttributes(false))
            {
                if (attribute is DebuggableAttribute)
                {
                    return ((DebuggableAttribute)attribute).IsJITTrackingEnabled;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a &lt;to&gt; document with one &lt;contatto&gt; per recipient, each holding nine
        /// fields in a fixed order: company, first name, last name, street, house number, zip,
        /// city, province and country. Values go into CDATA sections, so characters like &lt; or
        /// &amp; need no escaping.
        /// </summary>
        private XmlDocument CreateLetterRecipientsXML(RecipientCollection Recipients)
        {
            XmlDocument retval = new XmlDocument();
            XmlElement XmlTo = retval.CreateElement("to");
            int i = 0;
            foreach (Recipient item in Recipients)
            {
                // Incremented before use, so the first recipient gets id "1", matching the ids
                // written by CreateLetterSenderXML.
                i++;
                XmlElement XmlContatto = retval.CreateElement("contatto");
                XmlContatto.SetAttribute("id", i.ToString());
                XmlElement XmlAzienda = retval.CreateElement("azienda");
                XmlAzienda.AppendChild(retval.CreateCDataSection(item.CompanyName));
                XmlElement XmlNome = retval.CreateElement("nome");
                XmlNome.AppendChild(retval.CreateCDataSection(item.FirstName));
                XmlElement XmlCognome = retval.CreateElement("cognome");
                XmlCognome.AppendChild(retval.CreateCDataSection(item.LastName));
                XmlElement XmlViaPiazza = retval.CreateElement("viapiazza");
                XmlViaPiazza.AppendChild(retval.CreateCDataSection(item.Address));
                XmlElement XmlNumeroCivico = retval.CreateElement("numcivico");
                XmlNumeroCivico.AppendChild(retval.CreateCDataSection(item.HouseNumber));
                XmlElement XmlCAP = retval.CreateElement("cap");
                XmlCAP.AppendChild(retval.CreateCDataSection(item.Zip));
                XmlElement XmlCitta = retval.CreateElement("citta");
                XmlCitta.AppendChild(retval.CreateCDataSection(item.City));
                XmlElement XmlProvincia = retval.CreateElement("provincia");
                XmlProvincia.AppendChild(retval.CreateCDataSection(item.State));
                XmlElement XmlNazione = retval.CreateElement("nazione");
                XmlNazione.AppendChild(retval.CreateCDataSection(item.Country));

                XmlContatto.AppendChild(XmlAzienda);
                XmlContatto.AppendChild(XmlNome);
                XmlContatto.AppendChild(XmlCognome);
                XmlContatto.AppendChild(XmlViaPiazza);
                XmlContatto.AppendChild(XmlNumeroCivico);
                XmlContatto.AppendChild(XmlCAP);
                XmlContatto.AppendChild(XmlCitta);
                XmlContatto.AppendChild(XmlProvincia);
                XmlContatto.AppendChild(XmlNazione);

                XmlTo.AppendChild(XmlContatto);
            }
            // The root is attached last. An empty recipient collection produces an empty <to/>
            // document.
            retval.AppendChild(XmlTo);
            return retval;
        }

        /// <summary>
        /// Builds a &lt;from&gt; document that repeats the same sender data once per recipient,
        /// with ids 1 to RecipientsCount, so each recipient contatto has a sender with the same id.
        /// </summary>
        private XmlDocument CreateLetterSenderXML(LetterSender Sender, int RecipientsCount)
        {
            XmlDocument retval = new XmlDocument();
            XmlElement XmlFrom = retval.CreateElement("from");

            // A count of zero or less produces an empty <from/> element.
            for (int i = 1; i <= RecipientsCount; i++)
            {
                XmlElement XmlContatto = retval.CreateElement("contatto");
                XmlContatto.SetAttribute("id", i.ToString());

                // The contatto is attached before its children are filled. This works because the
                // element is added by reference.
                XmlFrom.AppendChild(XmlContatto);
                XmlElement XmlAzienda = retval.CreateElement("azienda");
                XmlAzienda.AppendChild(retval.CreateCDataSection(Sender.Company));
                XmlElement XmlNome = retval.CreateElement("nome");
                XmlNome.AppendChild(retval.CreateCDataSection(Sender.FirstName));
                XmlElement XmlCognome = retval.CreateElement("cognome");
                XmlCognome.AppendChild(retval.CreateCDataSection(Sender.LastName));
                XmlElement XmlViaPiazza = retval.CreateElement("viapiazza");
                XmlViaPiazza.AppendChild(retval.CreateCDataSection(Sender.Address));
                XmlElement XmlNumeroCivico = retval.CreateElement("numcivico");
                XmlNumeroCivico.AppendChild(retval.CreateCDataSection(Sender.HouseNumber));
                XmlElement XmlCAP = retval.CreateElement("cap");
                XmlCAP.AppendChild(retval.CreateCDataSection(Sender.Zip));
                XmlElement XmlCitta = retval.CreateElement("citta");
                XmlCitta.AppendChild(retval.CreateCDataSection(Sender.City));
                XmlElement XmlProvincia = retval.CreateElement("provincia");
                XmlProvincia.AppendChild(retval.CreateCDataSection(Sender.State));
                XmlElement XmlNazione = retval.CreateElement("nazione");
                XmlNazione.AppendChild(retval.CreateCDataSection(Sender.Country));

                XmlContatto.AppendChild(XmlAzienda);
                XmlContatto.AppendChild(XmlNome);
                XmlContatto.AppendChild(XmlCognome);
                XmlContatto.AppendChild(XmlViaPiazza);
                XmlContatto.AppendChild(XmlNumeroCivico);
                XmlContatto.AppendChild(XmlCAP);
                XmlContatto.AppendChild(XmlCitta);
                XmlContatto.AppendChild(XmlProvincia);
                XmlContatto.AppendChild(XmlNazione);
            }

            retval.AppendChild(XmlFrom);
            return retval;
        }

        /// <summary>
        /// Parses the credit amount text according to the current thread culture, and logs the
        /// input and the parsed value.
        /// </summary>
        private double ConvertCredit(string CheckCreditResult)
        {
            double _retval = 0;
            string CreditResult = string.Empty;

            Log.Write("ConvertCredit", "before is " + CheckCreditResult);

            switch (Thread.CurrentThread.CurrentCulture.IetfLanguageTag)
            {
                case "it-IT":
                    Log.Write("ConvertCredit", "it-IT");

                    // Under it-IT, "." groups thousands and "," marks decimals, so "1.234,50"
                    // parses to 1234.5 without any change.
                    _retval = Convert.ToDouble(CheckCreditResult);
                    break;

                case "fr-FR":
                    Log.Write("ConvertCredit", "fr-FR");
                    // Dots are removed first, then the French decimal comma is parsed: "1.234,50"
                    // becomes "1234,50", which gives 1234.5.
                    _retval = Convert.ToDouble(CheckCreditResult.Replace(".", string.Empty).Trim());
                    break;
                default:
                    // The log says "en-US" for every culture other than it-IT and fr-FR.
                    Log.Write("ConvertCredit", "en-US");
                    CreditResult = CheckCreditResult.Replace(".", string.Empty).Trim();
                    // Dots are removed, then the comma becomes a dot: "1.234,50" turns into
                    // "1234.50", which parses to 1234.5 under en-US.
                    _retval = Convert.ToDouble(CreditResult.Replace(",", "."));
                    break;
            }

            Log.Write("ConvertCredit", "_retval = " + _retval);

            return _retval;
        }

        /// <summary>
        /// Returns whether the text converts to a 64-bit integer.
        /// </summary>
        private bool IsNumber(string Text)
        {
            bool _retval = true;
            try
            {
                // Leading and trailing spaces and a sign are accepted, so "+39333" gives true.
                // Null converts to 0 and also gives true. Letters, decimals or values beyond the
                // long range throw, which gives false.
                Convert.ToInt64(Text);
                _retval = true;
            }
            catch (Exception e)
            {
                _retval = false;
            }

            return _retval;
        }

        #endregion
    }
}
