using System;
using System.Windows.Forms;
using System.Configuration;

namespace WinApplication
{
    /// <summary>
    /// Classe principale dell'applicazione
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main function 
        /// </summary>
        /// <param name="args">args[0] = -v : debug mode</param>
        [STAThread]
        public static void Main(string[] args)
        {
            try
            {
                SytaNor.Framework.Utility.Log.Write("Main()", "Application Starts");

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Both handlers must be attached before any form is created for them to take
                // effect.
                Application.ThreadExit += new EventHandler(Application_ThreadExit);
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

                SytaNor.Framework.Utility.SytaNorManagerStatus.CurrentApplication = SytaNor.Framework.Utility.SytaNorManagerStatus.SytaNorApplications.WinApplication;

                // Analizza gli input dell'utente per la modalità debug
                if ((args.Length > 0) && (String.Compare(args[0], "-v", true) == 0))
                    SytaNor.Framework.Utility.SytaNorManagerStatus.DebugMode = true;
                else
                    SytaNor.Framework.Utility.SytaNorManagerStatus.DebugMode = false;

                SytaNor.Framework.Utility.Log.Write("Main()", "Call CheckForOlderInstalls");
                // Controlla se esiste la cartella con i dati nel profilo utente
                CheckForOlderInstalls();
                SytaNor.Framework.Utility.Log.Write("Main()", "Return from CheckForOlderInstalls");

                // Controlla se esiste il file di configurazione
                SytaNor.Framework.Utility.Log.Write("Main()", "Call CheckSettings");
                // Settings must be checked and the database upgraded before the account is built,
                // since the account values are read from these settings.
                SytaNor.Framework.Utility.SettingsManager.CheckSettings();
                new SytaNor.Framework.BusinessLogic.SytaNorManager().UpgradeDatabase();
                SytaNor.Framework.Utility.Log.Write("Main()", "Return from CheckSettings");

                // Creo l'account
                SytaNor.Framework.EntitiesAndCollections.Entities.UserAccount account = SytaNor.Framework.EntitiesAndCollections.Entities.UserAccount.Create(
                        SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/username"),
                        SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/password"),
                        SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/reseller"),
                        SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/reseller_location"),
                        SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/zipPassword"),
                        SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/sytanor/autoupdate") == "1" ? true : false,
                        SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/contactsfolder/name"),
                        SytaNor.Framework.Utility.SettingsManager.GetSetting("settings/contactsfolder/id"));

                // Crea il manager per la localizzazione della lingua
                SytaNor.Framework.Utility.LocalizationManager localizationManager = new SytaNor.Framework.Utility.LocalizationManager(System.Reflection.Assembly.GetExecutingAssembly(), account.Empty);

                // Imposta il testo delle string message box
                System.Windows.Forms.MessageBoxManager.OK = localizationManager.GetString("MessageBox_OK");
                System.Windows.Forms.MessageBoxManager.Cancel = localizationManager.GetString("MessageBox_Cancel");
                System.Windows.Forms.MessageBoxManager.Retry = localizationManager.GetString("MessageBox_Retry");
                System.Windows.Forms.MessageBoxManager.Ignore = localizationManager.GetString("MessageBox_Ignore");
                System.Windows.Forms.MessageBoxManager.Abort = localizationManager.GetString("MessageBox_Abort");
                System.Windows.Forms.MessageBoxManager.Yes = localizationManager.GetString("MessageBox_Yes");
                System.Windows.Forms.MessageBoxManager.No = localizationManager.GetString("MessageBox_No");
                // The localized button texts must be assigned before Register so that every later
                // message box uses them.
                System.Windows.Forms.MessageBoxManager.Register();

                // Controlla se è la prima copia di SytaNor lanciata
                // Lancia lo script di registrazione SOLO se non è registrato
                SytaNor.Framework.Utility.Log.Write("Main() :: _userAccount.Empty ?", account.Empty.ToString());

                // An empty account means no stored registration: the registration form is shown
                // modeless and the main window still opens below, while a stored account is loaded
                // instead.
                if (account.Empty)
                {
                    SytaNor.Framework.Utility.Log.Write("Main()", "Show Resgistration Form");
                    SytaNor.Clients.CommonForms.RegistrationForm registrationForm = new SytaNor.Clients.CommonForms.RegistrationForm(account, localizationManager);
                    registrationForm.Show();
                    SytaNor.Framework.Utility.Log.Write("Resgistration Form", "wating for user...");
                }
                else
                {
                    SytaNor.Framework.Utility.AccountManager.ReloadAccount(account);
                }

                SytaNor.Framework.Utility.Log.Write("Main()", "Start Main Form");
                // Application.Run blocks until the main window closes, and the handlers hooked
                // above stay active for the whole message loop.
                Application.Run(new Enterprise(account, localizationManager));
            }
            catch (Exception e)
            {
                // Exceptions thrown during startup, before the message loop runs, are routed to
                // the same crash handler so the user sees the same dialog.
                Application_ThreadException(new object(), new System.Threading.ThreadExceptionEventArgs(e));
            }
        }

        /// <summary>
        /// Fangò l'evento della crash dell'applicazione
        /// Gestisco questo evento perchè con le GUI le eccezzioni non possono
        /// essere gestite dai normali costrutti try...catch in quanto i form
        /// non creano un nuovo thread ma reagiscono agli eventi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // A fresh manager is built here without the account, so this handler also works when
            // startup failed before the account existed.
            SytaNor.Framework.Utility.LocalizationManager localizationManager = new SytaNor.Framework.Utility.LocalizationManager(System.Reflection.Assembly.GetExecutingAssembly());

            string catchMessage;
            string catchTitle;

            // Se l'applicazione è in modalità debug stampa a video un messaggio di errore diverso!
            if (SytaNor.Framework.Utility.SytaNorManagerStatus.DebugMode == true)
            {
                catchMessage = localizationManager.GetString("Application_ThreadException_DebugMessage");
                catchTitle = localizationManager.GetString("Application_ThreadException_DebugMessageTitle");

                // Only debug mode writes the full exception to the log; the user sees just the
                // localized message.
                SytaNor.Framework.Utility.Log.Write("Errore:", e.Exception.ToString());
                MessageBox.Show(catchMessage, catchTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Termino
                Application.ExitThread();
            }
            else
            {
                string catchMessagePart1 = localizationManager.GetString("Application_ThreadException_NoDebugMessage_Part1");
                string catchMessagePart2 = localizationManager.GetString("Application_ThreadException_NoDebugMessage_Part2");
                catchTitle = localizationManager.GetString("Application_ThreadException_NoDebugMessageTitle");
                string catchError = String.Empty;

                // At most one level of inner exception is appended to the message; deeper causes
                // are not shown.
                if (e.Exception.InnerException == null)
                    catchError = catchMessagePart1 + e.Exception.Message + catchMessagePart2;
                else
                    catchError = catchMessagePart1 + e.Exception.Message + "\n" + e.Exception.InnerException.Message + catchMessagePart2;

                // Any answer other than No ends the thread; No keeps the application running after
                // the error.
                if (MessageBox.Show(catchError, catchTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.No)
                {
                    // Termino
                    Application.ExitThread();
                }
            }
        }

        /// <summary>
        /// Gestisce l'uscita dell'applicazione
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadExit(object sender, EventArgs e)
        {
            // Unregister pairs with the Register call in Main so the message box hook does not
            // outlive the UI thread.
            System.Windows.Forms.MessageBoxManager.Unregister();
            SytaNor.Framework.Utility.Log.Write("Exit", "");
        }

        /// <summary>
        /// Controlla se sono presenti versioni precedenti di SytaNor presenti sul sistema
        /// </summary>
        private static void CheckForOlderInstalls()
        {
            // This is the folder name from older installs, looked up under the same "SytaNor"
            // parent as the new one.
            const string OLDER_APPLICATION_FOLDER_NAME = "SytaNor Enterprise";
            string resellerCode = ConfigurationManager.AppSettings["ResellerCode"];
            string settingsDirName = String.Empty;
            string oldApplicationPath = String.Empty;
            string newApplicationPath = String.Empty;

            // Se il reseller è quello standard ed esiste già una cartella con il
            // nome standard di SytaNor Enterprise viene rinominata nel nome cartella adatto
            if (String.Compare(resellerCode, "JALSAVIA", true) != 0)
            {
                // If SettingsDirName is missing or empty, the new path falls back to the
                // "SytaNor" parent folder itself.
                settingsDirName = ConfigurationManager.AppSettings["SettingsDirName"];
                newApplicationPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), 
                    System.IO.Path.Combine("SytaNor",settingsDirName)); 
                oldApplicationPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), 
                    System.IO.Path.Combine("SytaNor", OLDER_APPLICATION_FOLDER_NAME)); 
                
                SytaNor.Framework.Utility.Log.Write("Main()", "Prepare for moving or create directory");
                // Sposta la directory della vecchia installazione
                if (!(System.IO.Directory.Exists(newApplicationPath)))
                {
                    // The old "SytaNor Enterprise" folder is moved only when the new folder does
                    // not exist yet, so a folder already in place is never replaced; otherwise an
                    // empty folder is created.
                    if (System.IO.Directory.Exists(oldApplicationPath))
                    {
                        System.IO.Directory.Move(oldApplicationPath, newApplicationPath);
                        SytaNor.Framework.Utility.Log.Write("Main()", "moved");
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory(newApplicationPath);
                        SytaNor.Framework.Utility.Log.Write("Main()", "created");
                    }
                }

                // Controlla se esiste il file del database
                string dbProfileLocation = System.IO.Path.Combine(newApplicationPath, "Enterprise.db3");
                string sqliteDbPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;

                String defaultSQLiteDbLocation = System.IO.Path.Combine(
                    System.IO.Path.GetDirectoryName(sqliteDbPath).Substring(6),
                    (@"Resources\Database\Enterprise.db3"));

                // The empty database is copied only when the profile has none, so an existing user
                // database is never overwritten.
                if (!System.IO.File.Exists(dbProfileLocation))
                {
                    // Copia il database vuoto nella cartella dell'utente
                    System.IO.File.Copy(defaultSQLiteDbLocation, dbProfileLocation);
                }
            }
        }
    }
}
