/*
 * Contract each loaded provider assembly implements to build its data access provider.
 */
namespace SytaNor.Framework.DataAccessLayer
{
    public interface IDataAccessProviderFactory
    {        
        ISytaNorDataAccessProvider CreateSytaNorProvider();
    }
}
