/*
 * Builds HTML summaries of sent and queued messages from template files. Each report reads the
 * template named in app settings from the assembly's directory and swaps bracketed placeholders
 * for localized labels. It then fills in a per-type count from SytaNorManager, but only for types
 * whose "...Visible" setting reads True. Both reports share the directory path and the file
 * reader.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Configuration;
using SytaNor.Framework.Utility;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Clients.CommonForms.Utility
{
    public class HtmlView
    {
        string _path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\";
        /// <summary>
        /// Same directory as above, without the trailing backslash.
        /// </summary>
        string _logoPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6);

        public string GetSentReport(LocalizationManager Manager)
        {
            SytaNorManager qmanager = new SytaNorManager();
            // If the SentReportPage key is absent, the setting is null and Path.Combine throws
            // ArgumentNullException.
            string HTMLPath = Path.Combine(_path, ConfigurationManager.AppSettings["SentReportPage"]);

            string htmlContent = GetFileText(HTMLPath);
            

            // Each Replace swaps every occurrence of the placeholder, so a label may appear more
            // than once in the template.
            htmlContent = htmlContent.Replace("[RIEPILOGOINVIATI]", Manager.GetString("SentSummary_message1"));
            htmlContent = htmlContent.Replace("[VOICSYTANORS]", Manager.GetString("SentSummary_message2"));
            htmlContent = htmlContent.Replace("[TOTALMESSAGES]", Manager.GetString("SentSummary_message3"));
            htmlContent = htmlContent.Replace("[SMSMESSAGES]", Manager.GetString("SmsButton_Text"));
            htmlContent = htmlContent.Replace("[FAXMESSAGES]", Manager.GetString("FaxButton_Text"));
            htmlContent = htmlContent.Replace("[MMSMESSAGES]", Manager.GetString("MessaggioMMSToolStrip_Text"));
            htmlContent = htmlContent.Replace("[LETTERMESSAGES]", Manager.GetString("LetterButton_Text"));

            // The comparison ignores case, so "true" or "TRUE" also match Boolean.TrueString; a
            // missing setting never matches, and the count placeholder for that type is then
            // returned unreplaced.
            if (String.Compare(SettingsManager.GetConfiguration("PhoneVisible"), Boolean.TrueString, true) == 0)
            {
                // The count is queried only when the type is visible, so hidden types cost no
                // query.
                htmlContent = htmlContent.Replace("[VoiceSentNumber]", qmanager.CountSentMessages(MessageType.Voice).ToString());
            }

            if (String.Compare(SettingsManager.GetConfiguration("SmsVisible"), Boolean.TrueString, true) == 0)
            {
                htmlContent = htmlContent.Replace("[SmsSentNumber]", qmanager.CountSentMessages(MessageType.Text).ToString());
            }

            if (String.Compare(SettingsManager.GetConfiguration("MmsVisible"), Boolean.TrueString, true) == 0)
            {
                htmlContent = htmlContent.Replace("[MmsSentNumber]", qmanager.CountSentMessages(MessageType.MMS).ToString());
            }

            if (String.Compare(SettingsManager.GetConfiguration("FaxVisible"), Boolean.TrueString, true) == 0)
            {
                htmlContent = htmlContent.Replace("[FaxSentNumber]", qmanager.CountSentMessages(MessageType.Fax).ToString());
            }

            if (String.Compare(SettingsManager.GetConfiguration("LetterVisible"), Boolean.TrueString, true) == 0)
            {
                htmlContent = htmlContent.Replace("[LetterSentNumber]", qmanager.CountSentMessages(MessageType.Letter).ToString());
            }

            return htmlContent;
        }

        /// <summary>
        /// Mirrors GetSentReport, but uses the QueuedReportPage template and queued counts; the
        /// [VOICSYTANORS] label reuses the sent-summary key SentSummary_message2.
        /// </summary>
        public string GetQueuedReport(LocalizationManager Manager)
        {
            SytaNorManager qmanager = new SytaNorManager();
            string HTMLPath = Path.Combine(_path, ConfigurationManager.AppSettings["QueuedReportPage"]);

            string htmlContent = GetFileText(HTMLPath);

            htmlContent = htmlContent.Replace("[RIEPILOGOUSCITA]", Manager.GetString("QueueSummary_message1"));
            htmlContent = htmlContent.Replace("[VOICSYTANORS]", Manager.GetString("SentSummary_message2"));
            htmlContent = htmlContent.Replace("[TOTALENQUEUEDMESSAGES]", Manager.GetString("QueueSummary_message2"));
            htmlContent = htmlContent.Replace("[SMSMESSAGES]", Manager.GetString("SmsButton_Text"));
            htmlContent = htmlContent.Replace("[FAXMESSAGES]", Manager.GetString("FaxButton_Text"));
            htmlContent = htmlContent.Replace("[MMSMESSAGES]", Manager.GetString("MessaggioMMSToolStrip_Text"));
            htmlContent = htmlContent.Replace("[LETTERMESSAGES]", Manager.GetString("LetterButton_Text"));

            // The same visibility rule as the sent report applies: only types set to True get
            // their [..QueuedNumber] placeholder filled.
            if (String.Compare(SettingsManager.GetConfiguration("PhoneVisible"), Boolean.TrueString, true) == 0)
            {
                htmlContent = htmlContent.Replace("[VoiceQueuedNumber]", qmanager.CountQueuedMessages(MessageType.Voice).ToString());
            }

            if (String.Compare(SettingsManager.GetConfiguration("SmsVisible"), Boolean.TrueString, true) == 0)
            {
                htmlContent = htmlContent.Replace("[SmsQueuedNumber]", qmanager.CountQueuedMessages(MessageType.Text).ToString());
            }

            if (String.Compare(SettingsManager.GetConfiguration("MmsVisible"), Boolean.TrueString, true) == 0)
            {
                htmlContent = htmlContent.Replace("[MmsQueuedNumber]", qmanager.CountQueuedMessages(MessageType.MMS).ToString());
            }

            if (String.Compare(SettingsManager.GetConfiguration("FaxVisible"), Boolean.TrueString, true) == 0)
            {
                htmlContent = htmlContent.Replace("[FaxQueuedNumber]", qmanager.CountQueuedMessages(MessageType.Fax).ToString());
            }

            if (String.Compare(SettingsManager.GetConfiguration("LetterVisible"), Boolean.TrueString, true) == 0)
            {
                htmlContent = htmlContent.Replace("[LetterQueuedNumber]", qmanager.CountQueuedMessages(MessageType.Letter).ToString());
            }

            return htmlContent;
        }

        /// <summary>
        /// Reads the whole template into memory; the using block disposes the reader even if
        /// reading throws, and a missing file raises an exception that reaches the report caller.
        /// </summary>
        private string GetFileText(string fileName)
        {
            string fileContents = string.Empty;
            using (StreamReader sr = File.OpenText(fileName))
            {
              fileContents = sr.ReadToEnd();
            }
            return fileContents;
        }
    }
}
