using System.Configuration;

namespace SytaNor.Framework.DataAccessLayer.Outlook2007
{
    /// <summary>
    /// Named by the DataProviderFactory setting; DataAccessProviderFactory creates it by reflection.
    /// The reseller code and location come from the ResellerCode and ResellerLocation settings.
    /// </summary>
    public class OutlookDataAccessProviderFactory : IDataAccessProviderFactory
    {
        public ISytaNorDataAccessProvider CreateSytaNorProvider()
        {
            return new OutlookDataAccessProvider(ConfigurationManager.AppSettings["ResellerCode"], ConfigurationManager.AppSettings["ResellerLocation"]);
        }
    }
}
