using System;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

namespace SytaNor.Framework.Utility.SoftwareUpdate
{
    /// <summary>
    /// Asks the update address (app setting UpdateUrl) for the newest version. It answers in plain
    /// text: line 1 the newest version (e.g. 1.0.0.0), line 2 the address to download it from.
    /// </summary>
    public class Update
    {
        private bool _newUpdateAvailable;
        private string _downloadUrl = string.Empty;

        public bool NewUpdateAvailable
        {
            get { return _newUpdateAvailable; }
        }

        /// <summary>
        /// NewUpdateAvailable becomes true when the newest version is greater than CurrentVersion;
        /// an unreachable address or an answer that is not a version leaves it false.
        /// </summary>
        public void CheckForSytanorEnterpriseUpdates(string CurrentVersion)
        {
            _newUpdateAvailable = false;
            try
            {
                string answer;
                using (WebClient client = new WebClient())
                    answer = client.DownloadString(ConfigurationManager.AppSettings["UpdateUrl"]);

                string[] lines = answer.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                _downloadUrl = lines.Length > 1 ? lines[1].Trim() : string.Empty;
                _newUpdateAvailable = ParseVersion(lines[0]) > ParseVersion(CurrentVersion);
            }
            catch (Exception ex)
            {
                Log.Write("CheckForSytanorEnterpriseUpdates", ex.ToString());
            }
        }

        /// <summary>
        /// Opens the download address of the newest version in the system's web browser; without
        /// one (no program opens the address) it is only written to the log.
        /// </summary>
        public void DoUpdate()
        {
            try
            {
                Process.Start(_downloadUrl);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Log.Write("DoUpdate", _downloadUrl + ": " + ex.Message);
            }
        }

        /// <summary>
        /// The leading dotted number of a version text: "1.2.0+abc" is 1.2.0.
        /// </summary>
        private static Version ParseVersion(string Text)
        {
            return new Version(Regex.Match(Text.Trim(), @"^\d+(\.\d+){1,3}").Value);
        }
    }
}
