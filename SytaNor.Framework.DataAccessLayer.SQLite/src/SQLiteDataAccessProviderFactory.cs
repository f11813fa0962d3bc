using System.Configuration;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
    /// <summary>
    /// Named by the DataProviderFactory setting; DataAccessProviderFactory creates it by reflection.
    /// The reseller code and location come from the ResellerCode and ResellerLocation settings.
    /// </summary>
    public class SQLiteDataAccessProviderFactory : IDataAccessProviderFactory
    {
        public ISytaNorDataAccessProvider CreateSytaNorProvider()
        {
            return new SQLiteDataAccessProvider(ConfigurationManager.AppSettings["ResellerCode"], ConfigurationManager.AppSettings["ResellerLocation"]);
        }
    }
}
