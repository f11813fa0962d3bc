/*
 * Builds the data providers of the SQLite back-end. Each getter constructs a new provider on every
 * call, so callers never share an instance through this class. The only value passed from here
 * into a provider is the reseller location, which is set on each spedition provider as its web
 * service URL root. The voip and dynamic-contact providers are taken from the Windows data access
 * namespace; the other providers are named without a namespace.
 */
using System;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
    /// <summary>
    /// The SQLite back-end: hands out a new provider on every call. Voip and dynamic contacts need
    /// no database, so the SQL Server back-end's providers serve them here too.
    /// </summary>
    public class SQLiteDataAccessProvider : ISytaNorDataAccessProvider
    {
        private string _resellerCode = string.Empty;
        /// <summary>
        /// Kept as given and copied by reference onto every spedition provider built later; it is
        /// not re-read from configuration.
        /// </summary>
        private string _resellerLocation = string.Empty;

        /// <summary>
        /// resellerLocation becomes the web service URL root of every spedition provider handed out.
        /// </summary>
        public SQLiteDataAccessProvider(string resellerCode, string resellerLocation)
        {
            this._resellerCode = resellerCode;
            // ConfigurationManager.AppSettings returns null for a missing key, so a missing
            // ResellerLocation setting reaches here as null and then reaches every spedition
            // provider unchanged.
            this._resellerLocation = resellerLocation;
        }

        #region ISytaNorDataAccessProvider Members

        /// <summary>
        /// A new provider per call: nothing loaded by one caller's provider is visible through
        /// another's.
        /// </summary>
        public ISytaNorRecipientsDataProvider GetRecipientsProvider()
        {
            return new RecipientDataProvider();
        }

        public ISytaNorSpeditionDataProvider GetSpeditionProvider()
        {
            SpeditionDataProvider speditionProvider = new SpeditionDataProvider();
            // The URL root is set after construction, so the provider holds no URL until this line
            // runs; callers only ever get it after this line.
            speditionProvider.ResellerWebServiceUrlRoot = this._resellerLocation;
            return speditionProvider;
        }

        public ISytaNorVoipDataProvider GetVoipProvider()
        {
            // The global:: prefix is needed because this namespace contains a nested SytaNor
            // namespace (the reseller web service proxies). Inside it, a plain
            // SytaNor.Framework... would resolve to
            // SytaNor.Framework.DataAccessLayer.SQLite.SytaNor and not to the Windows back-end.
            return new global::SytaNor.Framework.DataAccessLayer.Windows.VoipDataProvider();
        }

        public ISytaNorSenderDataProvider GetSenderProvider()
        {
            return new SenderDataProvider();
        }

        public ISytaNorSQLiteDataProvider GetSQLiteProvider()
        {
            // SQLiteDataProvider reads the connection string in its constructor, so each call
            // reads it again and picks up the current value.
            return new SQLiteDataProvider();
        }

        public ISytaNorEnqueueDataProvider GetEnqueueProvider()
        {
            return new EnqueueDataProvider();
        }

        public ISytaNorSendedDataProvider GetSendedProvider()
        {
            return new SendedDataProvider();
        }

        public ISytaNorDynamicItemsDataProvider GetDynamicItemsProvider()
        {
            return new DynamicItemsDataProvider();
        }

        public ISytaNorDynamicContacsDataProvider GetDynamicContacsProvider()
        {
            // Qualified with global:: for the same reason as the voip provider above.
            return new global::SytaNor.Framework.DataAccessLayer.Windows.DynamicContacsDataProvider();
        }

        public ISytaNorTreeViewDataProvider GetTreeViewDataProvider()
        {
            return new TreeViewDataProvider();
        }

        public ISytaNorWebDataProvider GetWebProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorWindowsDataProvider GetWindowsProvider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorOutlook2003DataProvider GetOutlook2003Provider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ISytaNorOutlook2007DataProvider GetOutlook2007Provider()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region ISytaNorDataAccessProvider Members with AdminID (multi-user mode, not served here)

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
