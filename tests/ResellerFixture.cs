using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace WinApplication.Tests
{
    /// <summary>
    /// Runs the reseller stand-in (stubs/Reseller/bin/Debug/Reseller.exe, under mono) for the tests
    /// of the "Reseller" collection and stops it after. It listens on the port of the tests'
    /// UserWebServiceUrl, so the code that reads the app.config addresses reaches it; each account
    /// registered there starts with InitialCredit euro.
    /// </summary>
    public class ResellerFixture : IDisposable
    {
        public const string InitialCredit = "1";

        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();

        public ResellerFixture()
        {
            KeepTestConfiguration();
            string url = ConfigurationManager.AppSettings["UserWebServiceUrl"];
            int port = url != null ? new Uri(url).Port : FreePort();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + FindReseller() + "\" Port=" + port + " InitialCredit=" + InitialCredit);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            _process = new Process();
            _process.StartInfo = info;
            _process.OutputDataReceived += (sender, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.Start();
            _process.BeginOutputReadLine();
            if (WaitForOutput("listening on") == null)
            {
                Dispose();
                throw new InvalidOperationException("The reseller stand-in did not start on port " + port + ".");
            }
        }

        /// <summary>The stand-in's address, ending in '/'.</summary>
        public string BaseUrl { get; private set; }

        /// <summary>
        /// Waits up to 30 seconds for a console line of the stand-in that contains the text, and
        /// returns the last such line, or null.
        /// </summary>
        public string WaitForOutput(string text)
        {
            for (int i = 0; i < 300 && !_process.HasExited; i++)
            {
                string found = null;
                lock (_output)
                    foreach (string line in _output.ToString().Split('\n'))
                        if (line.Contains(text))
                            found = line.TrimEnd('\r');
                if (found != null)
                    return found;
                Thread.Sleep(100);
            }
            return null;
        }

        /// <summary>
        /// Under Mono, the first web-service proxy reads the system.web/webServices section, and
        /// System.Web then puts in its own configuration system, which reads the test host's config
        /// instead of tests/app.config (a program's own exe config is not affected). This reads the
        /// section and then puts a client configuration system back, so tests/app.config is in
        /// force again; call it before reading app settings after a proxy has been made.
        /// </summary>
        public static void KeepTestConfiguration()
        {
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            Type client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            object section = System.Web.Services.Configuration.WebServicesSection.Current;
            if (field != null && client != null)
                field.SetValue(null, Activator.CreateInstance(client, true));
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit();
            _process.Dispose();
        }

        private static string FindReseller()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string exe = Path.Combine(dir.FullName, "stubs", "Reseller", "bin", "Debug", "Reseller.exe");
                if (File.Exists(exe))
                    return exe;
            }
            throw new FileNotFoundException("stubs/Reseller/bin/Debug/Reseller.exe");
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    [CollectionDefinition("Reseller")]
    public class ResellerCollection : ICollectionFixture<ResellerFixture>
    {
    }
}
