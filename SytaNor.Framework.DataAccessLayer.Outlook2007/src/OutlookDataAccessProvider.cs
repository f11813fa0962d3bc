/*
 * Builds the Outlook-backed data providers from two inputs that arrive at different times: the
 * reseller code and location, fixed by the constructor, and the Outlook application object, which
 * is set later through OutlookApplication. Each Get* method that reads the application casts it
 * when called, so a provider only reaches Outlook if the application was set before that call.
 * Setting the application afterwards does not change providers already handed out. The spedition
 * provider also reads four e-mail settings from the configuration file each time it is built, so
 * edits to those settings show up in providers created later.
 */
using System;
using System.Configuration;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace SytaNor.Framework.DataAccessLayer.Outlook2007
{
    /// <summary>
    /// The Outlook back-end: hands out a new provider on every call. The add-in that loads it sets
    /// OutlookApplication (through SytaNorManager); the providers that work on Outlook's folders
    /// are given it. Mails that the spedition provider writes are created in the Outbox; the
    /// reseller's e-mail addresses come from the ResellerEMail*Service settings.
    /// </summary>
    public class OutlookDataAccessProvider : ISytaNorDataAccessProvider
    {
        private string _resellerCode = string.Empty;
        /// <summary>
        /// Passed to each spedition provider as the root of the reseller's web service URL.
        /// </summary>
        private string _resellerLocation = string.Empty;
        /// <summary>
        /// Held untyped and cast to Outlook.Application in each Get* that uses it. A null stays
        /// null through the cast; any other type throws InvalidCastException at that call, not when
        /// the value is set.
        /// </summary>
        private object _outlookApplication;

        /// <summary>
        /// Both values are kept as given. The factory reads them from AppSettings, where a missing
        /// key yields null, so either value can be null here.
        /// </summary>
        public OutlookDataAccessProvider(string resellerCode, string resellerLocation)
        {
            this._resellerCode = resellerCode;
            this._resellerLocation = resellerLocation;
        }

        /// <summary>
        /// An Outlook.Application, passed as an object as SytaNorManager holds it.
        /// </summary>
        public object OutlookApplication
        {
            get { return _outlookApplication; }
            set { _outlookApplication = value; }
        }

        #region ISytaNorDataAccessProvider Members

        /// <summary>
        /// Takes the application as it stands now. Example: if OutlookApplication is still null,
        /// the provider is returned with a null application rather than failing here.
        /// </summary>
        public ISytaNorRecipientsDataProvider GetRecipientsProvider()
        {
            RecipientDataProvider recipientProvider = new RecipientDataProvider();
            recipientProvider.OutlookApplication = (Outlook.Application)_outlookApplication;
            return recipientProvider;
        }

        public ISytaNorOutlook2007DataProvider GetOutlook2007Provider()
        {
            Outlook2007DataProvider outlook2007Provider = new Outlook2007DataProvider();
            outlook2007Provider.OutlookApplication = (Outlook.Application)_outlookApplication;
            return outlook2007Provider;
        }

        /// <summary>
        /// Builds a provider from three sources: the Outlook application, the reseller location
        /// given to the constructor, and four e-mail settings read from configuration on this call.
        /// </summary>
        public ISytaNorSpeditionDataProvider GetSpeditionProvider()
        {
            SpeditionDataProvider speditionProvider = new SpeditionDataProvider();
            speditionProvider.OutlookApplication = (Outlook.Application)_outlookApplication;
            // Without this check, the Session lookup would throw NullReferenceException when the
            // application is unset. With it, Folder is simply left at its default and the provider
            // is still returned.
            if (speditionProvider.OutlookApplication != null)
                speditionProvider.Folder = speditionProvider.OutlookApplication.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderOutbox);
            // The provider gets the reseller location under this name; the reseller code stays in
            // this class.
            speditionProvider.ResellerWebServiceUrlRoot = this._resellerLocation;
            // Each key is read fresh on every call. A key missing from the configuration file
            // yields null for that service address and raises no error here.
            speditionProvider.ResellerEMailSmsService = ConfigurationManager.AppSettings["ResellerEMailSmsService"];
            speditionProvider.ResellerEMailFaxService = ConfigurationManager.AppSettings["ResellerEMailFaxService"];
            speditionProvider.ResellerEMailLetterService = ConfigurationManager.AppSettings["ResellerEMailLetterService"];
            speditionProvider.ResellerEMailVoiceService = ConfigurationManager.AppSettings["ResellerEMailVoiceService"];
            return speditionProvider;
        }

        /// <summary>
        /// Unlike the recipients, Outlook 2007 and spedition providers, this one is given neither
        /// the Outlook application nor any setting.
        /// </summary>
        public ISytaNorSenderDataProvider GetSenderProvider()
        {
            return new SenderDataProvider();
        }

        public ISytaNorVoipDataProvider GetVoipProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorWebDataProvider GetWebProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorWindowsDataProvider GetWindowsProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorSQLiteDataProvider GetSQLiteProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorOutlook2003DataProvider GetOutlook2003Provider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorEnqueueDataProvider GetEnqueueProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorSendedDataProvider GetSendedProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorDynamicItemsDataProvider GetDynamicItemsProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorDynamicContacsDataProvider GetDynamicContacsProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorTreeViewDataProvider GetTreeViewDataProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorRecipientsDataProvider GetRecipientsProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorSpeditionDataProvider GetSpeditionProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorVoipDataProvider GetVoipProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorWebDataProvider GetWebProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorSQLiteDataProvider GetSQLiteProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorWindowsDataProvider GetWindowsProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorOutlook2003DataProvider GetOutlook2003Provider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorOutlook2007DataProvider GetOutlook2007Provider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorEnqueueDataProvider GetEnqueueProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorDynamicItemsDataProvider GetDynamicItemsProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorDynamicContacsDataProvider GetDynamicContacsProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorTreeViewDataProvider GetTreeViewDataProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorSendedDataProvider GetSendedProvider(int AdminID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
