using System.IO;
using SytaNor.Framework.Utility.IO;

namespace SytaNor.Framework.Utility
{
    /// <summary>
    /// Keeps the settings that users set through the web pages, one XML document per user ID, in
    /// WebSettings\&lt;UserID&gt;.xml of the settings folder, encoded like the local settings file.
    /// A user with no document yet starts from an empty settings element.
    /// </summary>
    public class WebSettingsManager
    {
        public string LoadSettings(int UserID)
        {
            string file = SettingsFile(UserID);
            if (!File.Exists(file))
                return "<settings />";
            return Crypt.Decode(File.ReadAllText(file));
        }

        public void UpdateSettings(string Settings, int UserID)
        {
            string file = SettingsFile(UserID);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, Crypt.Encode(Settings));
        }

        private static string SettingsFile(int UserID)
        {
            return Path.Combine(Path.Combine(SettingsManager.GetSettingsDirectory(), "WebSettings"), UserID + ".xml");
        }
    }
}
