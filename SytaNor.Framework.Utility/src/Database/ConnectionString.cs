/*
 * Builds the database connection string from application settings. A static constructor runs once,
 * before the first use of the class. When the provider type is SQlite, it creates a per-user
 * folder under the roaming application data folder and copies the database shipped beside the
 * assembly into it, but only if no copy exists yet. Get reads the provider type again on every
 * call and returns either a SQLite string for that copy or the configured SQL string.
 */
using System;
using System.Text;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace SytaNor.Framework.Utility.Database
{
    public class ConnectionString
    {
        static private string _dbDirName;
        static private string _dbDir;
        static private string _dbFile;

        static ConnectionString()
        {
            _dbDirName = string.Empty;
            _dbDir = string.Empty;
            _dbFile = string.Empty;

            if (string.Compare(ConfigurationManager.AppSettings["DataProviderType"], "SQlite", true) == 0)
            {
                _dbDirName = System.Configuration.ConfigurationManager.AppSettings["SettingsDirName"];
                _dbDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"SytaNor\" + _dbDirName);
                string dbFile = Path.Combine(_dbDir, Path.GetFileName(System.Configuration.ConfigurationManager.AppSettings["SQliteDBName"]));

                // Substring(6) removes the URI scheme prefix that CodeBase leaves on the
                // directory, which turns it into a plain path.
                string applicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + System.Configuration.ConfigurationManager.AppSettings["SQliteDBName"];

                Directory.CreateDirectory(_dbDir);
                // An existing per-user database is kept, so the user's data is not overwritten.
                if (!File.Exists(dbFile))
                    File.Copy(applicationPath, dbFile);

                _dbFile = dbFile;
            }
        }

        static public string Get()
        {
            string providerType = System.Configuration.ConfigurationManager.AppSettings["DataProviderType"];
            if (string.Compare(providerType, "SQlite", true) == 0)
                return @"Data Source=" + _dbFile + ";UTF8Encoding=True;Version=3";
            else if (string.Compare(providerType, "SQL", true) == 0)
                return System.Configuration.ConfigurationManager.AppSettings["DbConnection"];
            else
                throw new ArgumentException("ProviderName Sconosciuto");
        }
    }
}
