/*
 * Builds the Windows-side data providers behind ISytaNorDataAccessProvider. The constructor
 * records a reseller code and location. Each working getter creates a new provider instance on
 * every call, with no caching, and only the spedition provider is configured, receiving the
 * reseller location as its web service URL root. The Web, Outlook 2003, Outlook 2007 and SQLite
 * getters, and every AdminID overload, throw Exception instead of returning a provider.
 */
using System;

namespace SytaNor.Framework.DataAccessLayer.Windows
{
	public class WindowsDataAccessProvider : ISytaNorDataAccessProvider
	{
		private string _resellerCode = string.Empty;
		/// <summary>
		/// The empty-string initializers are always overwritten by the only constructor, so these
		/// fields hold whatever the caller passed, null included.
		/// </summary>
		private string _resellerLocation = string.Empty;
		/// <summary>
		/// Nothing is validated here, so a null or empty location reaches the spedition provider
		/// unchanged as its URL root.
		/// </summary>
		public WindowsDataAccessProvider (string resellerCode, string resellerLocation)
		{
			this._resellerLocation = resellerLocation;
			this._resellerCode = resellerCode;
		}
		#region ISytaNorDataAccessProvider Members

		/// <summary>
		/// Members in this region are explicit interface implementations, reachable only through an
		/// ISytaNorDataAccessProvider reference, not through a WindowsDataAccessProvider variable.
		/// </summary>
		ISytaNorRecipientsDataProvider ISytaNorDataAccessProvider.GetRecipientsProvider()
		{
			RecipientDataProvider RecipientProvider = new RecipientDataProvider();
			return RecipientProvider;
		}

		ISytaNorSenderDataProvider ISytaNorDataAccessProvider.GetSenderProvider()
		{
			return new SenderDataProvider();
		}

		ISytaNorSpeditionDataProvider ISytaNorDataAccessProvider.GetSpeditionProvider()
		{
			SpeditionDataProvider SpeditionProvider = new SpeditionDataProvider();
			// Every spedition provider from one instance gets the same URL root, the location
			// given at construction.
			SpeditionProvider.ResellerWebServiceUrlRoot = this._resellerLocation;
			return SpeditionProvider;
		}

		ISytaNorVoipDataProvider ISytaNorDataAccessProvider.GetVoipProvider()
		{
			// The VoIP provider reads its service URL from app settings itself rather than from
			// the reseller location.
			return new VoipDataProvider();
		}

		ISytaNorWindowsDataProvider ISytaNorDataAccessProvider.GetWindowsProvider()
		{
			WindowsDataProvider WindowsProvider = new WindowsDataProvider();
			return WindowsProvider;
		}

		ISytaNorWebDataProvider ISytaNorDataAccessProvider.GetWebProvider()
		{
			// Throws plain System.Exception, not NotImplementedException, so catch blocks
			// filtering on NotImplementedException will not catch it.
			throw new Exception("The method or operation is not implemented.");
		}

		ISytaNorOutlook2003DataProvider ISytaNorDataAccessProvider.GetOutlook2003Provider()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		ISytaNorOutlook2007DataProvider ISytaNorDataAccessProvider.GetOutlook2007Provider()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		ISytaNorSendedDataProvider ISytaNorDataAccessProvider.GetSendedProvider()
		{
			SendedDataProvider SendedProvider = new SendedDataProvider();
			return SendedProvider;
		}
		ISytaNorEnqueueDataProvider ISytaNorDataAccessProvider.GetEnqueueProvider()
		{
			EnqueueDataProvider EnqueueProvider = new EnqueueDataProvider();
			return EnqueueProvider;
		}

		ISytaNorDynamicItemsDataProvider ISytaNorDataAccessProvider.GetDynamicItemsProvider()
		{
			return new DynamicItemsDataProvider();
		}

		ISytaNorDynamicContacsDataProvider ISytaNorDataAccessProvider.GetDynamicContacsProvider()
		{
			return new DynamicContacsDataProvider();
		}

		ISytaNorTreeViewDataProvider ISytaNorDataAccessProvider.GetTreeViewDataProvider()
		{
			return new TreeViewDataProvider();
		}
		#endregion

		#region ISytaNorDataAccessProvider Members


		/// <summary>
		/// Every overload taking AdminID throws. Working providers therefore come only from the
		/// parameterless interface members above, and not all of those work either.
		/// </summary>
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

		#region ISytaNorDataAccessProvider Members


		/// <summary>
		/// Both SQLite getters throw, so this class can never supply a SQLite provider.
		/// </summary>
		public ISytaNorSQLiteDataProvider GetSQLiteProvider()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public ISytaNorSQLiteDataProvider GetSQLiteProvider(int AdminID)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
