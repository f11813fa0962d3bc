using System;
using System.IO;

namespace SytaNor.Framework.Utility
{
    /// <summary>
    /// Appends diagnostic lines to Log.txt in the user's settings folder. Lines are written only in
    /// debug mode (SytaNorManagerStatus.DebugMode, the -v switch) or while ForceWrite is set; a
    /// failure to write never reaches the caller.
    /// </summary>
    public static class Log
    {
        private static readonly object _lock = new object();

        public static bool ForceWrite { get; set; }

        public static void Write(string Source, string Message)
        {
            if (!SytaNorManagerStatus.DebugMode && !ForceWrite)
                return;

            try
            {
                lock (_lock)
                {
                    File.AppendAllText(Path.Combine(SettingsManager.GetSettingsDirectory(), "Log.txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + Source + " " + Message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
