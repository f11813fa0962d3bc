/*
 * Reads and writes per-user settings and packaged resources. Local settings are one XML document,
 * stored through Crypt.Encode in a per-user file whose path the static constructor fixes once.
 * CheckSettings creates that file or adds missing nodes, and GetSetting and SetSetting read and
 * change single nodes by XPath. Web settings use the same node-by-node pattern against XML from
 * WebSettingsManager, and VoIP accounts come from a service reply decrypted with CryptoHelper.
 * Images, icons, files, messages and contact fields come from a password-protected zip beside the
 * assembly, reopened on each call with its password read from the settings file.
 */
using System;
using System.Configuration;
using System.Xml;
using System.IO;
using System.Text;
using System.Drawing;

using SytaNor.Framework.Utility.SytaNor.Wrapper.Voip;
using ICSharpCode.SharpZipLib.Zip;
using SytaNor.Framework.Utility.IO;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using CryptoInterop;

namespace SytaNor.Framework.Utility
{
    /// <summary>
    /// Gestisce la lettura e scruttura dei dati di configurazione su file e web
    /// </summary>
    public static class SettingsManager
    {
        /// <summary>
        /// Fixes the three paths once per AppDomain, before the first member is used. Every later
        /// file operation in the class reads _settingsDir or _settingsFile, so none of them can be
        /// redirected after start-up.
        /// </summary>
        static SettingsManager()
        {           
            _settingsDirName = string.Empty;
            _settingsDir = string.Empty;
            _settingsFile = string.Empty;
           
            // A missing SettingsDirName key makes the indexer return null, so ToString throws and
            // the catch falls back to the built-in folder name; configuration read errors take the
            // same path.
            try
            {
                _settingsDirName = ConfigurationManager.AppSettings["SettingsDirName"].ToString();
            }
            catch(Exception)
            {
                _settingsDirName = "SytaNor Toolbar for Microsoft Outlook";
            }
            
            // The result is %AppData%\SytaNor\<SettingsDirName>, so each Windows user gets a
            // separate settings folder.
            _settingsDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SytaNor\\" + _settingsDirName);
            // ResourcesFile has no fallback: Path.Combine throws on null, and an exception
            // escaping a static constructor makes every later use of this class throw
            // TypeInitializationException.
            _settingsFile = Path.Combine(_settingsDir, ConfigurationManager.AppSettings["ResourcesFile"]);
        }
		/// <summary>
        /// Restituisce la cartella della configurazione dell'utente
        /// </summary>
        public static string GetSettingsDirectory()
        {
            // The folder is only created by CreateSettingsFile, so before CheckSettings has run
            // for a new user the returned path may not exist yet.
            return _settingsDir;
        }
		/// <summary>
        /// Restituisce la configurazione del VoIP dell'utente
        /// </summary>
		public static VoipAccount GetVoipConfiguration(string username, string password)
        {
            // The account is created outside the try, so the method always returns an object;
            // callers must check IsValid rather than test for null.
            VoipAccount ConfAccount = new VoipAccount();

            try
            {
                SytaNor.Wrapper.Voip.Voip wrapper = new Voip();
                // The service URL is read from the VoipWebServiceUrl app setting on each call.
                wrapper.Url = ConfigurationManager.AppSettings["VoipWebServiceUrl"];

                // The reply is one pipe-separated string: field 0 is a status and fields 1 to 8
                // are encrypted account values in a fixed order.
                string res = wrapper.GetVoipConfiguration(username, password);

                string[] arr = res.Split('|');
                // The status is compared after ToUpper, so "ok" and "Ok" count as success;
                // anything else leaves every other property at its default. For example
                // "OK|p|d|u|a|w|r|x|s" yields IsValid true and eight decrypted values, while "ERR"
                // yields IsValid false.
                ConfAccount.IsValid = (arr[0].ToUpper() == "OK");

                if (ConfAccount.IsValid)
                {
                    CryptoHelper ch = new CryptoHelper();
                    // Each field is decrypted with the same key. A reply with fewer than nine
                    // fields throws IndexOutOfRangeException part way through; the catch then
                    // clears IsValid but leaves the fields already decrypted on the object.
                    ConfAccount.ProviderName =      ch.DecryptText(VoipDecryptionKey, arr[1]);
                    ConfAccount.DisplayName =       ch.DecryptText(VoipDecryptionKey, arr[2]);
                    ConfAccount.Username =          ch.DecryptText(VoipDecryptionKey, arr[3]);
                    ConfAccount.AuthUsername =      ch.DecryptText(VoipDecryptionKey, arr[4]);
                    ConfAccount.AuthPassword =      ch.DecryptText(VoipDecryptionKey, arr[5]);
                    ConfAccount.DomainRealm =       ch.DecryptText(VoipDecryptionKey, arr[6]);
                    ConfAccount.SIPProxyServer =    ch.DecryptText(VoipDecryptionKey, arr[7]);
                    ConfAccount.SIPRegistrarServer =ch.DecryptText(VoipDecryptionKey, arr[8]);
                }                
            }
            catch (Exception)
            {
                // Network, service, split and decryption failures all end here, so nothing inside
                // the try escapes to the caller.
                ConfAccount.IsValid = false;
            }

            return ConfAccount;
        }
		/// <summary>
        /// Setta e nello stesso tempo restituisce la configurazione del VoIP dell'utente fissato in input
        /// </summary>
        public static VoipAccount SetVoipConfiguration(string username, string password)
        {
            // Registers the account on the service first and only then reads it back, so the
            // returned account reflects what the service stored.
            VoipAccount ConfAccount = new VoipAccount();

            try
            {
                SytaNor.Wrapper.Voip.Voip wrapper = new Voip();
                wrapper.Url = ConfigurationManager.AppSettings["VoipWebServiceUrl"];

                string res = wrapper.SetVoipConfiguration(username, password);

                // Unlike the read reply, the set reply is compared whole, so only a bare "OK" in
                // any letter case lets the read-back run; a reply such as "OK|x" is treated as
                // failure.
                if (res.ToUpper() == "OK")
                {
                    // The read-back uses the same nine-field layout and decryption as
                    // GetVoipConfiguration, including its partial fill when fields are missing.
                    res = wrapper.GetVoipConfiguration(username, password);

                    string[] arr = res.Split('|');
                    ConfAccount.IsValid = (arr[0].ToUpper() == "OK");

                    if (ConfAccount.IsValid)
                    {
                        CryptoHelper ch = new CryptoHelper();
                        ConfAccount.ProviderName = ch.DecryptText(VoipDecryptionKey, arr[1]);
                        ConfAccount.DisplayName = ch.DecryptText(VoipDecryptionKey, arr[2]);
                        ConfAccount.Username = ch.DecryptText(VoipDecryptionKey, arr[3]);
                        ConfAccount.AuthUsername = ch.DecryptText(VoipDecryptionKey, arr[4]);
                        ConfAccount.AuthPassword = ch.DecryptText(VoipDecryptionKey, arr[5]);
                        ConfAccount.DomainRealm = ch.DecryptText(VoipDecryptionKey, arr[6]);
                        ConfAccount.SIPProxyServer = ch.DecryptText(VoipDecryptionKey, arr[7]);
                        ConfAccount.SIPRegistrarServer = ch.DecryptText(VoipDecryptionKey, arr[8]);
                    }
                }
                else
                {
                    ConfAccount.IsValid = false;
                }
            }
            catch (Exception)
            {
                ConfAccount.IsValid = false;
            }

            return ConfAccount;
        }
		/// <summary>
        /// Restituisce la configurazione impostata dall'utente via web
        /// </summary>
        public static string GetWebSetting(int UserID, string xquery)
        {
            string result = string.Empty;

            try
            {
                WebSettingsManager sm = new WebSettingsManager();
                XmlDocument xml = new XmlDocument();
                // LoadSettings supplies the user's settings as XML text; text that does not parse
                // makes LoadXml throw, which the catch turns into an empty result.
                xml.LoadXml(sm.LoadSettings(UserID));

                // SelectSingleNode returns null for a missing node, so InnerText throws and the
                // caller gets "" instead; an existing but empty element also gives "", so callers
                // cannot tell the two apart.
                result =  xml.SelectSingleNode(xquery).InnerText;
            }
            catch (Exception)
            {
                result = ""; 
            }

            return result;
        }

        /// <summary>
        /// Writes one value into the user's web settings, creating any missing elements along the
        /// slash path first. Nothing is caught here, so load, XPath, append and update failures
        /// reach the caller.
        /// </summary>
        public static void SetWebSetting(int UserID, string xquery, string value)
        {
            XmlDocument xml = new XmlDocument();
            WebSettingsManager sm = new WebSettingsManager();

            xml.LoadXml(sm.LoadSettings(UserID));

            // xquery is a relative slash path such as "settings/sytanor/language". Each segment
            // is checked in turn, and only the missing ones are created.
            string[] nodes = xquery.Split('/');
            // The path starts as "/", so the first probe is "//settings", which matches a
            // descendant anywhere. Each later probe then extends that path: "//settings/sytanor",
            // and so on.
            string textpath = "/";

            foreach (string node in nodes)
            {
                try
                {
                    // The probe result is discarded; only the exception matters. A missing node
                    // gives null and InnerText throws, which sends control to the catch. An
                    // element that exists but is empty passes.
                    string test = xml.SelectSingleNode(textpath + "/" + node).InnerText;
                }
                catch
                {
                    // The parent at textpath exists at this point because the previous iteration
                    // either found or created it. For the first segment the parent is the document
                    // node, under which XmlDocument accepts a new element only while it has no
                    // document element.
                    XmlNode m = xml.SelectSingleNode(textpath);
                    XmlElement newNode = xml.CreateElement(node);
                    m.AppendChild(newNode);
                }
                textpath += "/" + node;
            }
             

            // After the loop every segment exists, so this lookup finds a node and the value
            // replaces all of its content, including any child elements.
            xml.SelectSingleNode(xquery).InnerText = value;
            // The whole document, not just the changed node, is sent back for the same user ID.
            sm.UpdateSettings(xml.InnerXml, UserID);
        }
		/// <summary>
        /// Restituisce la configurazione impostata dall'utente su file xml
        /// </summary>
        public static string GetSetting(string xquery)
        {
            string result = string.Empty;

            try
            {
                // The file holds the Crypt.Encode form of the XML written by SetSetting or
                // CreateSettingsFile, so it is decoded before parsing.
                StreamReader sr = File.OpenText(_settingsFile);
                string str = sr.ReadToEnd();
                sr.Close();

                str = Crypt.Decode(str);

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(str);

                // Any failure, from a missing file to a missing node, gives "". Every zip resource
                // reader below takes its password through this method.
                result = xmlDoc.SelectSingleNode(xquery).InnerText;
            }
            catch(Exception)
            { 
                result = ""; 
            }

            return result; 
        }

        /// <summary>
        /// Key passed to CryptoHelper.DecryptText for each encrypted field of a VoIP service reply.
        /// </summary>
        private const string VoipDecryptionKey = "<voip-decryption-key>";

        /// <summary>
        /// Folder name under the SytaNor application data folder, taken from config or from the
        /// fallback in the static constructor.
        /// </summary>
        private static string _settingsDirName;
        /// <summary>
        /// Full per-user settings folder; CreateSettingsFile creates it when missing.
        /// </summary>
        private static string _settingsDir;
        /// <summary>
        /// Full path of the encoded settings file shared by GetSetting, SetSetting, CheckSettings
        /// and the backup logic.
        /// </summary>
        private static string _settingsFile;

        /// <summary>
        /// Local-file counterpart of SetWebSetting: the same segment-by-segment creation of a slash
        /// path, but the document is read from and written back to the encoded settings file. No
        /// exception is caught, so a missing file or one that does not decode to XML reaches the
        /// caller.
        /// </summary>
        public static void SetSetting(string xquery, string value)
        {
            StreamReader sr = File.OpenText(_settingsFile);
            string str = sr.ReadToEnd();
            str = Crypt.Decode(str);
            sr.Close();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);

            string[] nodes = xquery.Split('/');
            string textpath = "/";

            foreach (string node in nodes)
            {
                try
                {
                    // As in SetWebSetting, a null node makes InnerText throw and the catch appends
                    // the missing segment under the path built so far.
                    string test = xmlDoc.SelectSingleNode(textpath + "/" + node).InnerText;
                }
                catch
                {
                    XmlNode m = xmlDoc.SelectSingleNode(textpath);
                    XmlElement newNode = xmlDoc.CreateElement(node);
                    m.AppendChild(newNode);
                }
                textpath += "/" + node;
            }
      
            xmlDoc.SelectSingleNode(xquery).InnerText = value;
            // The file is rewritten whole with the encoded document; no backup is made here,
            // unlike in UpdateSettingsFile.
            File.WriteAllText(_settingsFile, Crypt.Encode(xmlDoc.InnerXml));
        }
		/// <summary>
        /// Restituisce un'immagine dalle risorse
        /// </summary>
        public static Image GetImage(string imageName)
        {            
            // The zip sits in the assembly folder. CodeBase is a file URI, so GetDirectoryName
            // yields a path that still carries a six-character scheme prefix, which Substring
            // removes. Opening happens outside the try, so a missing zip throws to the caller
            // instead of returning null.
            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"])))
            {
                // The password comes from the local settings file, so the zipPassword node only
                // exists once CheckSettings has written it.
                zis.Password = GetSetting("settings/sytanor/zipPassword");
                ZipEntry ze;
                MemoryStream ms = new MemoryStream();

                try
                {
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        // Entries are matched by file name alone, ignoring folders inside the zip,
                        // with an ordinal case-sensitive comparison; the first match wins because
                        // of the break below.
                        if (Path.GetFileName(ze.Name) == imageName)
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            // Copies the current entry in 2048-byte chunks; Read returns 0 at the
                            // end of the entry, which ends the loop.
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                            break;
                        }
                    }

                    // If no entry matched, the stream is empty and Image.FromStream throws, so the
                    // catch returns null.
                    ms.Position = 0;
                    // GDI+ needs the source stream of an image made by FromStream for the image's
                    // whole lifetime; copying into a new Bitmap detaches the result so the memory
                    // stream can be closed in finally.
                    using (Image img = Image.FromStream(ms))
                        return new Bitmap(img);
                }
                catch
                {
                    return null;
                }
                finally
                {
                	ms.Close();
                    zis.Close();
					GC.Collect();
                }
            }
        }
        /// <summary>
        /// Restituisce un MemoryStream dalle risorse
        /// </summary>
        public static MemoryStream GetMemoryStream(string FileName)
        {
            // Same zip lookup as GetImage, but the raw bytes of the entry are returned.
            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"])))
            {
                zis.Password = GetSetting("settings/sytanor/zipPassword");
                ZipEntry ze;
                MemoryStream ms = new MemoryStream();

                try
                {
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        if (Path.GetFileName(ze.Name) == FileName)
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                            break;
                        }
                    }

                    // ToArray copies the bytes into a fresh stream at position 0, which outlives
                    // the Close in finally. With no matching entry the result is an empty stream,
                    // not null; null comes only from read failures such as a wrong password.
                    return new MemoryStream(ms.ToArray());
                }
                catch
                {
                    return null;
                }
                finally
                {
                    ms.Close();
                    zis.Close();
                }
            }
        }
		/// <summary>
        /// Restituisce un'icona dalle risorse
        /// </summary>
        public static Icon GetIcon(string iconName)
        {
            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"])))
            {
                zis.Password = GetSetting("settings/sytanor/zipPassword");
                ZipEntry ze;
                MemoryStream ms = new MemoryStream();

                try
                {
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        // Same name matching and chunked copy as GetImage.
                        if (Path.GetFileName(ze.Name) == iconName)
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                            break;
                        }
                    }

					ms.Position = 0;
                    // An empty stream from an unmatched name, or bytes that are not an icon, make
                    // the constructor throw and the method return null.
                    Icon ico = new Icon(ms);

                    return ico;

                }
                catch(Exception)
                {
                    return null;
                }
                finally
                {
					ms.Close();
                    zis.Close();
                    
                }
            }
        }
		/// <summary>
        /// Restituisce una stringa dalle risorse
        /// </summary>
        public static string GetErrorMessage(string TypeOfError)
        {
            string result = string.Empty;

            // As in the other readers, opening the zip is outside the try, so only later failures
            // become the returned text.
            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"])))
            {
                zis.Password = GetSetting("settings/sytanor/zipPassword");
                ZipEntry ze;
                MemoryStream ms = new MemoryStream();
                XmlDocument xml = new XmlDocument();

                try
                {
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        // There is no break after the match, so the scan continues to the end of
                        // the zip, and every entry named Errors.xml is appended to the same
                        // stream.
                        if (Path.GetFileName(ze.Name) == "Errors.xml")
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                        }
                    }

                    ms.Position = 0;
                    // Encoding.Default is the system ANSI code page; StreamReader still honours a
                    // byte order mark if the entry has one.
                    StreamReader sr = new StreamReader(ms, Encoding.Default);
                    // An empty stream, meaning no Errors.xml entry, makes LoadXml throw, so a
                    // missing entry returns exception text rather than the fallback.
                    xml.LoadXml(sr.ReadToEnd());
                    sr.Close();

                    // Each child element of any Errors element is a candidate, and its first
                    // attribute, whatever its name, is compared ordinally with TypeOfError. An
                    // element with no attributes throws, which ends the search through the catch.
                    foreach (XmlNode node in xml.SelectNodes("//Errors/*"))
                    {
                        if (node.Attributes[0].Value == TypeOfError)
                        {
                            result = node.InnerText; 
                            break;
                        }
                    }
                }
                catch(Exception ex)
                {
                    // On any failure the exception text becomes the returned message, so callers
                    // see that text rather than the generic one.
                    result = ex.ToString();
                }
                finally
                {
                    ms.Close();
                    zis.Close();
                }
            }

            // Only an unmatched code or a matched element with no text reaches the fixed fallback.
            // For example TypeOfError "X" with a child whose first attribute is "X" and whose text
            // is "Disk full" returns "Disk full".
            if (string.IsNullOrEmpty(result))
                return "Errore generico";
            else
                return result; 
        }
        /// <summary>
        /// Restituisce una stringa dalle risorse con esposta la lingua di Outlook
        /// </summary>
        public static string GetErrorMessage(string TypeOfError, LocalizationManager Manager)
        {
            string result = string.Empty;

            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"])))
            {
                zis.Password = GetSetting("settings/sytanor/zipPassword");
                ZipEntry ze;
                MemoryStream ms = new MemoryStream();
                XmlDocument xml = new XmlDocument();

                try
                {
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        // The entry name comes from the localization manager, so each language can
                        // keep its own errors file; the lookup after this is the same as in the
                        // single-argument overload.
                        if (Path.GetFileName(ze.Name) == Manager.ErrorXml)
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                        }
                    }

                    ms.Position = 0;
                    StreamReader sr = new StreamReader(ms, Encoding.Default);
                    xml.LoadXml(sr.ReadToEnd());
                    sr.Close();

                    foreach (XmlNode node in xml.SelectNodes("//Errors/*"))
                    {
                        if (node.Attributes[0].Value == TypeOfError)
                        {
                            result = node.InnerText;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = ex.ToString();
                }
                finally
                {
                    ms.Close();
                    zis.Close();
                }
            }

            // The fallback is localized as well, taken from the manager's own strings under
            // GenericError_Message.
            if (string.IsNullOrEmpty(result))
                return Manager.GetString("GenericError_Message");                
            else
                return result;
        }
		/// <summary>
        /// Restituisce una stringa dalle risorse
        /// </summary>
        public static string GetString(string StringCode)
        {
            string result = string.Empty;

            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"])))
            {
                zis.Password = GetSetting("settings/sytanor/zipPassword");
                ZipEntry ze;
                MemoryStream ms = new MemoryStream();
                XmlDocument xml = new XmlDocument();

                try
                {
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        // The entry name comes from the StringFile app setting; a missing key
                        // gives null, which no entry name equals, so parsing the empty stream
                        // fails and the exception text is returned.
                        if (Path.GetFileName(ze.Name) == ConfigurationManager.AppSettings["StringFile"])
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                        }
                    }

                    ms.Position = 0;
                    StreamReader sr = new StreamReader(ms, Encoding.Default);
                    xml.LoadXml(sr.ReadToEnd());
                    sr.Close();

                    // Matches the first attribute of each child of Strings against StringCode,
                    // ordinal and case-sensitive.
                    foreach (XmlNode node in xml.SelectNodes("//Strings/*"))
                    {
                        if (node.Attributes[0].Value == StringCode)
                        {
                            result = node.InnerText;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = ex.ToString();
                }
                finally
                {
                    ms.Close();
                    zis.Close();
                }
            }

            // Unlike GetErrorMessage there is no fallback: an unknown code returns "" and a
            // failure returns the exception text.
            return result;
        }
		/// <summary>
        /// Restituisce un campo dalle risorse
        /// </summary>
        public static DynamicItem GetDynamicContactsItem(string FieldName)
        {
            // Starts as null but every path below replaces it, so callers get either a filled
            // DynamicItem or an EmptyDynamicItem, unless opening the zip throws.
            DynamicItem item = null;

            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"])))
            {
                zis.Password = GetSetting("settings/sytanor/zipPassword");
                ZipEntry ze;
                MemoryStream ms = new MemoryStream();
                XmlDocument xml = new XmlDocument();
                string result = string.Empty;

                try
                {
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        if (Path.GetFileName(ze.Name) == ConfigurationManager.AppSettings["DynamicContactsFile"])
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                        }
                    }

                    ms.Position = 0;
                    StreamReader sr = new StreamReader(ms, Encoding.Default);
                    xml.LoadXml(sr.ReadToEnd());
                    sr.Close();

                    try
                    {
                        item = new DynamicItem();

                        item.FieldName = FieldName;
                        // FieldName is placed between single quotes in the XPath, so a name
                        // containing a quote makes the expression invalid and ends in
                        // EmptyDynamicItem. The descrizione, default, tipo_UI and obbligatorio
                        // children are all required; a missing one gives null, InnerText throws,
                        // and the partly filled item is discarded.
                        item.Description = xml.SelectSingleNode("//campo[@nome='" + FieldName + "']/descrizione").InnerText;
                        item.Default = xml.SelectSingleNode("//campo[@nome='" + FieldName + "']/default").InnerText;
                        // The UI type is matched after ToLower, so "ComboBox" maps to ComboBox;
                        // any unknown value falls back to TextBox instead of failing.
                        switch (xml.SelectSingleNode("//campo[@nome='" + FieldName + "']/tipo_UI").InnerText.ToLower())
                        {
                            case "textbox":
                                item.UItype = DynamicItem_UI_Type.TextBox;
                                break;
                            case "combobox":
                                item.UItype = DynamicItem_UI_Type.ComboBox;
                                break;
                            case "checkbox":
                                item.UItype = DynamicItem_UI_Type.CheckBox;
                                break;
                            default:
                                item.UItype = DynamicItem_UI_Type.TextBox;
                                break;
                        }
                        // bool.Parse accepts only true or false in any letter case, with
                        // surrounding white space; any other text, such as "1" or "si", throws and
                        // yields EmptyDynamicItem.
                        item.Required = bool.Parse(xml.SelectSingleNode("//campo[@nome='" + FieldName + "']/obbligatorio").InnerText);
                    }
                    catch (Exception)
                    {
                        // Field-level errors and the archive or parse errors caught below produce
                        // the same EmptyDynamicItem, so callers cannot tell them apart.
                        item = new EmptyDynamicItem();
                    }
                }
                catch (Exception)
                {
                    item = new EmptyDynamicItem();
                }
                finally
                {
                    ms.Close();
                    zis.Close();
                }
            }

            return item;            
        }
        /// <summary>
        /// Restituisce un DynamicItemCollection dalle risorse
        /// </summary>
        public static DynamicItemCollection GetFromDynamicContacts()
        {
            // Returned even on failure, so callers get an empty collection rather than null.
            DynamicItemCollection formItemCollection = new DynamicItemCollection();

            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"])))
            {
                zis.Password = GetSetting("settings/sytanor/zipPassword");
                ZipEntry ze;
                MemoryStream ms = new MemoryStream();
                XmlDocument xml = new XmlDocument();
                string result = string.Empty;

                try
                {
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        if (Path.GetFileName(ze.Name) == ConfigurationManager.AppSettings["DynamicContactsFile"])
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                        }                        
                    }
                    
                    ms.Position = 0;
                    StreamReader sr = new StreamReader(ms, Encoding.Default);
                    xml.LoadXml(sr.ReadToEnd());
                    sr.Close();

                    try
                    {
                        DynamicItem item = null;
                        // Every child element of rubrica becomes one item, in document order; each
                        // must have a nome attribute and the same four children that
                        // GetDynamicContactsItem reads.
                        foreach (XmlNode node in xml.SelectNodes("//rubrica/*"))
                        {
                            item = new DynamicItem();

                            // Attributes["nome"] is null when the attribute is missing, so Value
                            // throws and the whole loop stops.
                            item.FieldName = node.Attributes["nome"].Value;
                            item.Description = node.SelectSingleNode("descrizione").InnerText;
                            item.Default = node.SelectSingleNode("default").InnerText;
                            switch (node.SelectSingleNode("tipo_UI").InnerText.ToLower())
                            {
                                case "textbox":
                                    item.UItype = DynamicItem_UI_Type.TextBox;
                                    break;
                                case "combobox":
                                    item.UItype = DynamicItem_UI_Type.ComboBox;
                                    break;
                                case "checkbox":
                                    item.UItype = DynamicItem_UI_Type.CheckBox;
                                    break;
                                default:
                                    item.UItype = DynamicItem_UI_Type.TextBox;
                                    break;
                            }
                            item.Required = bool.Parse(node.SelectSingleNode("obbligatorio").InnerText);

                            formItemCollection.Add(item);
                        } 
                    }
                    catch (Exception)
                    {
                        // All or nothing: one malformed field clears the items already added, so a
                        // file with five good fields and one bad one returns an empty collection.
                        formItemCollection.Clear();
                    }
                }
                catch (Exception)
                {
                    formItemCollection.Clear();
                }
                finally
                {
                    ms.Close();
                    zis.Close();
                }
            }

            return formItemCollection;
        }
		/// <summary>
        /// Restituisce una configurazine dalle risorse
        /// </summary>
        public static string GetConfiguration(string ConfigurationCode)
        {
            // This code is answered from the localization manager instead of the zip; the
            // comparison ignores case, so "defaultcontactsfoldername" also takes this path.
            if (string.Compare(ConfigurationCode, "DefaultContactsFolderName", true) == 0)
            {
                LocalizationManager lm = new LocalizationManager();
                return lm.GetString("DefaultContactsFolderName");
            }

            string result = string.Empty;

            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\" + ConfigurationManager.AppSettings["ResourcesFileZip"])))
            {
                zis.Password = GetSetting("settings/sytanor/zipPassword");
                ZipEntry ze;
                MemoryStream ms = new MemoryStream();
                XmlDocument xml = new XmlDocument();

                try
                {
               
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        // Configuration values are read from the same StringFile entry as
                        // GetString, but under a Configuration element instead of Strings.
                        if (Path.GetFileName(ze.Name) == ConfigurationManager.AppSettings["StringFile"])
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                        }
                    }

                    ms.Position = 0;
                    StreamReader sr = new StreamReader(ms, Encoding.Default);
                    xml.LoadXml(sr.ReadToEnd());
                    sr.Close();

                    foreach (XmlNode node in xml.SelectNodes("//Configuration/*"))
                    {
                        if (node.Attributes[0].Value == ConfigurationCode)
                        {
                            result = node.InnerText;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = ex.ToString();
                }
                finally
                {
                    ms.Close();
                    zis.Close();
                }
            }

            // As with GetString, an unknown code returns "" and a failure returns the exception
            // text.
            return result;
        }

        /// <summary>
        /// Builds the default settings document and writes it encoded, replacing any existing file.
        /// The element paths created here are the ones GetSetting, SetSetting, UpdateSettingsFile
        /// and the zip readers later look up, such as settings/sytanor/zipPassword.
        /// </summary>
        private static void CreateSettingsFile()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.CreateXmlDeclaration("1.0", Encoding.UTF8.WebName, "no");
            
            XmlElement newSettings = xmlDoc.CreateElement("settings");
            XmlElement newSytaNor = xmlDoc.CreateElement("sytanor");
            
            XmlElement newUsername = xmlDoc.CreateElement("username");
            newSytaNor.AppendChild(newUsername);

            XmlElement newPassword = xmlDoc.CreateElement("password");
            newSytaNor.AppendChild(newPassword);

            XmlElement newReseller = xmlDoc.CreateElement("reseller");
            // Reseller values, the auto-update flag and the zip password are copied from app
            // settings only at creation; later config changes do not reach an existing file.
            newReseller.InnerText = ConfigurationManager.AppSettings["ResellerCode"];
            newSytaNor.AppendChild(newReseller);

            XmlElement newLocation = xmlDoc.CreateElement("reseller_location");
            newLocation.InnerText = ConfigurationManager.AppSettings["ResellerLocation"];
            newSytaNor.AppendChild(newLocation);

            XmlElement newAutoUpdate = xmlDoc.CreateElement("autoupdate");
            newAutoUpdate.InnerText = ConfigurationManager.AppSettings["AutoUpdate"];
            newSytaNor.AppendChild(newAutoUpdate);
            
            XmlElement newZipPassword = xmlDoc.CreateElement("zipPassword");
            newZipPassword.InnerText = ConfigurationManager.AppSettings["ZipPassword"];
            newSytaNor.AppendChild(newZipPassword);
            
            XmlElement newSentMessagesCCNEnabled = xmlDoc.CreateElement("sentmessagesccnenabled");
            // Boolean.FalseString is "False", the same text UpdateSettingsFile writes for the
            // flags it adds.
            newSentMessagesCCNEnabled.InnerText = Boolean.FalseString;
            newSytaNor.AppendChild(newSentMessagesCCNEnabled);

            XmlElement newLanguage = xmlDoc.CreateElement("language");
            string lang = ConfigurationManager.AppSettings["DefaultLanguage"];
            // An empty or missing DefaultLanguage falls back to the current culture name, for
            // example "it-IT".
            newLanguage.InnerText = (string.IsNullOrEmpty(lang) ? System.Globalization.CultureInfo.CurrentCulture.Name : lang);
            newSytaNor.AppendChild(newLanguage);

            newSettings.AppendChild(newSytaNor);

            XmlElement newDelivery = xmlDoc.CreateElement("delivery");
            XmlElement newFirstName = xmlDoc.CreateElement("firstname");
            newDelivery.AppendChild(newFirstName);

            XmlElement newLastName = xmlDoc.CreateElement("lastname");
            newDelivery.AppendChild(newLastName);

            XmlElement newEnterprise = xmlDoc.CreateElement("enterprise");
            newDelivery.AppendChild(newEnterprise);

            XmlElement newAddress = xmlDoc.CreateElement("address");
            newDelivery.AppendChild(newAddress);

            XmlElement newHouseNumber = xmlDoc.CreateElement("houseNumber");
            newDelivery.AppendChild(newHouseNumber);

            XmlElement newCap = xmlDoc.CreateElement("cap");
            newDelivery.AppendChild(newCap);

            XmlElement newCity = xmlDoc.CreateElement("city");
            newDelivery.AppendChild(newCity);

            XmlElement newProv = xmlDoc.CreateElement("prov");
            newDelivery.AppendChild(newProv);

            XmlElement newState = xmlDoc.CreateElement("state");
            newDelivery.AppendChild(newState);

            newSettings.AppendChild(newDelivery);

            XmlElement newContactsFolder = xmlDoc.CreateElement("contactsfolder");
            XmlElement newFolderName = xmlDoc.CreateElement("name");
            newContactsFolder.AppendChild(newFolderName);

            XmlElement newFolderID = xmlDoc.CreateElement("id");
            newContactsFolder.AppendChild(newFolderID);
            
            newSettings.AppendChild(newContactsFolder);

            XmlElement newSms = xmlDoc.CreateElement("sms");
            XmlElement newSmsFrom = xmlDoc.CreateElement("smsfrom");
            newSmsFrom.InnerText = ConfigurationManager.AppSettings["DefaultSmsFrom"];
            newSms.AppendChild(newSmsFrom);

            XmlElement newSmsType = xmlDoc.CreateElement("smstype");
            newSmsType.InnerText = "SMS Notification";
            newSms.AppendChild(newSmsType);

            XmlElement newSmsMode = xmlDoc.CreateElement("mode");
            newSmsMode.InnerText= "7bit";
            newSms.AppendChild(newSmsMode);

            newSettings.AppendChild(newSms);

            XmlElement newFax = xmlDoc.CreateElement("fax");
            XmlElement newFaxFirstName = xmlDoc.CreateElement("firstname");
            newFax.AppendChild(newFaxFirstName);

            XmlElement newFaxLastName = xmlDoc.CreateElement("lastname");
            newFax.AppendChild(newFaxLastName);

            XmlElement newFaxEnterprise = xmlDoc.CreateElement("enterprise");
            newFax.AppendChild(newFaxEnterprise);

            XmlElement newFaxNumber = xmlDoc.CreateElement("faxnumber");
            newFax.AppendChild(newFaxNumber);

            newSettings.AppendChild(newFax);
            
            // settings contenitore VOIP
            XmlElement newVoip = xmlDoc.CreateElement("voip");
            XmlElement newVoipDisplayName = xmlDoc.CreateElement("displayname");
            newVoip.AppendChild(newVoipDisplayName);

            XmlElement newVoipAuthUsername = xmlDoc.CreateElement("authusername");
            newVoip.AppendChild(newVoipAuthUsername);

            XmlElement newVoipAuthPassword = xmlDoc.CreateElement("authpassword");
            newVoip.AppendChild(newVoipAuthPassword);

            XmlElement newVoipDomainRealm = xmlDoc.CreateElement("domainrealm");
            newVoip.AppendChild(newVoipDomainRealm);

            XmlElement newVoipSipProxyServer = xmlDoc.CreateElement("sipproxyserver");
            newVoip.AppendChild(newVoipSipProxyServer);

            XmlElement newVoipSipRegistrarServer = xmlDoc.CreateElement("sipregistrarserver");
            newVoip.AppendChild(newVoipSipRegistrarServer);

            newSettings.AppendChild(newVoip);
            
            

            xmlDoc.AppendChild(newSettings);
            

            // The folder must exist before WriteAllText, which does not create directories.
            if (!Directory.Exists(_settingsDir))
                Directory.CreateDirectory(_settingsDir);

            File.WriteAllText(_settingsFile, Crypt.Encode(xmlDoc.InnerXml));
        }

        /// <summary>
        /// Upgrades an existing settings file in place. Each block probes one node; when it is
        /// missing, the current file is moved to a backup, the node is added with its default and
        /// the document is written again. All blocks work on the same in-memory document, so each
        /// write carries the additions of the blocks before it.
        /// </summary>
        private static void UpdateSettingsFile()
        {
            string result = string.Empty;
            XmlDocument xmlDoc = new XmlDocument();
           
            StreamReader sr = File.OpenText(_settingsFile);
            string str = sr.ReadToEnd();
            sr.Close();
            
            str = Crypt.Decode(str);

            XmlDocument xml = new XmlDocument();
            xml.LoadXml(str);

            try
            {
                // The read only proves the node exists; a missing node gives null and InnerText
                // throws. An existing empty element passes and keeps its value.
                result = xml.SelectSingleNode("settings/contactsfolder/name").InnerText;
            }
            catch (Exception)
            {
                // The backup name is the settings file name plus a timestamp from year down to
                // ten-thousandths of a second, plus ".bak". If that name is already taken, a
                // counter is appended before ".bak".
                string bkFile = GetBackupFileName();
                // Moving rather than copying leaves no settings file until the write below. Each
                // missing node makes its own backup, so with two missing nodes the first backup
                // holds the original file and the second holds it after the first addition.
                File.Move(_settingsFile, bkFile);

                // The root settings element must exist; the new contactsfolder is appended as its
                // last child.
                XmlNode root = xml.SelectSingleNode("settings");

                XmlElement newContactsFolder = xml.CreateElement("contactsfolder");
                XmlElement newFolderName = xml.CreateElement("name");
                newContactsFolder.AppendChild(newFolderName);

                XmlElement newFolderID = xml.CreateElement("id");
                newContactsFolder.AppendChild(newFolderID);

                root.AppendChild(newContactsFolder);
                File.WriteAllText(_settingsFile, Crypt.Encode(xml.InnerXml));
            }

            try
            {
                // This step and the next need an existing sms element to append to.
                result = xml.SelectSingleNode("settings/sms/mode").InnerText;
            }
            catch (Exception)
            {
                string bkFile = GetBackupFileName();
                File.Move(_settingsFile, bkFile);

                XmlNode root = xml.SelectSingleNode("settings/sms");
                
                XmlElement newSmsMode = xml.CreateElement("mode");
                newSmsMode.InnerText = "7bit";
                root.AppendChild(newSmsMode);
                
                File.WriteAllText(_settingsFile, Crypt.Encode(xml.InnerXml));
            }

            try
            {
                result = xml.SelectSingleNode("settings/sms/smstype").InnerText;
            }
            catch (Exception)
            {
                string bkFile = GetBackupFileName();
                File.Move(_settingsFile, bkFile);

                XmlNode root = xml.SelectSingleNode("settings/sms");

                XmlElement newSmsType = xml.CreateElement("smstype");
                newSmsType.InnerText = "SMS Notification";
                root.AppendChild(newSmsType);

                File.WriteAllText(_settingsFile, Crypt.Encode(xml.InnerXml));
            }

            try
            {
                result = xml.SelectSingleNode("settings/sytanor/sentmessagesccnenabled").InnerText;
            }
            catch (Exception)
            {
                string bkFile = GetBackupFileName();
                File.Move(_settingsFile, bkFile);

                // The <sytanor> parent must exist for this step and the ones below.
                XmlNode root = xml.SelectSingleNode("settings/sytanor");

                XmlElement newSentMessagesCCNEnabled = xml.CreateElement("sentmessagesccnenabled");
                newSentMessagesCCNEnabled.InnerText = Boolean.FalseString;
                root.AppendChild(newSentMessagesCCNEnabled);

                File.WriteAllText(_settingsFile, Crypt.Encode(xml.InnerXml));
            }

            try
            {
                result = xml.SelectSingleNode("settings/sytanor/language").InnerText;
            }
            catch (Exception)
            {
                string bkFile = GetBackupFileName();
                File.Move(_settingsFile, bkFile);

                XmlNode root = xml.SelectSingleNode("settings/sytanor");

                XmlElement newLanguage = xml.CreateElement("language");
                // Unlike CreateSettingsFile, this step does not consult the DefaultLanguage app
                // setting; the current culture name is used directly.
                newLanguage.InnerText = System.Globalization.CultureInfo.CurrentCulture.Name;
                root.AppendChild(newLanguage);

                File.WriteAllText(_settingsFile, Crypt.Encode(xml.InnerXml));
            }

            try
            {
                result = xml.SelectSingleNode("settings/sytanor/notifymessagesccn").InnerText;
            }
            catch (Exception)
            {
                string bkFile = GetBackupFileName();
                File.Move(_settingsFile, bkFile);

                XmlNode root = xml.SelectSingleNode("settings/sytanor");

                XmlElement newNotifyMessageCCN = xml.CreateElement("notifymessagesccn");
                // Added with empty text, while its enabled flag in the next block starts as
                // "False".
                newNotifyMessageCCN.InnerText = string.Empty;
                root.AppendChild(newNotifyMessageCCN);

                File.WriteAllText(_settingsFile, Crypt.Encode(xml.InnerXml));
            }

            try
            {
                result = xml.SelectSingleNode("settings/sytanor/notifymessagesccnenabled").InnerText;
            }
            catch (Exception)
            {
                string bkFile = GetBackupFileName();
                File.Move(_settingsFile, bkFile);

                XmlNode root = xml.SelectSingleNode("settings/sytanor");

                XmlElement newNotifyMessageCCNEnabled = xml.CreateElement("notifymessagesccnenabled");
                newNotifyMessageCCNEnabled.InnerText = Boolean.FalseString;
                root.AppendChild(newNotifyMessageCCNEnabled);

                File.WriteAllText(_settingsFile, Crypt.Encode(xml.InnerXml));
            }
        }

        private static string GetBackupFileName()
        {
            // Several backups made within one UpdateSettingsFile call can share the same
            // timestamp, so the loop below guards against reusing a name.
            string baseName = Path.Combine(Path.GetDirectoryName(_settingsFile), Path.GetFileNameWithoutExtension(_settingsFile) + DateTime.Now.ToString("yyyyMMddHHmmssffff"));
            string bkFile = baseName + ".bak";
            // Tries the plain .bak name, then _1.bak, _2.bak and so on until a name is free;
            // File.Move throws if its target already exists.
            for (int i = 1; File.Exists(bkFile); i++)
                bkFile = baseName + "_" + i + ".bak";
            return bkFile;
        }

        /// <summary>
        /// Prepares the local settings by choosing between creating the file and upgrading it. Call
        /// it before GetSetting-based lookups, including every zip resource read, since those find
        /// no zipPassword until the file exists.
        /// </summary>
        public static void CheckSettings()
        {
            if (!File.Exists(_settingsFile))
            {
                CreateSettingsFile();
            }
            else
            {
                UpdateSettingsFile();
            }
        }
    }
}
