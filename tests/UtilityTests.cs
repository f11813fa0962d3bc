/*
 * Checks the settings file, the password-protected resources zip and the localized texts, using
 * the real files in the settings directory and next to the library. The constructor moves any
 * existing settings file and zip aside to ".kept" copies, so every test starts as a first start.
 * Dispose deletes whatever the test wrote, puts the copies back and removes the backups that
 * settings upgrades leave. The current directory is set to "/" so relative paths resolve as they
 * do when the program starts there.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace WinApplication.Tests
{
    /// <summary>
    /// The user's settings file, the resources zip and the program's texts, through SettingsManager,
    /// AccountManager and LocalizationManager. Each test puts back the settings file and the zip it
    /// found; tests that read or write them belong in this collection.
    /// </summary>
    [Collection("Settings")]
    public class UtilityTests : IDisposable
    {
        /// <summary>
        /// Full path of the settings file, built from the file name in app.config.
        /// </summary>
        private readonly string _settingsFile = Path.Combine(SettingsManager.GetSettingsDirectory(), ConfigurationManager.AppSettings["ResourcesFile"]);
        // The path that SettingsManager builds (relative, for a start in "/"), made absolute: Mono
        // maps '\' in File.Exists and File.Delete only on absolute paths.
        private readonly string _zipFile = "/" + Path.GetDirectoryName(typeof(SettingsManager).Assembly.CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"];

        public UtilityTests()
        {
            // SettingsManager builds the zip path relative to the current directory, so this
            // mimics a program start in "/".
            Environment.CurrentDirectory = "/";
            // Creates the zip's folder using slashes, so the test can write the zip there.
            Directory.CreateDirectory(Path.GetDirectoryName(_zipFile.Replace('\\', '/')));
            // Each test begins with no settings file and no zip; Dispose restores them.
            Keep(_settingsFile);
            Keep(_zipFile);
        }

        public void Dispose()
        {
            PutBack(_settingsFile);
            PutBack(_zipFile);
            // The upgrade of a settings file keeps the old one as Settings<time>.bak.
            foreach (string backup in Directory.GetFiles(SettingsManager.GetSettingsDirectory(), Path.GetFileNameWithoutExtension(_settingsFile) + "*.bak"))
                File.Delete(backup);
        }

        [Fact]
        public void FirstStartWritesTheEncodedSettingsFileThatSettingsAreReadBackFrom()
        {
            // With no settings file present, this writes a new one with the defaults.
            SettingsManager.CheckSettings();

            string stored = File.ReadAllText(_settingsFile);
            // The stored file has no plain "<settings>" text, so it is written encoded rather than
            // as readable XML.
            Assert.DoesNotContain("<settings>", stored);
            Assert.Equal("LOCAL", SettingsManager.GetSetting("settings/sytanor/reseller"));
            Assert.Equal("en-US", SettingsManager.GetSetting("settings/sytanor/language"));

            SettingsManager.SetSetting("settings/sytanor/username", "mario");
            SettingsManager.SetSetting("settings/voip/ringtone", "ring.mp3");
            // Running it again on an existing file keeps the values that were set, as the reads
            // below show.
            SettingsManager.CheckSettings();

            Assert.Equal("mario", SettingsManager.GetSetting("settings/sytanor/username"));
            Assert.Equal("ring.mp3", SettingsManager.GetSetting("settings/voip/ringtone"));
            // A path with no setting gives an empty string, not null.
            Assert.Equal("", SettingsManager.GetSetting("settings/none"));
        }

        [Fact]
        public void ReloadAccountTakesTheSendersFromTheRegistrationsSettings()
        {
            SettingsManager.CheckSettings();
            SettingsManager.SetSetting("settings/sytanor/username", "mario");
            SettingsManager.SetSetting("settings/sytanor/password", "secret");
            SettingsManager.SetSetting("settings/sms/smsfrom", "+393331234567");
            SettingsManager.SetSetting("settings/delivery/prov", "MI");
            SettingsManager.SetSetting("settings/delivery/state", "Italia");
            SettingsManager.SetSetting("settings/fax/faxnumber", "+39021234567");
            // An account with empty fields, so every value checked afterwards must come from the
            // settings.
            UserAccount account = UserAccount.Create("", "", "", "", "", false, "", "");

            AccountManager.ReloadAccount(account);

            Assert.False(account.Empty);
            Assert.Equal("+393331234567", account.SMSSenderAccount.From);
            // The delivery "prov" value goes to State and the delivery "state" value goes to
            // Country.
            Assert.Equal("MI", account.LetterSenderAccount.State);
            Assert.Equal("Italia", account.LetterSenderAccount.Country);
            Assert.Equal("+39021234567", account.FaxSenderAccount.FaxNumber);
        }

        [Fact]
        public void ResourcesAreReadFromThePasswordProtectedZip()
        {
            SettingsManager.CheckSettings();
            string strings = "<Resources><Strings><String code=\"AboutLinkText\">Visit us</String></Strings>"
                + "<Configuration><Item code=\"VoipVisible\">True</Item></Configuration></Resources>";
            // A 3x2 PNG, so the Width of 3 proves the image was read from the zip.
            MemoryStream png = new MemoryStream();
            new Bitmap(3, 2).Save(png, ImageFormat.Png);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(_zipFile)))
            {
                // The zip is encrypted with the password held in the settings, which the reader
                // must use to open it.
                zip.Password = SettingsManager.GetSetting("settings/sytanor/zipPassword");
                Add(zip, ConfigurationManager.AppSettings["StringFile"], Encoding.Default.GetBytes(strings));
                // The image is stored under "Images/" but looked up by its bare file name.
                Add(zip, "Images/pixel.png", png.ToArray());
            }

            Assert.Equal("Visit us", SettingsManager.GetString("AboutLinkText"));
            Assert.Equal("True", SettingsManager.GetConfiguration("VoipVisible"));
            // Strings and configuration items are separate sections. AboutLinkText exists only as
            // a string, so the configuration lookup gives "".
            Assert.Equal("", SettingsManager.GetConfiguration("AboutLinkText"));
            Assert.Equal(3, SettingsManager.GetImage("pixel.png").Width);
            Assert.Null(SettingsManager.GetImage("missing.png"));
        }

        [Fact]
        public void TextsComeFromTheProgramsResxInTheSettingsLanguage()
        {
            SettingsManager.CheckSettings();
            // The language setting decides the culture the LocalizationManager picks up.
            SettingsManager.SetSetting("settings/sytanor/language", "it-IT");

            LocalizationManager manager = new LocalizationManager(ResxAssembly(), true);

            Assert.Equal("it-IT", manager.CurrentCulture.Name);
            Assert.Equal("Annulla", manager.GetString("MessageBox_Cancel"));
            // An unknown key gives null, unlike the settings lookups, which give "".
            Assert.Null(manager.GetString("NoSuchKey"));
        }

        /// <summary>
        /// An assembly holding "WinApplication.WinApplication.resources", as WinApplication.exe does.
        /// </summary>
        private static Assembly ResxAssembly()
        {
            string dir = Path.GetTempPath();
            AssemblyName name = new AssemblyName("ResxTest" + Guid.NewGuid().ToString("N"));
            // A Save-only dynamic assembly cannot be run, so it is written to the temp folder and
            // loaded back from the file.
            AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            ModuleBuilder module = builder.DefineDynamicModule(name.Name, name.Name + ".dll");
            // The resource carries the same name as the one in WinApplication.exe, so the manager
            // finds it as it would in the program.
            IResourceWriter writer = module.DefineResource("WinApplication.WinApplication.resources", "", ResourceAttributes.Public);
            writer.AddResource("MessageBox_Cancel", "Annulla");
            builder.Save(name.Name + ".dll");
            return Assembly.LoadFrom(Path.Combine(dir, name.Name + ".dll"));
        }

        private static void Add(ZipOutputStream zip, string name, byte[] data)
        {
            zip.PutNextEntry(new ZipEntry(name));
            zip.Write(data, 0, data.Length);
        }

        private static void Keep(string file)
        {
            if (File.Exists(file))
            {
                // Copying with overwrite and then deleting replaces any ".kept" file left by an
                // earlier run.
                File.Copy(file, file + ".kept", true);
                File.Delete(file);
            }
        }

        private static void PutBack(string file)
        {
            // Deletes whatever the test wrote, then restores the original only if one existed.
            // Otherwise the file stays absent, as it was.
            if (File.Exists(file))
                File.Delete(file);
            if (File.Exists(file + ".kept"))
            {
                File.Copy(file + ".kept", file);
                File.Delete(file + ".kept");
            }
        }
    }
}
