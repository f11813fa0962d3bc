using System.Configuration;

namespace SytaNor.Framework.DataAccessLayer.Windows
{
	/// <summary>
	/// Named by the DataProviderFactory setting; DataAccessProviderFactory creates it by reflection.
	/// The reseller code and location come from the ResellerCode and ResellerLocation settings.
	/// </summary>
	public class WindowsDataAccessProviderFactory : IDataAccessProviderFactory
	{
		public ISytaNorDataAccessProvider CreateSytaNorProvider()
		{
			return new WindowsDataAccessProvider(ConfigurationManager.AppSettings["ResellerCode"], ConfigurationManager.AppSettings["ResellerLocation"]);
		}
	}
}
