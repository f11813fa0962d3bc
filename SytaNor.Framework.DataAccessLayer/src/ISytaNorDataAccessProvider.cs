/*
 * Single entry point to a provider's stores, with one getter per area: recipients, dispatch, VoIP,
 * sender, web, Windows, SQLite, two Outlook versions, queue, sent items, dynamic items, dynamic
 * contacts and the tree view. The getters come in two sets, one taking no arguments and one taking
 * an int AdminID.
 */
namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorDataAccessProvider
    {
        // Recipients
        ISytaNorRecipientsDataProvider GetRecipientsProvider();
        // Expedition
        ISytaNorSpeditionDataProvider GetSpeditionProvider();
        ISytaNorVoipDataProvider GetVoipProvider();
        /// <summary>
        /// The sender getter alone has no AdminID overload further down.
        /// </summary>
        ISytaNorSenderDataProvider GetSenderProvider();
        ISytaNorWebDataProvider GetWebProvider();
        ISytaNorWindowsDataProvider GetWindowsProvider();
        ISytaNorSQLiteDataProvider GetSQLiteProvider();
        ISytaNorOutlook2003DataProvider GetOutlook2003Provider();
        ISytaNorOutlook2007DataProvider GetOutlook2007Provider();
        ISytaNorEnqueueDataProvider GetEnqueueProvider();
        ISytaNorSendedDataProvider GetSendedProvider();
        ISytaNorDynamicItemsDataProvider GetDynamicItemsProvider();
        ISytaNorDynamicContacsDataProvider GetDynamicContacsProvider();
        ISytaNorTreeViewDataProvider GetTreeViewDataProvider();
        // Recipients
        ISytaNorRecipientsDataProvider GetRecipientsProvider(int AdminID);
        // Expedition
        ISytaNorSpeditionDataProvider GetSpeditionProvider(int AdminID);
        ISytaNorVoipDataProvider GetVoipProvider(int AdminID);
        ISytaNorWebDataProvider GetWebProvider(int AdminID);
        ISytaNorSQLiteDataProvider GetSQLiteProvider(int AdminID);
        ISytaNorWindowsDataProvider GetWindowsProvider(int AdminID);
        ISytaNorOutlook2003DataProvider GetOutlook2003Provider(int AdminID);
        ISytaNorOutlook2007DataProvider GetOutlook2007Provider(int AdminID);
        ISytaNorEnqueueDataProvider GetEnqueueProvider(int AdminID);
        ISytaNorDynamicItemsDataProvider GetDynamicItemsProvider(int AdminID);
        ISytaNorDynamicContacsDataProvider GetDynamicContacsProvider(int AdminID);
        ISytaNorTreeViewDataProvider GetTreeViewDataProvider(int AdminID);
        ISytaNorSendedDataProvider GetSendedProvider(int AdminID);

    }
}
