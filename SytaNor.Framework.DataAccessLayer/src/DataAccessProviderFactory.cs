/*
 * Loads a data provider at run time from two application settings: the static constructor loads
 * the named assembly and builds its factory by reflection. CreateSytaNorDataAccessProvider then
 * asks that factory once for the data access provider and caches it in a static field.
 */
using System;
using System.Configuration;
using System.Reflection;
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.DataAccessLayer
{
    public class DataAccessProviderFactory
    {
        /// <summary>
        /// Static fields: all three are shared across the process and set once. The first two are
        /// set by the static constructor and the third on the first provider request.
        /// </summary>
        private static Assembly _activeProvider;
        private static IDataAccessProviderFactory _activeDataProviderFactory;
        private static ISytaNorDataAccessProvider _sytaNorDataAccessProvider;       

        static DataAccessProviderFactory()
        {
            string dataProvider = string.Empty;
            string dataProviderFactory = string.Empty;
            // A failed settings read is swallowed on purpose so that the empty-value checks below
            // report it with a clear message.
            try
            {
                dataProvider = ConfigurationManager.AppSettings["DataProvider"];
                dataProviderFactory = ConfigurationManager.AppSettings["DataProviderFactory"];
            }
            catch (Exception)
            {
            }
            if (string.IsNullOrEmpty(dataProvider))
            {
                // An exception thrown here leaves the type unusable, so every later use of the
                // class fails as well.
                throw new Exception("There isn't 'DataProvider' field in configuration file.");
            }
            if (string.IsNullOrEmpty(dataProviderFactory))
            {
                throw new Exception("There isn't 'DataProviderFactory' field in configuration file.");
            }
            _activeProvider = Assembly.Load(dataProvider);
            // CreateInstance needs the full type name, including namespace, and a public
            // parameterless constructor.
            _activeDataProviderFactory = (IDataAccessProviderFactory)_activeProvider.CreateInstance(dataProviderFactory);
        }


        public static ISytaNorDataAccessProvider CreateSytaNorDataAccessProvider()
        {
            // Returns the cached provider; the factory runs only on the first call.
            if (_sytaNorDataAccessProvider != null)
            {
                return _sytaNorDataAccessProvider;
            }
            else
            {
                _sytaNorDataAccessProvider = _activeDataProviderFactory.CreateSytaNorProvider();
                return _sytaNorDataAccessProvider;
            }
        }     
        

    }
}
