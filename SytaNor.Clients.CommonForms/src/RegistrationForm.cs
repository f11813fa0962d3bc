using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SytaNor.Clients.ExtendedControls;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace SytaNor.Clients.CommonForms
{
	///<summary>
	///this windows form is used to guide the user registration wizard
	///</summary>
	public class RegistrationForm : Form
	{
		//The user account manager for loading data
		private UserAccount _userAccount;
		//The sytaNor business logic manager
		private SytaNorManager _manager;
		/// <summary>
		/// Manager of Resources Eg. localized strings
		/// </summary>
		private LocalizationManager _localizationManager;
		#region RELATED TO SERVICE_CONFIG
		//Application title
		private string _appTitle = SettingsManager.GetString("App_Title");
		//defaul activation code: if ActivationCodeRequired = false	
		private string _defaultActivationCode = string.Empty;
		#endregion RELATED TO SERVICE_CONFIG
		//true if new account is registered, false if the user has alredy an account
		private bool NewAccount;
		//true if need to check the sytaNor Licence
		private bool _checkmySytaNorLicence;
		//true if need to check the sytaNor activation code
		private bool _checkForActivationCode;
		//the licence code for the current use. Serial key is given by SytaNor Italia
		private string _licenceCode = string.Empty;
		//the local user to register in sytaNor datastore
		private Consumer _newUser;
		//default prefix shown in the phone number fields
		private string _defaultPhonePrefix = System.Configuration.ConfigurationManager.AppSettings["DefaultPhonePrefix"];

		#region CONTROLS
		private System.ComponentModel.IContainer components = null;
		private CristiPotlog.Controls.Wizard RegistrationWizard;
		private CristiPotlog.Controls.WizardPage CheckAccount_Page;
		private CristiPotlog.Controls.WizardPage IsRegistered_Page;
		private CristiPotlog.Controls.WizardPage Welcome_Page;
		private CristiPotlog.Controls.WizardPage NewAccount_Page;
		private CristiPotlog.Controls.WizardPage ActivationCode_Page;
		private CristiPotlog.Controls.WizardPage Finish_Page;
		private RadioButton RadioRegistered;
		private RadioButton RadioNotRegistered;
		private Label CheckAccount_lblPassword;
		private Label CheckAccount_lblUsername;
		private TextBox CheckAccount_tbxUsername;
		private TextBox CheckAccount_tbxPassword;
		private Label IsRegistered_lblInfo;
		private Label ActivationCode_lblInfo;
		private TextBox ActivationCode_CodePartTwo;
		private TextBox ActivationCode_CodePartFour;
		private TextBox ActivationCode_CodePartThree;
		private TextBox ActivationCode_CodePartOne;
		private TextBox NewAccount_tbxPassword;
		private TextBox NewAccount_tbxUsername;
		private RadioButton NewAccount_rdCompany;
		private RadioButton NewAccount_rdPrivate;
		private LinkLabel linkLabel1;
		private CheckBox NewAccount_cbxIagree;
		private TextBox NewAccount_tbxCity;
		private TextBox NewAccount_tbxAddress;
		private TextBox NewAccount_tbxCfOrCompany;
		private TextBox NewAccount_tbxPIva;
		private TextBox NewAccount_tbxFirstName;
		private TextBox NewAccount_tbxLastName;
		private TextBox NewAccount_tbxConfirmPassword;
		private Label NewAccount_lblUserName;
		private Label NewAccount_lblConfirmPassword;
		private Label NewAccount_lblAchtung;
		private Label NewAccount_lblPassword;
		private Label NewAccount_lblCfOrCompany;
		private Label NewAccount_lblLastName;
		private Label NewAccount_lblFirstName;
		private Label NewAccount_lblMobile;
		private Label NewAccount_lblPhoneNumber;
		private Label NewAccount_lblFaxNumber;
		private Label NewAccount_lblCity;
		private Label NewAccount_lblState;
		private Label NewAccount_lblZip;
		private Label NewAccount_lblAddress;
		private Label NewAccount_lblPIva;
		private Label NewAccount_lblCountry;
		private ComboBox NewAccount_cmbCountry;
		private STextBox NewAccount_tbxZip;
		private STextBox NewAccount_tbxFax;
		private STextBox NewAccount_tbxMobile;
		private STextBox NewAccount_tbxPhoneNumber;
		private Label label1;
		private PictureBox pictureBox1;
		private Label label2;
		private Label label3;
		private TextBox NewAccount_cmbState;
		#endregion CONTROLS

		/// <summary>
		/// This constructor is used by technicians: without activation code e serial key.
		/// This constructor will be hide in further releases.
		/// </summary>
		public RegistrationForm()
			: this(null, new LocalizationManager())
		{
		}


		/// <summary>
		/// GUI constructor
		/// </summary>
		/// <param name="UserAccount">The UserAccount to load data for the form, by DI</param>
		/// <param name="LocalizationManager">LocalizationManager shared for all the forms, by DI</param>
		public RegistrationForm(UserAccount UserAccount, LocalizationManager LocalizationManager)
		{
			//assign localization manager to local storage
			_localizationManager = LocalizationManager;
			//painting GUI with current localized strings
			_userAccount = UserAccount;
			//GUI initialization
			InitializeComponent();
		}
		#region EVENTS

		/// <summary>
		/// On Load the form instantiates the GUI
		/// </summary>
		/// <param name="sender">The Registration form</param>
		/// <param name="e">Parameters</param>
		private void RegistrationForm_Load(object sender, EventArgs e)
		{
			//Allocate the Consumer to insert a new user into datastore
			_newUser = new Consumer();
			//Require the services from a worker of business logic layer
			_manager = new SytaNorManager();
			//Left and top images are loaded from configuration file
			//Left image contains sytaNor logo
			RegistrationWizard.WelcomeImage = SettingsManager.GetImage(SettingsManager.GetConfiguration("Wizard-left-bar"));
			//Top image contains a greetings and process data
			RegistrationWizard.HeaderImage = SettingsManager.GetImage(SettingsManager.GetConfiguration("Wizard-logo"));
			//The form icon
			Icon = SettingsManager.GetIcon("options_ico.ico");

			#region GETTING PROJECT STATIC DATA
			//The page for sytaNor Italia reseller code
			RegistrationWizard.Pages[2].Description = _localizationManager.GetString("Registration_CheckAccount_Description");
			pictureBox1.Image = SettingsManager.GetImage("attenzione.png");
			//Getting story helper data from service config file
			_checkmySytaNorLicence = bool.Parse(SettingsManager.GetConfiguration("IsLicenced"));
			_checkForActivationCode = bool.Parse(SettingsManager.GetConfiguration("ActivationCodeRequired"));
			_licenceCode = SettingsManager.GetConfiguration("LicenceCode");
			_defaultActivationCode = SettingsManager.GetConfiguration("ActivationCodeDefault");
			//Project's localized strings
			NewAccount_tbxFax.Text = _defaultPhonePrefix;
			NewAccount_tbxPhoneNumber.Text = _defaultPhonePrefix;
			NewAccount_tbxMobile.Text = _defaultPhonePrefix;
			IsRegistered_lblInfo.Text = _localizationManager.GetString("IsRegistered_lblInfo");
			RadioRegistered.Text = _localizationManager.GetString("RadioRegistered_Text");
			RadioNotRegistered.Text = _localizationManager.GetString("RadioNotRegistered_Text");
			//sytaNor Italia reseller code help page
			label3.Text = _localizationManager.GetString("label3_Text");
			#endregion GETTING PROJECT STATIC DATA
			#region SETTING AND GETTING THE DESCRIPTIONS on WIZARD PAGES
			//The top title is the same for all of the pages.
			Welcome_Page.Title = _appTitle;
			IsRegistered_Page.Title = _appTitle;
			CheckAccount_Page.Title = _appTitle;
			NewAccount_Page.Title = _appTitle;
			ActivationCode_Page.Title = _appTitle;
			Finish_Page.Title = _appTitle;
			//The welcome page description depends on whether the Voip is visible.
			if (string.Compare(SettingsManager.GetConfiguration("VoipVisible"), bool.TrueString, true) == 0)
			{

				RegistrationWizard.Pages[0].Description = _localizationManager.GetString("RegistrationWizard_MainPage_Description");
			}
			else
			{
				RegistrationWizard.Pages[0].Description = _localizationManager.GetString("RegistrationWizard_MainPage_Description_NoVoip");
			}
			//Almost every page has a description that is print into the colored area on wizard top
			//Getting resources by language
			ActivationCode_lblInfo.Text = _localizationManager.GetString("ActivationCode_lblInfo_Text");
			#endregion SETTING AND GETTING THE DESCRIPTIONS on WIZARD PAGES
		}
		#region WIZARD PAGES

		/// <summary>
		/// The WIZARD PAGES FLOW is based on user settings
		/// so we check the Index page and in this manner we know where user is going to.
		/// </summary>
		/// <param name="sender">Wizard Page</param>
		/// <param name="e">Parameters</param>
		private void RegistrationWizard_BeforeSwitchPages(object sender, CristiPotlog.Controls.Wizard.BeforeSwitchPagesEventArgs e)
		{
			#region USER GO NEXT

			//the forward page according to radio button
			if (e.NewIndex > e.OldIndex)
			{
				switch (e.OldIndex)
				{
					case 1:
						if (RadioRegistered.Checked)
						{
							//user is registered
							e.NewIndex = 2;
						}
						else if (RadioNotRegistered.Checked)
						{
							//user don't have an account
							e.NewIndex = 3;
						}
						break;

					#region USER IS ALREADY REGISTRED
					/// <summary>
					/// User has his own account: 
					/// IsCheckAccountValid(): to check the account
					/// if SytanorActivationCode is needed -> e.NewIndex = 4 -> 
					/// else -> if (!string.IsNullOrEmpty(defaultActivationCode)) -> Is Valid?
					/// -> e.NewIndex = 5 -> GOTO Finish_Page
					/// Note: User is already registered is true
					/// Note: New Account is false
					/// We need local checks too.
					/// </summary>
					case 2:
						NewAccount = false;
						if (IsCheckAccountValid())
						{
							//ActivationCodee_Page -> validazione su servizi sytaNor Italia.
							if (_checkForActivationCode)
							{
								//active code is needed
								e.NewIndex = 4;
							}
							else
							{
								#region CHECKING ACTIVATION CODE

								if (!string.IsNullOrEmpty(_defaultActivationCode))
								{

									ActivationCode_CodePartOne.Text = _defaultActivationCode.Substring(0, 5);
									ActivationCode_CodePartTwo.Text = _defaultActivationCode.Substring(5, 5);
									ActivationCode_CodePartThree.Text = _defaultActivationCode.Substring(10, 5);
									ActivationCode_CodePartFour.Text = _defaultActivationCode.Substring(15, 5);

									//activation code is invalid: needed by sytaNor Italia
									if (!IsSytaNorActivationCode(_defaultActivationCode))
									{

										e.Cancel = true;

									}
								}
								#endregion CHECKING ACTIVATION CODE
								e.NewIndex = 5;
							}
						}
						else
						{
							//Account is not valid
							e.Cancel = true;
						}
						break;
					#endregion USER IS ALREADY REGISTRED

					#region USER MUST REGISTREDE A NEW ACCOUNT
					/// <summary>
					/// User don't have an account

					/// *********** STEP ONE: register new account into Data store
					/// RegisterNewAccount(): retrieves fc and local check
					/// From local checks we have donw the remote checks
					/// Register is called by manager which retrieves the mothod from business logic layer
					/// If account is valid -> 
					///		e.NewIndex = 4    [is need activation code?]
					///		if(_checkForActivationCode) -> GOTO activation code page
					///		else -> if validCode e.newIndex=5
					///	else -> stay on this page -> e.newIndex = 3
					/// *********** STEP TWO: compile the activation code
					/// First attemps to check is always remote
					/// Controls if the code and then if serial key is valid
					/// if invalid stay on this page
					/// if valid -> GOTO finish page
					/// </summary>
					case 3:
						NewAccount = true;
						if (RegisterNewAccount())
						{
							if (_checkForActivationCode)
							{
								//ActivationCodee_Page -> validazione su servizi sytaNor Italia.
								e.NewIndex = 4;
							}
							else
							{
								#region CHECKING ACTIVATION CODE
								//if codice attivazione predefinito: check su codice locale.
								if (!string.IsNullOrEmpty(_defaultActivationCode))
								{
									ActivationCode_CodePartOne.Text = _defaultActivationCode.Substring(0, 5);
									ActivationCode_CodePartTwo.Text = _defaultActivationCode.Substring(5, 5);
									ActivationCode_CodePartThree.Text = _defaultActivationCode.Substring(10, 5);
									ActivationCode_CodePartFour.Text = _defaultActivationCode.Substring(15, 5);

									if (!IsSytaNorActivationCode(_defaultActivationCode))
									{

										e.Cancel = true;

									}
								}
								#endregion CHECKING ACTIVATION CODE
								e.NewIndex = 5;
							}
						}
						else
						{
							//the value of user is not valid: remain on same page
							e.Cancel = true;
						}
						break;
					#endregion USER MUST REGISTREDE A NEW ACCOUNT

					#region REMOTE CHECK
					/// <summary>
					/// Activation code check:
					/// Remote Check: IsSytaNorActivationCode()
					/// validity of the code (not serialkey)
					/// if is the e.newIndex = 5 -> FINISH_PAGE
					/// else -> the user remains on this page and can correct the code.
					/// 
					/// NOTE: This page is the common for both 3-new  && -2 registred users.
					/// </summary>
					case 4:
						#region CHECKING ACTIVATION CODE
						if (IsSytaNorActivationCode())
						{
							e.NewIndex = 5;
						}
						else
						{
							//codice attivazione non valido: attendi inserimento corretto.
							e.Cancel = true;
						}
						#endregion CHECKING ACTIVATION CODE
						break;
					#endregion REMOTE CHECK
					#endregion USER GO NEXT
				}
			}

			#region USER GO BACK

			else if (e.NewIndex < e.OldIndex)
			{
				/// <summary>
				/// Back button is pressed. Every GO_BACK is for first page: index=1 
				/// user is free to choose registred or not.
				/// The healthy way to check this is to check for previous page index
				/// from where user is comeback: eg: if previous page index is 3 -> winform has passed from 1 to 3.
				/// </summary>

				switch (e.OldIndex)
				{
					case 2:
						e.NewIndex = 1;
						break;
					case 3:
						e.NewIndex = 1;
						break;

					default:
						break;
				}
			}
			#endregion USER GO BACK
		}

		/// <summary>
		/// Wizard Pages
		/// This event handler is called after a page switch and works by page index
		/// 
		/// Since with can't assign a Localized String in Designer code
		/// we have to overwrite it declared in default constructor or by Events.
		/// </summary>
		/// <param name="sender">Wizard control</param>
		/// <param name="e">Parameters</param>
		private void RegistrationWizard_AfterSwitchPages(object sender, CristiPotlog.Controls.Wizard.AfterSwitchPagesEventArgs e)
		{
			//on the new account page private account is the default choice.
			if (e.NewIndex == 3)
			{
				NewAccountSettings(true);
			}

			/// <summary>
			/// Only the check account page (2) and the new account page (3)
			/// allow going back: on every other page the back_button is disabled.
			/// </summary>
			if (e.NewIndex == 3 || e.NewIndex == 2)
			{
				RegistrationWizard.BackEnabled = true;
			}
			else
			{
				RegistrationWizard.BackEnabled = false;
			}

			/// <summary>
			/// This is the last page:
			/// Values are known only at end of execution
			/// </summary>
			if (e.NewIndex == 5)
			{
				RegistrationWizard.Pages[e.NewIndex].Description = _localizationManager.GetString("RegistrationWizard_FinishPage_Description_Top");
				if (NewAccount)
				{
					RegistrationWizard.Pages[e.NewIndex].Description += _localizationManager.GetString("RegistrationWizard_FinishPage_Description_NewAccount");
				}
				RegistrationWizard.Pages[e.NewIndex].Description += _localizationManager.GetString("RegistrationWizard_FinishPage_Description_Bottom");
			}
		}

		#endregion WIZARD PAGES

		/// <summary>
		/// Cancel method
		/// </summary>
		/// <param name="sender">Wizard control</param>
		/// <param name="e">Parameters</param>
		private void RegistrationWizard_Cancel(object sender, CancelEventArgs e)
		{
			if (MessageBox.Show(_localizationManager.GetString("CancelRegistration_Message"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, MessageBoxOptions.ServiceNotification, false) != DialogResult.Yes)
			{
				//User chooses No on Dialog the wizard don't stops.
				e.Cancel = true;
			}
			//User chooses Yes on Dialog the wizard stops.
		}

		/// <summary>
		/// Everything is right, we have finish to register the user.
		/// For new users we have an account with default settings.
		/// for already registered users we ask for settings.
		/// </summary>
		/// <param name="sender">The wizard form</param>
		/// <param name="e">Parameters</param>
		private void RegistrationWizard_Finish(object sender, EventArgs e)
		{
			string Username = string.Empty;
			string Password = string.Empty;

			if (NewAccount)
			{
				Username = NewAccount_tbxUsername.Text;
				Password = NewAccount_tbxPassword.Text;
			}
			else
			{
				Username = CheckAccount_tbxUsername.Text;
				Password = CheckAccount_tbxPassword.Text;
			}

			/// <summary>
			/// Load the user data of registered user
			/// from sytaNor datastore.
			/// This is the consumer of the service utilized to register new users
			/// </summary>
			Consumer ConsumerInfo = _manager.GetUserData(Username, Password);

			//Save login username and password into settings file
			SettingsManager.SetSetting("settings/sytanor/username", Username);
			SettingsManager.SetSetting("settings/sytanor/password", Password);

			//Application relaed settings
			SettingsManager.SetSetting("settings/sms/smsfrom", ConsumerInfo.PhoneMobile);
			SettingsManager.SetSetting("settings/sms/smstype", "SMS Fast"); //Find also eco in config
			SettingsManager.SetSetting("settings/defaults/sms/smstype", "SMS Fast");//Find also eco in config
			SettingsManager.SetSetting("settings/delivery/address", ConsumerInfo.Address);
			SettingsManager.SetSetting("settings/delivery/cap", ConsumerInfo.Zip);
			SettingsManager.SetSetting("settings/delivery/city", ConsumerInfo.City);
			SettingsManager.SetSetting("settings/delivery/lastname", ConsumerInfo.LastName);
			SettingsManager.SetSetting("settings/delivery/firstname", ConsumerInfo.FirstName);
			SettingsManager.SetSetting("settings/delivery/enterprise", ConsumerInfo.CompanyName);
			SettingsManager.SetSetting("settings/delivery/houseNumber", ConsumerInfo.HouseNumber);
			SettingsManager.SetSetting("settings/delivery/state", ConsumerInfo.Country);
			SettingsManager.SetSetting("settings/delivery/firstname", ConsumerInfo.FirstName);
			SettingsManager.SetSetting("settings/delivery/prov", ConsumerInfo.State);

			
			//Default delivery options
			SettingsManager.SetSetting("settings/defaults/delivery/stamptype", "Prioritaria");

			SettingsManager.SetSetting("settings/defaults/delivery/onlyfrontprint", "0");
			SettingsManager.SetSetting("settings/defaults/delivery/colourprint", "0");
			
			//Fax requires local copice
			SettingsManager.SetSetting("settings/fax/firstname", ConsumerInfo.FirstName);
			SettingsManager.SetSetting("settings/fax/lastname", ConsumerInfo.LastName);
			SettingsManager.SetSetting("settings/fax/enterprise", ConsumerInfo.CompanyName);
			SettingsManager.SetSetting("settings/fax/faxnumber", ConsumerInfo.Fax);

			//Update the file
			AccountManager.ReloadAccount(_userAccount);
			//Show settings form
			if (!NewAccount)
			{
				SettingsForm sf = new SettingsForm(_userAccount, _localizationManager);
				sf.Show();
			}
		}
		#region LOCAL CHECK
		/// <summary>
		/// Validity control for already registered users
		/// </summary>
		/// <returns>True if is Valid</returns>
		private bool IsCheckAccountValid()
		{
			if (string.IsNullOrEmpty(CheckAccount_tbxPassword.Text) || string.IsNullOrEmpty(CheckAccount_tbxUsername.Text))
			{
				MessageBox.Show(_localizationManager.GetString("IsCheckAccountValid_ErrorMEssage1"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
			System.Text.RegularExpressions.Regex regexFather = new System.Text.RegularExpressions.Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");
			System.Text.RegularExpressions.Match goodFormat = regexFather.Match(CheckAccount_tbxUsername.Text);
			if (!goodFormat.Success)
			{
				MessageBox.Show(_localizationManager.GetString("IsCheckAccountValid_ErrorMEssage2"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
			Validation val = _manager.CheckRegistration(CheckAccount_tbxUsername.Text, CheckAccount_tbxPassword.Text);
			if (!val.Validated)
			{
				string errorMessage = string.Empty;
				foreach (Error item in val.ErrorCollection)
				{
					errorMessage += SettingsManager.GetErrorMessage(item.ErrorType.ToString(), _localizationManager) + "\n";
				}
				MessageBox.Show(errorMessage, _localizationManager.GetString("IsCheckAccountValid_ErrorMEssageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

			}

			return val.Validated;
		}
		#endregion LOCAL CHECK

		#region GETTING ACTIVATION KEY FUNCTION

		/// <summary>
		/// Shift focus to next textbox
		/// </summary>
		/// <param name="sender">code 1</param>
		/// <param name="e">Parameters</param>
		private void ActivationCode_CodePartOne_TextChanged(object sender, EventArgs e)
		{
			if (ActivationCode_CodePartOne.Text.Length == ActivationCode_CodePartOne.MaxLength)
			{
				ActivationCode_CodePartTwo.Focus();
			}
		}

		/// <summary>
		/// Shift focus to next textbox
		/// </summary>
		/// <param name="sender">code 2</param>
		/// <param name="e">Parameters</param>
		private void ActivationCode_CodePartTwo_TextChanged(object sender, EventArgs e)
		{
			if (ActivationCode_CodePartTwo.Text.Length == ActivationCode_CodePartTwo.MaxLength)
			{
				ActivationCode_CodePartThree.Focus();
			}
		}

		/// <summary>
		/// Shift focus to next textbox
		/// </summary>
		/// <param name="sender">code 3</param>
		/// <param name="e">Parameters</param>
		private void ActivationCode_CodePartThree_TextChanged(object sender, EventArgs e)
		{
			if (ActivationCode_CodePartThree.Text.Length == ActivationCode_CodePartThree.MaxLength)
			{
				ActivationCode_CodePartFour.Focus();
			}
		}


		/// <summary>
		/// Checks the validity of the activation code
		/// composed by the four code textboxes.
		/// </summary>
		/// <returns>True if activation code is valid</returns>
		private bool IsSytaNorActivationCode()
		{
			string code = string.Empty;
			code = ActivationCode_CodePartOne.Text + ActivationCode_CodePartTwo.Text + ActivationCode_CodePartThree.Text + ActivationCode_CodePartFour.Text;

			return IsSytaNorActivationCode(code);
		}

		/// <summary>
		/// Returns check result from remote service
		/// </summary>
		/// <param name="Code">One-short code</param>
		/// <returns>True if is valid</returns>
		private bool IsSytaNorActivationCode(string Code)
		{
			if (string.IsNullOrEmpty(ActivationCode_CodePartOne.Text) || string.IsNullOrEmpty(ActivationCode_CodePartTwo.Text) || string.IsNullOrEmpty(ActivationCode_CodePartThree.Text) || string.IsNullOrEmpty(ActivationCode_CodePartFour.Text))
			{
				MessageBox.Show(_localizationManager.GetString("IsSytaNorActivationCode_ErrorMessage1"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}

			Validation registerationResult;
			if (!_checkForActivationCode && _checkmySytaNorLicence)
			{
				if (NewAccount)
				{
					registerationResult = _manager.CheckActivationCodeAndlicence(NewAccount_tbxUsername.Text, NewAccount_tbxPassword.Text, Code, _licenceCode);
				}
				else
				{
					registerationResult = _manager.CheckActivationCodeAndlicence(CheckAccount_tbxUsername.Text, CheckAccount_tbxPassword.Text, Code, _licenceCode);
				}



				if (registerationResult.Information.Equals("KO - 102"))
				{
					MessageBox.Show(_localizationManager.GetString("IsSytaNorActivationCode_ErrorMessage2") + _licenceCode
						, _localizationManager.GetString("IsSytaNorActivationCode_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					Application.Exit();
					// A message box opened after Exit would swallow its quit message under Mono.
					return false;
				}
			}
			else
			{
				if (NewAccount)
				{
					registerationResult = _manager.CheckActivationCode(NewAccount_tbxUsername.Text, NewAccount_tbxPassword.Text, Code);
				}
				else
				{
					registerationResult = _manager.CheckActivationCode(CheckAccount_tbxUsername.Text, CheckAccount_tbxPassword.Text, Code);
				}
			}

			if (!registerationResult.Validated)
			{
				string errorMessage = string.Empty;
				foreach (Error item in registerationResult.ErrorCollection)
				{
					errorMessage += SettingsManager.GetErrorMessage(item.ErrorType.ToString(), _localizationManager) + "\n";
				}
				MessageBox.Show(errorMessage, _localizationManager.GetString("IsSytaNorActivationCode_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

			}
			return registerationResult.Validated;
		}
		#endregion GETTING ACTIVATION KEY FUNCTION

		#region NEW ACCOUNT

		/// <summary>
		/// Private user settings
		/// </summary>
		/// <param name="sender">Private Check</param>
		/// <param name="e">Parameters</param>
		private void NewAccount_rdPrivate_Click(object sender, EventArgs e)
		{
			NewAccountSettings(true);
		}

		/// <summary>
		/// Enterprise user settings
		/// </summary>
		/// <param name="sender">Enterprise Button</param>
		/// <param name="e">Parameters</param>
		private void NewAccount_rdCompany_Click(object sender, EventArgs e)
		{
			NewAccountSettings(false);
		}

		/// <summary>
		/// Private or  Enterprise new account settings
		/// </summary>
		/// <param name="Privato">True if is private</param>
		private void NewAccountSettings(bool Privato)
		{
			NewAccount_rdPrivate.Checked = Privato;
			NewAccount_rdCompany.Checked = !Privato;

			NewAccount_lblPIva.Visible = !Privato;
			NewAccount_tbxPIva.Visible = !Privato;

			if (Privato)
			{
				NewAccount_lblCfOrCompany.Text = _localizationManager.GetString("NewAccountSettings_lblCF_Text");
			}
			else
			{
				NewAccount_lblCfOrCompany.Text = _localizationManager.GetString("NewAccountSettings_lblCompany_Text");
			}
		}


		/// <summary>
		/// Registers a new account on datastore.
		/// The registration can be aprroved or database can return an error.
		/// </summary>
		/// <returns>True if everything is ok</returns>
		private bool RegisterNewAccount()
		{
			#region TEST INPUT
			if (!NewAccount_cbxIagree.Checked)
			{
				MessageBox.Show(_localizationManager.GetString("RegisterNewAccount_ErrorMessage1"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
			if (string.IsNullOrEmpty(NewAccount_tbxUsername.Text) || string.IsNullOrEmpty(NewAccount_tbxPassword.Text)
				|| string.IsNullOrEmpty(NewAccount_tbxFirstName.Text) || string.IsNullOrEmpty(NewAccount_tbxLastName.Text)
				|| string.IsNullOrEmpty(NewAccount_tbxAddress.Text) || string.IsNullOrEmpty(NewAccount_tbxCity.Text)
				|| string.IsNullOrEmpty(NewAccount_cmbState.Text) || string.IsNullOrEmpty(NewAccount_tbxZip.Text)
				|| string.IsNullOrEmpty(NewAccount_cmbCountry.Text))
			{
				NewAccount_lblUserName.ForeColor = Color.Red;
				NewAccount_lblPassword.ForeColor = Color.Red;
				NewAccount_lblLastName.ForeColor = Color.Red;
				NewAccount_lblFirstName.ForeColor = Color.Red;
				NewAccount_lblAddress.ForeColor = Color.Red;
				NewAccount_lblCity.ForeColor = Color.Red;
				NewAccount_lblState.ForeColor = Color.Red;
				NewAccount_lblZip.ForeColor = Color.Red;
				NewAccount_lblCountry.ForeColor = Color.Red;
				MessageBox.Show(_localizationManager.GetString("RegisterNewAccount_ErrorMessage2"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}

			if (NewAccount_tbxPassword.Text != NewAccount_tbxConfirmPassword.Text)
			{
				MessageBox.Show(_localizationManager.GetString("RegisterNewAccount_ErrorMessage3"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				NewAccount_lblPassword.ForeColor = Color.Red;
				NewAccount_lblConfirmPassword.ForeColor = Color.Red;
				return false;
			}
			#endregion TEST INPUT

			_newUser.Username = NewAccount_tbxUsername.Text;
			_newUser.Password = NewAccount_tbxPassword.Text;
			_newUser.FirstName = NewAccount_tbxFirstName.Text;
			_newUser.LastName = NewAccount_tbxLastName.Text;
			if (NewAccount_rdPrivate.Checked)
			{
				_newUser.VatOrTaxIdentificationNumber = NewAccount_tbxCfOrCompany.Text;
				_newUser.Private0OrCompany1 = false;
			}
			else
			{
				_newUser.VatOrTaxIdentificationNumber = NewAccount_tbxPIva.Text;
				_newUser.CompanyName = NewAccount_tbxCfOrCompany.Text;
				_newUser.Private0OrCompany1 = true;
			}

			_newUser.Address = NewAccount_tbxAddress.Text;
			_newUser.Zip = NewAccount_tbxZip.Text;
			_newUser.State = NewAccount_cmbState.Text;
			_newUser.City = NewAccount_tbxCity.Text;
			_newUser.Country = NewAccount_cmbCountry.SelectedItem.ToString();
			if (string.Compare(_defaultPhonePrefix, NewAccount_tbxFax.Text, true) == 0)
			{
				_newUser.Fax = string.Empty;
			}
			else
			{
				_newUser.Fax = NewAccount_tbxFax.Text;
			}
			if (string.Compare(_defaultPhonePrefix, NewAccount_tbxPhoneNumber.Text, true) == 0)
			{
				_newUser.HouseNumber = string.Empty;
			}
			else
			{
				_newUser.HouseNumber = NewAccount_tbxPhoneNumber.Text;
			}
			if (string.Compare(_defaultPhonePrefix, NewAccount_tbxMobile.Text, true) == 0)
			{
				_newUser.PhoneMobile = string.Empty;
			}
			else
			{
				_newUser.PhoneMobile = NewAccount_tbxMobile.Text;
			}

			Validation val = _manager.Register(_newUser);
			if (!val.Validated)
			{
				string errorMessage = string.Empty;
				foreach (Error item in val.ErrorCollection)
				{
					errorMessage += SettingsManager.GetErrorMessage(item.ErrorType.ToString(), _localizationManager) + "\n";
				}
				MessageBox.Show(errorMessage, _localizationManager.GetString("RegisterNewAccount_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}

			return val.Validated;
		}
		#endregion NEW ACCOUNT

		/// <summary>
		/// Direct link to sytaNor Italia conditions and disclaimer
		/// </summary>
		/// <param name="sender">LinkLabel</param>
		/// <param name="e">Parameters</param>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string path = System.Configuration.ConfigurationManager.AppSettings["LicenceFile"];
				string currentDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6);

				System.Diagnostics.Process.Start(currentDirectory + "\\" + path);
			}
			catch (System.ComponentModel.Win32Exception)
			{
				MessageBox.Show(_localizationManager.GetString("LicenceFile_ErrorMessage"), _localizationManager.GetString("LicenceFile_ErrorMessage_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion EVENTS

		#region Codice generato da Progettazione form Windows
		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		/// <param name="disposing">ha valore true se le risorse gestite 
		/// devono essere eliminate, false in caso contrario.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the wizard pages and their controls.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RegistrationForm));
			RegistrationWizard = new CristiPotlog.Controls.Wizard();
			NewAccount_Page = new CristiPotlog.Controls.WizardPage();
			NewAccount_cmbState = new TextBox();
			label2 = new Label();
			pictureBox1 = new PictureBox();
			label1 = new Label();
			NewAccount_tbxMobile = new STextBox(_localizationManager);
			NewAccount_tbxPhoneNumber = new STextBox(_localizationManager);
			NewAccount_tbxFax = new STextBox(_localizationManager);
			NewAccount_tbxZip = new STextBox(_localizationManager);
			NewAccount_cmbCountry = new ComboBox();
			NewAccount_lblCountry = new Label();
			NewAccount_lblMobile = new Label();
			NewAccount_lblPhoneNumber = new Label();
			NewAccount_lblFaxNumber = new Label();
			NewAccount_lblCity = new Label();
			NewAccount_lblState = new Label();
			NewAccount_lblZip = new Label();
			NewAccount_lblAddress = new Label();
			NewAccount_lblPIva = new Label();
			NewAccount_lblCfOrCompany = new Label();
			NewAccount_lblLastName = new Label();
			NewAccount_lblFirstName = new Label();
			NewAccount_lblConfirmPassword = new Label();
			NewAccount_lblAchtung = new Label();
			NewAccount_lblPassword = new Label();
			NewAccount_lblUserName = new Label();
			NewAccount_rdCompany = new RadioButton();
			NewAccount_rdPrivate = new RadioButton();
			linkLabel1 = new LinkLabel();
			NewAccount_cbxIagree = new CheckBox();
			NewAccount_tbxCity = new TextBox();
			NewAccount_tbxAddress = new TextBox();
			NewAccount_tbxCfOrCompany = new TextBox();
			NewAccount_tbxPIva = new TextBox();
			NewAccount_tbxFirstName = new TextBox();
			NewAccount_tbxLastName = new TextBox();
			NewAccount_tbxConfirmPassword = new TextBox();
			NewAccount_tbxPassword = new TextBox();
			NewAccount_tbxUsername = new TextBox();
			CheckAccount_Page = new CristiPotlog.Controls.WizardPage();
			IsRegistered_lblInfo = new Label();
			CheckAccount_tbxPassword = new TextBox();
			CheckAccount_tbxUsername = new TextBox();
			CheckAccount_lblPassword = new Label();
			CheckAccount_lblUsername = new Label();
			IsRegistered_Page = new CristiPotlog.Controls.WizardPage();
			label3 = new Label();
			RadioRegistered = new RadioButton();
			RadioNotRegistered = new RadioButton();
			Welcome_Page = new CristiPotlog.Controls.WizardPage();
			Finish_Page = new CristiPotlog.Controls.WizardPage();
			ActivationCode_Page = new CristiPotlog.Controls.WizardPage();
			ActivationCode_lblInfo = new Label();
			ActivationCode_CodePartTwo = new TextBox();
			ActivationCode_CodePartFour = new TextBox();
			ActivationCode_CodePartThree = new TextBox();
			ActivationCode_CodePartOne = new TextBox();
			RegistrationWizard.SuspendLayout();
			NewAccount_Page.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			CheckAccount_Page.SuspendLayout();
			IsRegistered_Page.SuspendLayout();
			ActivationCode_Page.SuspendLayout();
			SuspendLayout();
			// 
			// RegistrationWizard
			// 
			RegistrationWizard.AutoSize = true;
			RegistrationWizard.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			RegistrationWizard.Controls.Add(NewAccount_Page);
			RegistrationWizard.Controls.Add(CheckAccount_Page);
			RegistrationWizard.Controls.Add(IsRegistered_Page);
			RegistrationWizard.Controls.Add(Welcome_Page);
			RegistrationWizard.Controls.Add(Finish_Page);
			RegistrationWizard.Controls.Add(ActivationCode_Page);
			RegistrationWizard.Location = new Point(0, 0);
			RegistrationWizard.Name = "RegistrationWizard";
			RegistrationWizard.Pages.AddRange(new CristiPotlog.Controls.WizardPage[] {
				Welcome_Page,
				IsRegistered_Page,
				CheckAccount_Page,
				NewAccount_Page,
				ActivationCode_Page,
				Finish_Page});
			RegistrationWizard.Size = new Size(604, 464);
			RegistrationWizard.TabIndex = 0;
			RegistrationWizard.Finish += new EventHandler(RegistrationWizard_Finish);
			RegistrationWizard.AfterSwitchPages += new CristiPotlog.Controls.Wizard.AfterSwitchPagesEventHandler(RegistrationWizard_AfterSwitchPages);
			RegistrationWizard.BeforeSwitchPages += new CristiPotlog.Controls.Wizard.BeforeSwitchPagesEventHandler(RegistrationWizard_BeforeSwitchPages);
			RegistrationWizard.Cancel += new CancelEventHandler(RegistrationWizard_Cancel);
			// 
			// NewAccount_Page
			// 
			NewAccount_Page.Controls.Add(NewAccount_cmbState);
			NewAccount_Page.Controls.Add(label2);
			NewAccount_Page.Controls.Add(pictureBox1);
			NewAccount_Page.Controls.Add(label1);
			NewAccount_Page.Controls.Add(NewAccount_tbxMobile);
			NewAccount_Page.Controls.Add(NewAccount_tbxPhoneNumber);
			NewAccount_Page.Controls.Add(NewAccount_tbxFax);
			NewAccount_Page.Controls.Add(NewAccount_tbxZip);
			NewAccount_Page.Controls.Add(NewAccount_cmbCountry);
			NewAccount_Page.Controls.Add(NewAccount_lblCountry);
			NewAccount_Page.Controls.Add(NewAccount_lblMobile);
			NewAccount_Page.Controls.Add(NewAccount_lblPhoneNumber);
			NewAccount_Page.Controls.Add(NewAccount_lblFaxNumber);
			NewAccount_Page.Controls.Add(NewAccount_lblCity);
			NewAccount_Page.Controls.Add(NewAccount_lblState);
			NewAccount_Page.Controls.Add(NewAccount_lblZip);
			NewAccount_Page.Controls.Add(NewAccount_lblAddress);
			NewAccount_Page.Controls.Add(NewAccount_lblPIva);
			NewAccount_Page.Controls.Add(NewAccount_lblCfOrCompany);
			NewAccount_Page.Controls.Add(NewAccount_lblLastName);
			NewAccount_Page.Controls.Add(NewAccount_lblFirstName);
			NewAccount_Page.Controls.Add(NewAccount_lblConfirmPassword);
			NewAccount_Page.Controls.Add(NewAccount_lblAchtung);
			NewAccount_Page.Controls.Add(NewAccount_lblPassword);
			NewAccount_Page.Controls.Add(NewAccount_lblUserName);
			NewAccount_Page.Controls.Add(NewAccount_rdCompany);
			NewAccount_Page.Controls.Add(NewAccount_rdPrivate);
			NewAccount_Page.Controls.Add(linkLabel1);
			NewAccount_Page.Controls.Add(NewAccount_cbxIagree);
			NewAccount_Page.Controls.Add(NewAccount_tbxCity);
			NewAccount_Page.Controls.Add(NewAccount_tbxAddress);
			NewAccount_Page.Controls.Add(NewAccount_tbxCfOrCompany);
			NewAccount_Page.Controls.Add(NewAccount_tbxPIva);
			NewAccount_Page.Controls.Add(NewAccount_tbxFirstName);
			NewAccount_Page.Controls.Add(NewAccount_tbxLastName);
			NewAccount_Page.Controls.Add(NewAccount_tbxConfirmPassword);
			NewAccount_Page.Controls.Add(NewAccount_tbxPassword);
			NewAccount_Page.Controls.Add(NewAccount_tbxUsername);
			NewAccount_Page.Description = _localizationManager.GetString("NewAccount_Page_Description");
			NewAccount_Page.Location = new Point(0, 0);
			NewAccount_Page.Name = "NewAccount_Page";
			NewAccount_Page.Size = new Size(604, 416);
			NewAccount_Page.TabIndex = 13;
			NewAccount_Page.Title = "[a code]";
			// 
			// NewAccount_cmbState
			// 
			NewAccount_cmbState.Location = new Point(138, 295);
			NewAccount_cmbState.MaxLength = 2;
			NewAccount_cmbState.Name = "NewAccount_cmbState";
			NewAccount_cmbState.Size = new Size(155, 20);
			NewAccount_cmbState.TabIndex = 11;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(12, 78);
			label2.Name = "label2";
			label2.Size = new Size(126, 13);
			label2.TabIndex = 36;
			label2.Text = _localizationManager.GetString("label2_Text");
			// 
			// pictureBox1
			// 
			pictureBox1.Location = new Point(15, 126);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(16, 16);
			pictureBox1.TabIndex = 35;
			pictureBox1.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			label1.ForeColor = Color.Red;
			label1.Location = new Point(37, 125);
			label1.Name = "label1";
			label1.Size = new Size(79, 17);
			label1.TabIndex = 34;
			label1.Text = _localizationManager.GetString("label1_Text");
			// 
			// NewAccount_tbxMobile
			// 
			NewAccount_tbxMobile.Location = new Point(434, 352);
			NewAccount_tbxMobile.Name = "NewAccount_tbxMobile";
			NewAccount_tbxMobile.Required = false;
			NewAccount_tbxMobile.Size = new Size(155, 20);
			NewAccount_tbxMobile.TabIndex = 16;
			NewAccount_tbxMobile.ValidationType = STextBox.ValidationTypes.Mobile;
			// 
			// NewAccount_tbxPhoneNumber
			// 
			NewAccount_tbxPhoneNumber.Location = new Point(138, 356);
			NewAccount_tbxPhoneNumber.Name = "NewAccount_tbxPhoneNumber";
			NewAccount_tbxPhoneNumber.Required = false;
			NewAccount_tbxPhoneNumber.Size = new Size(155, 20);
			NewAccount_tbxPhoneNumber.TabIndex = 15;
			NewAccount_tbxPhoneNumber.ValidationType = STextBox.ValidationTypes.Phone;
			// 
			// NewAccount_tbxFax
			// 
			NewAccount_tbxFax.Location = new Point(434, 321);
			NewAccount_tbxFax.Name = "NewAccount_tbxFax";
			NewAccount_tbxFax.Required = false;
			NewAccount_tbxFax.Size = new Size(155, 20);
			NewAccount_tbxFax.TabIndex = 14;
			NewAccount_tbxFax.ValidationType = STextBox.ValidationTypes.Fax;
			// 
			// NewAccount_tbxZip
			// 
			NewAccount_tbxZip.Location = new Point(434, 259);
			NewAccount_tbxZip.Name = "NewAccount_tbxZip";
			NewAccount_tbxZip.Required = true;
			NewAccount_tbxZip.Size = new Size(155, 20);
			NewAccount_tbxZip.TabIndex = 10;
			NewAccount_tbxZip.ValidationType = STextBox.ValidationTypes.Zip;
			// 
			// NewAccount_cmbCountry
			// 
			NewAccount_cmbCountry.DropDownStyle = ComboBoxStyle.DropDownList;
			NewAccount_cmbCountry.FormattingEnabled = true;
			object[] countries = new object[236];
			for (int i = 0; i < countries.Length; i++)
			{
				countries[i] = _localizationManager.GetString("RegistrationForm_Country" + (i + 1));
			}
			NewAccount_cmbCountry.Items.AddRange(countries);
			NewAccount_cmbCountry.Location = new Point(138, 325);
			NewAccount_cmbCountry.Name = "NewAccount_cmbCountry";
			NewAccount_cmbCountry.Size = new Size(155, 21);
			NewAccount_cmbCountry.TabIndex = 13;
			// 
			// NewAccount_lblCountry
			// 
			NewAccount_lblCountry.Location = new Point(11, 328);
			NewAccount_lblCountry.Name = "NewAccount_lblCountry";
			NewAccount_lblCountry.Size = new Size(120, 20);
			NewAccount_lblCountry.TabIndex = 33;
			NewAccount_lblCountry.Text = _localizationManager.GetString("NewAccount_lblCountry_Text");
			// 
			// NewAccount_lblMobile
			// 
			NewAccount_lblMobile.Location = new Point(308, 356);
			NewAccount_lblMobile.Name = "NewAccount_lblMobile";
			NewAccount_lblMobile.Size = new Size(120, 20);
			NewAccount_lblMobile.TabIndex = 32;
			NewAccount_lblMobile.Text = _localizationManager.GetString("NewAccount_lblMobile_Text");
			// 
			// NewAccount_lblPhoneNumber
			// 
			NewAccount_lblPhoneNumber.Location = new Point(12, 360);
			NewAccount_lblPhoneNumber.Name = "NewAccount_lblPhoneNumber";
			NewAccount_lblPhoneNumber.Size = new Size(120, 20);
			NewAccount_lblPhoneNumber.TabIndex = 31;
			NewAccount_lblPhoneNumber.Text = _localizationManager.GetString("NewAccount_lblPhoneNumber_Text");
			// 
			// NewAccount_lblFaxNumber
			// 
			NewAccount_lblFaxNumber.Location = new Point(308, 325);
			NewAccount_lblFaxNumber.Name = "NewAccount_lblFaxNumber";
			NewAccount_lblFaxNumber.Size = new Size(120, 20);
			NewAccount_lblFaxNumber.TabIndex = 30;
			NewAccount_lblFaxNumber.Text = _localizationManager.GetString("NewAccount_lblFaxNumber_Text");
			// 
			// NewAccount_lblCity
			// 
			NewAccount_lblCity.Location = new Point(308, 294);
			NewAccount_lblCity.Name = "NewAccount_lblCity";
			NewAccount_lblCity.Size = new Size(120, 20);
			NewAccount_lblCity.TabIndex = 29;
			NewAccount_lblCity.Text = _localizationManager.GetString("NewAccount_lblCity_Text");
			// 
			// NewAccount_lblState
			// 
			NewAccount_lblState.Location = new Point(11, 298);
			NewAccount_lblState.Name = "NewAccount_lblState";
			NewAccount_lblState.Size = new Size(120, 20);
			NewAccount_lblState.TabIndex = 28;
			NewAccount_lblState.Text = _localizationManager.GetString("NewAccount_lblState_Text");
			// 
			// NewAccount_lblZip
			// 
			NewAccount_lblZip.Location = new Point(308, 263);
			NewAccount_lblZip.Name = "NewAccount_lblZip";
			NewAccount_lblZip.Size = new Size(120, 20);
			NewAccount_lblZip.TabIndex = 27;
			NewAccount_lblZip.Text = _localizationManager.GetString("NewAccount_lblZip_Text");
			// 
			// NewAccount_lblAddress
			// 
			NewAccount_lblAddress.Location = new Point(12, 267);
			NewAccount_lblAddress.Name = "NewAccount_lblAddress";
			NewAccount_lblAddress.Size = new Size(120, 20);
			NewAccount_lblAddress.TabIndex = 26;
			NewAccount_lblAddress.Text = _localizationManager.GetString("NewAccount_lblAddress_Text");
			// 
			// NewAccount_lblPIva
			// 
			NewAccount_lblPIva.Location = new Point(308, 232);
			NewAccount_lblPIva.Name = "NewAccount_lblPIva";
			NewAccount_lblPIva.Size = new Size(120, 20);
			NewAccount_lblPIva.TabIndex = 25;
			NewAccount_lblPIva.Text = _localizationManager.GetString("NewAccount_lblPIva_Text");
			// 
			// NewAccount_lblCfOrCompany
			// 
			NewAccount_lblCfOrCompany.Location = new Point(12, 236);
			NewAccount_lblCfOrCompany.Name = "NewAccount_lblCfOrCompany";
			NewAccount_lblCfOrCompany.Size = new Size(120, 20);
			NewAccount_lblCfOrCompany.TabIndex = 24;
			NewAccount_lblCfOrCompany.Text = _localizationManager.GetString("NewAccount_lblCfOrCompany_Text");
			// 
			// NewAccount_lblLastName
			// 
			NewAccount_lblLastName.Location = new Point(308, 201);
			NewAccount_lblLastName.Name = "NewAccount_lblLastName";
			NewAccount_lblLastName.Size = new Size(120, 20);
			NewAccount_lblLastName.TabIndex = 23;
			NewAccount_lblLastName.Text = _localizationManager.GetString("NewAccount_lblLastName_Text");
			// 
			// NewAccount_lblFirstName
			// 
			NewAccount_lblFirstName.Location = new Point(11, 204);
			NewAccount_lblFirstName.Name = "NewAccount_lblFirstName";
			NewAccount_lblFirstName.Size = new Size(120, 20);
			NewAccount_lblFirstName.TabIndex = 22;
			NewAccount_lblFirstName.Text = _localizationManager.GetString("NewAccount_lblFirstName_Text");
			// 
			// NewAccount_lblConfirmPassword
			// 
			NewAccount_lblConfirmPassword.Location = new Point(308, 139);
			NewAccount_lblConfirmPassword.Name = "NewAccount_lblConfirmPassword";
			NewAccount_lblConfirmPassword.Size = new Size(120, 20);
			NewAccount_lblConfirmPassword.TabIndex = 21;
			NewAccount_lblConfirmPassword.Text = _localizationManager.GetString("NewAccount_lblConfirmPassword_Text");
			// 
			// NewAccount_lblAchtung
			// 
			NewAccount_lblAchtung.Location = new Point(11, 145);
			NewAccount_lblAchtung.Name = "NewAccount_lblAchtung";
			NewAccount_lblAchtung.Size = new Size(281, 41);
			NewAccount_lblAchtung.TabIndex = 20;
			NewAccount_lblAchtung.Text = _localizationManager.GetString("NewAccount_lblAchtung_Text");
			// 
			// NewAccount_lblPassword
			// 
			NewAccount_lblPassword.Location = new Point(308, 108);
			NewAccount_lblPassword.Name = "NewAccount_lblPassword";
			NewAccount_lblPassword.Size = new Size(120, 20);
			NewAccount_lblPassword.TabIndex = 19;
			NewAccount_lblPassword.Text = _localizationManager.GetString("NewAccount_lblPassword_Text");
			// 
			// NewAccount_lblUserName
			// 
			NewAccount_lblUserName.Location = new Point(12, 111);
			NewAccount_lblUserName.Name = "NewAccount_lblUserName";
			NewAccount_lblUserName.Size = new Size(120, 20);
			NewAccount_lblUserName.TabIndex = 18;
			NewAccount_lblUserName.Text = _localizationManager.GetString("NewAccount_lblUserName_Text");
			// 
			// NewAccount_rdCompany
			// 
			NewAccount_rdCompany.AutoSize = true;
			NewAccount_rdCompany.Location = new Point(169, 76);
			NewAccount_rdCompany.Name = "NewAccount_rdCompany";
			NewAccount_rdCompany.Size = new Size(63, 17);
			NewAccount_rdCompany.TabIndex = 1;
			NewAccount_rdCompany.TabStop = true;
			NewAccount_rdCompany.Text = _localizationManager.GetString("NewAccount_rdCompany_Text");
			NewAccount_rdCompany.UseVisualStyleBackColor = true;
			NewAccount_rdCompany.Click += new EventHandler(NewAccount_rdCompany_Click);
			// 
			// NewAccount_rdPrivate
			// 
			NewAccount_rdPrivate.AutoSize = true;
			NewAccount_rdPrivate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			NewAccount_rdPrivate.Location = new Point(255, 76);
			NewAccount_rdPrivate.Name = "NewAccount_rdPrivate";
			NewAccount_rdPrivate.Size = new Size(58, 17);
			NewAccount_rdPrivate.TabIndex = 0;
			NewAccount_rdPrivate.TabStop = true;
			NewAccount_rdPrivate.Text = _localizationManager.GetString("NewAccount_rdPrivate_Text");
			NewAccount_rdPrivate.UseVisualStyleBackColor = true;
			NewAccount_rdPrivate.Click += new EventHandler(NewAccount_rdPrivate_Click);
			// 
			// linkLabel1
			// 
			linkLabel1.AutoSize = true;
			linkLabel1.Location = new Point(37, 389);
			linkLabel1.Name = "linkLabel1";
			linkLabel1.Size = new Size(449, 13);
			linkLabel1.TabIndex = 16;
			linkLabel1.TabStop = true;
			linkLabel1.Text = _localizationManager.GetString("linkLabel1_Text");
			linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
			// 
			// NewAccount_cbxIagree
			// 
			NewAccount_cbxIagree.AutoSize = true;
			NewAccount_cbxIagree.Location = new Point(16, 389);
			NewAccount_cbxIagree.Name = "NewAccount_cbxIagree";
			NewAccount_cbxIagree.Size = new Size(15, 14);
			NewAccount_cbxIagree.TabIndex = 16;
			NewAccount_cbxIagree.UseVisualStyleBackColor = true;
			// 
			// NewAccount_tbxCity
			// 
			NewAccount_tbxCity.Location = new Point(434, 290);
			NewAccount_tbxCity.MaxLength = 50;
			NewAccount_tbxCity.Name = "NewAccount_tbxCity";
			NewAccount_tbxCity.Size = new Size(155, 20);
			NewAccount_tbxCity.TabIndex = 12;
			// 
			// NewAccount_tbxAddress
			// 
			NewAccount_tbxAddress.Location = new Point(138, 263);
			NewAccount_tbxAddress.MaxLength = 50;
			NewAccount_tbxAddress.Name = "NewAccount_tbxAddress";
			NewAccount_tbxAddress.Size = new Size(155, 20);
			NewAccount_tbxAddress.TabIndex = 9;
			// 
			// NewAccount_tbxCfOrCompany
			// 
			NewAccount_tbxCfOrCompany.Location = new Point(138, 232);
			NewAccount_tbxCfOrCompany.MaxLength = 50;
			NewAccount_tbxCfOrCompany.Name = "NewAccount_tbxCfOrCompany";
			NewAccount_tbxCfOrCompany.Size = new Size(155, 20);
			NewAccount_tbxCfOrCompany.TabIndex = 7;
			// 
			// NewAccount_tbxPIva
			// 
			NewAccount_tbxPIva.Location = new Point(434, 228);
			NewAccount_tbxPIva.MaxLength = 50;
			NewAccount_tbxPIva.Name = "NewAccount_tbxPIva";
			NewAccount_tbxPIva.Size = new Size(155, 20);
			NewAccount_tbxPIva.TabIndex = 8;
			// 
			// NewAccount_tbxFirstName
			// 
			NewAccount_tbxFirstName.Location = new Point(137, 202);
			NewAccount_tbxFirstName.MaxLength = 50;
			NewAccount_tbxFirstName.Name = "NewAccount_tbxFirstName";
			NewAccount_tbxFirstName.Size = new Size(155, 20);
			NewAccount_tbxFirstName.TabIndex = 5;
			// 
			// NewAccount_tbxLastName
			// 
			NewAccount_tbxLastName.Location = new Point(434, 197);
			NewAccount_tbxLastName.MaxLength = 50;
			NewAccount_tbxLastName.Name = "NewAccount_tbxLastName";
			NewAccount_tbxLastName.Size = new Size(155, 20);
			NewAccount_tbxLastName.TabIndex = 6;
			// 
			// NewAccount_tbxConfirmPassword
			// 
			NewAccount_tbxConfirmPassword.Location = new Point(434, 135);
			NewAccount_tbxConfirmPassword.MaxLength = 30;
			NewAccount_tbxConfirmPassword.Name = "NewAccount_tbxConfirmPassword";
			NewAccount_tbxConfirmPassword.Size = new Size(155, 20);
			NewAccount_tbxConfirmPassword.TabIndex = 4;
			NewAccount_tbxConfirmPassword.UseSystemPasswordChar = true;
			// 
			// NewAccount_tbxPassword
			// 
			NewAccount_tbxPassword.Location = new Point(434, 104);
			NewAccount_tbxPassword.MaxLength = 30;
			NewAccount_tbxPassword.Name = "NewAccount_tbxPassword";
			NewAccount_tbxPassword.Size = new Size(155, 20);
			NewAccount_tbxPassword.TabIndex = 3;
			NewAccount_tbxPassword.UseSystemPasswordChar = true;
			// 
			// NewAccount_tbxUsername
			// 
			NewAccount_tbxUsername.Location = new Point(138, 108);
			NewAccount_tbxUsername.MaxLength = 100;
			NewAccount_tbxUsername.Name = "NewAccount_tbxUsername";
			NewAccount_tbxUsername.Size = new Size(155, 20);
			NewAccount_tbxUsername.TabIndex = 2;
			// 
			// CheckAccount_Page
			// 
			CheckAccount_Page.Controls.Add(IsRegistered_lblInfo);
			CheckAccount_Page.Controls.Add(CheckAccount_tbxPassword);
			CheckAccount_Page.Controls.Add(CheckAccount_tbxUsername);
			CheckAccount_Page.Controls.Add(CheckAccount_lblPassword);
			CheckAccount_Page.Controls.Add(CheckAccount_lblUsername);
			CheckAccount_Page.Description = _localizationManager.GetString("CheckAccount_Page_Description");
			CheckAccount_Page.Location = new Point(0, 0);
			CheckAccount_Page.Name = "CheckAccount_Page";
			CheckAccount_Page.Size = new Size(604, 416);
			CheckAccount_Page.TabIndex = 12;
			CheckAccount_Page.Title = "[ a Code ]";
			// 
			// IsRegistered_lblInfo
			// 
			IsRegistered_lblInfo.AutoSize = true;
			IsRegistered_lblInfo.Location = new Point(12, 84);
			IsRegistered_lblInfo.Name = "IsRegistered_lblInfo";
			IsRegistered_lblInfo.Size = new Size(372, 13);
			IsRegistered_lblInfo.TabIndex = 6;
			IsRegistered_lblInfo.Text = _localizationManager.GetString("IsRegistered_lblInfo_Text");
			// 
			// CheckAccount_tbxPassword
			// 
			CheckAccount_tbxPassword.Location = new Point(112, 151);
			CheckAccount_tbxPassword.Name = "CheckAccount_tbxPassword";
			CheckAccount_tbxPassword.Size = new Size(183, 20);
			CheckAccount_tbxPassword.TabIndex = 5;
			CheckAccount_tbxPassword.UseSystemPasswordChar = true;
			// 
			// CheckAccount_tbxUsername
			// 
			CheckAccount_tbxUsername.Location = new Point(112, 120);
			CheckAccount_tbxUsername.Name = "CheckAccount_tbxUsername";
			CheckAccount_tbxUsername.Size = new Size(183, 20);
			CheckAccount_tbxUsername.TabIndex = 4;
			// 
			// CheckAccount_lblPassword
			// 
			CheckAccount_lblPassword.AutoSize = true;
			CheckAccount_lblPassword.Location = new Point(12, 154);
			CheckAccount_lblPassword.Name = "CheckAccount_lblPassword";
			CheckAccount_lblPassword.Size = new Size(53, 13);
			CheckAccount_lblPassword.TabIndex = 3;
			CheckAccount_lblPassword.Text = _localizationManager.GetString("CheckAccount_lblPassword_Text");
			// 
			// CheckAccount_lblUsername
			// 
			CheckAccount_lblUsername.AutoSize = true;
			CheckAccount_lblUsername.Location = new Point(12, 123);
			CheckAccount_lblUsername.Name = "CheckAccount_lblUsername";
			CheckAccount_lblUsername.Size = new Size(77, 13);
			CheckAccount_lblUsername.TabIndex = 2;
			CheckAccount_lblUsername.Text = _localizationManager.GetString("CheckAccount_lblUsername_Text");
			// 
			// IsRegistered_Page
			// 
			IsRegistered_Page.Controls.Add(label3);
			IsRegistered_Page.Controls.Add(RadioRegistered);
			IsRegistered_Page.Controls.Add(RadioNotRegistered);
			IsRegistered_Page.Description = _localizationManager.GetString("IsRegistered_Page_Description");
			IsRegistered_Page.Location = new Point(0, 0);
			IsRegistered_Page.Name = "IsRegistered_Page";
			IsRegistered_Page.Size = new Size(604, 416);
			IsRegistered_Page.TabIndex = 11;
			IsRegistered_Page.Title = "[a code]";
			// 
			// label3
			// 
			label3.Location = new Point(12, 84);
			label3.Name = "label3";
			label3.Size = new Size(564, 53);
			label3.TabIndex = 2;
			label3.Text = resources.GetString("label3.Text");
			// 
			// RadioRegistered
			// 
			RadioRegistered.AutoSize = true;
			RadioRegistered.Location = new Point(15, 163);
			RadioRegistered.Name = "RadioRegistered";
			RadioRegistered.Size = new Size(209, 17);
			RadioRegistered.TabIndex = 1;
			RadioRegistered.TabStop = true;
			RadioRegistered.Text = _localizationManager.GetString("RadioRegistered_Text");
			RadioRegistered.UseVisualStyleBackColor = true;
			// 
			// RadioNotRegistered
			// 
			RadioNotRegistered.AutoSize = true;
			RadioNotRegistered.Location = new Point(15, 140);
			RadioNotRegistered.Name = "RadioNotRegistered";
			RadioNotRegistered.Size = new Size(207, 17);
			RadioNotRegistered.TabIndex = 0;
			RadioNotRegistered.TabStop = true;
			RadioNotRegistered.Text = _localizationManager.GetString("RadioNotRegistered_Text");
			RadioNotRegistered.UseVisualStyleBackColor = true;
			// 
			// Welcome_Page
			// 
			Welcome_Page.Description = "[Description in code]";
			Welcome_Page.Location = new Point(0, 0);
			Welcome_Page.Name = "Welcome_Page";
			Welcome_Page.Size = new Size(604, 416);
			Welcome_Page.Style = CristiPotlog.Controls.WizardPageStyle.Welcome;
			Welcome_Page.TabIndex = 10;
			Welcome_Page.Title = "[in Code]";
			// 
			// Finish_Page
			// 
			Finish_Page.Description = "[Description in code]";
			Finish_Page.Location = new Point(0, 0);
			Finish_Page.Name = "Finish_Page";
			Finish_Page.Size = new Size(604, 416);
			Finish_Page.Style = CristiPotlog.Controls.WizardPageStyle.Finish;
			Finish_Page.TabIndex = 15;
			Finish_Page.Title = "[a code]";
			// 
			// ActivationCode_Page
			// 
			ActivationCode_Page.Controls.Add(ActivationCode_lblInfo);
			ActivationCode_Page.Controls.Add(ActivationCode_CodePartTwo);
			ActivationCode_Page.Controls.Add(ActivationCode_CodePartFour);
			ActivationCode_Page.Controls.Add(ActivationCode_CodePartThree);
			ActivationCode_Page.Controls.Add(ActivationCode_CodePartOne);
			ActivationCode_Page.Description = _localizationManager.GetString("ActivationCode_Page_Description");
			ActivationCode_Page.Location = new Point(0, 0);
			ActivationCode_Page.Name = "ActivationCode_Page";
			ActivationCode_Page.Size = new Size(428, 208);
			ActivationCode_Page.TabIndex = 14;
			ActivationCode_Page.Title = "[a code]";
			// 
			// ActivationCode_lblInfo
			// 
			ActivationCode_lblInfo.Location = new Point(12, 84);
			ActivationCode_lblInfo.Name = "ActivationCode_lblInfo";
			ActivationCode_lblInfo.Size = new Size(564, 53);
			ActivationCode_lblInfo.TabIndex = 4;
			ActivationCode_lblInfo.Text = resources.GetString("ActivationCode_lblInfo.Text");
			// 
			// ActivationCode_CodePartTwo
			// 
			ActivationCode_CodePartTwo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			ActivationCode_CodePartTwo.Location = new Point(166, 160);
			ActivationCode_CodePartTwo.MaxLength = 5;
			ActivationCode_CodePartTwo.Name = "ActivationCode_CodePartTwo";
			ActivationCode_CodePartTwo.Size = new Size(110, 20);
			ActivationCode_CodePartTwo.TabIndex = 1;
			ActivationCode_CodePartTwo.TextChanged += new EventHandler(ActivationCode_CodePartTwo_TextChanged);
			// 
			// ActivationCode_CodePartFour
			// 
			ActivationCode_CodePartFour.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			ActivationCode_CodePartFour.Location = new Point(466, 160);
			ActivationCode_CodePartFour.MaxLength = 5;
			ActivationCode_CodePartFour.Name = "ActivationCode_CodePartFour";
			ActivationCode_CodePartFour.Size = new Size(110, 20);
			ActivationCode_CodePartFour.TabIndex = 3;
			// 
			// ActivationCode_CodePartThree
			// 
			ActivationCode_CodePartThree.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			ActivationCode_CodePartThree.Location = new Point(317, 160);
			ActivationCode_CodePartThree.MaxLength = 5;
			ActivationCode_CodePartThree.Name = "ActivationCode_CodePartThree";
			ActivationCode_CodePartThree.Size = new Size(110, 20);
			ActivationCode_CodePartThree.TabIndex = 2;
			ActivationCode_CodePartThree.TextChanged += new EventHandler(ActivationCode_CodePartThree_TextChanged);
			// 
			// ActivationCode_CodePartOne
			// 
			ActivationCode_CodePartOne.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			ActivationCode_CodePartOne.Location = new Point(15, 160);
			ActivationCode_CodePartOne.MaxLength = 5;
			ActivationCode_CodePartOne.Name = "ActivationCode_CodePartOne";
			ActivationCode_CodePartOne.Size = new Size(110, 20);
			ActivationCode_CodePartOne.TabIndex = 0;
			ActivationCode_CodePartOne.TextChanged += new EventHandler(ActivationCode_CodePartOne_TextChanged);
			// 
			// RegistrationForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(604, 464);
			Controls.Add(RegistrationWizard);
			Name = "RegistrationForm";
			Text = _localizationManager.GetString("RegistrationForm_Title");
			Load += new EventHandler(RegistrationForm_Load);
			RegistrationWizard.ResumeLayout(false);
			NewAccount_Page.ResumeLayout(false);
			NewAccount_Page.PerformLayout();
			((ISupportInitialize)pictureBox1).EndInit();
			CheckAccount_Page.ResumeLayout(false);
			CheckAccount_Page.PerformLayout();
			IsRegistered_Page.ResumeLayout(false);
			IsRegistered_Page.PerformLayout();
			ActivationCode_Page.ResumeLayout(false);
			ActivationCode_Page.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
