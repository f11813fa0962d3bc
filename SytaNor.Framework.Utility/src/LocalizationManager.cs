using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace SytaNor.Framework.Utility
{
    /// <summary>
    /// Looks up the program's texts in the WinApplication.resx embedded in the given assembly, in the
    /// language of the user's settings (settings/sytanor/language; the system's language when it is
    /// empty or unknown).
    /// </summary>
    public class LocalizationManager
    {
        private const string ResourceBaseName = "WinApplication.WinApplication";

        private readonly ResourceManager _resourceManager;
        private readonly CultureInfo _culture;

        /// <summary>
        /// For libraries that can't name the program: the texts of the running program, or of the
        /// WinApplication assembly when the entry assembly does not hold them.
        /// </summary>
        public LocalizationManager()
            : this(ProgramAssembly())
        {
        }

        public LocalizationManager(Assembly ResourceAssembly)
            : this(ResourceAssembly, false)
        {
        }

        /// <summary>
        /// FirstStart is true while no account is registered (Program passes account.Empty); the
        /// language is then the one that the first start wrote into the settings, as for any start.
        /// </summary>
        public LocalizationManager(Assembly ResourceAssembly, bool FirstStart)
        {
            // A host without an entry assembly (Outlook, a test runner) gets the program's texts.
            _resourceManager = new ResourceManager(ResourceBaseName, ResourceAssembly ?? ProgramAssembly());

            try
            {
                _culture = CultureInfo.GetCultureInfo(SettingsManager.GetSetting("settings/sytanor/language"));
            }
            catch (Exception)
            {
                _culture = CultureInfo.CurrentUICulture;
            }
            if (string.IsNullOrEmpty(_culture.Name))
                _culture = CultureInfo.CurrentUICulture;
        }

        public CultureInfo CurrentCulture
        {
            get { return _culture; }
        }

        /// <summary>
        /// The entry of the resources zip that holds the error messages.
        /// </summary>
        public string ErrorXml
        {
            get { return "Errors.xml"; }
        }

        /// <summary>
        /// The text of the key, null when the resx has none.
        /// </summary>
        public string GetString(string Name)
        {
            return _resourceManager.GetString(Name, _culture);
        }

        private static Assembly ProgramAssembly()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null && entry.GetManifestResourceInfo(ResourceBaseName + ".resources") != null)
                return entry;
            return Assembly.Load("WinApplication");
        }
    }
}
