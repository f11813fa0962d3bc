using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CristiPotlog.Controls;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Clients.CommonForms.Utility;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Configuration;


namespace SytaNor.Clients.CommonForms
{
	///<summary>
	///Modulo per l'importazione di una rubrica da file excel e inserimento all'interno
	///della rubrica selezionata
	///</summary>
	public partial class ImportContacts : Form
	{
		#region Dichiarazioni a livello di istanza
		private enum CurrentWizardPages
		{
			Welcome,
			SelectFile,
			AssignFileds,
			Finish,
		}
		#endregion
		#region Variabili di classe 
		private string _appTitle = SettingsManager.GetString("App_Title");
		private string LogPath = string.Empty;

		TreeNodesCollection _contactsNodes = new TreeNodesCollection();
		private DataTable _contactsDataTable;
		#endregion
		#region Variabili a livello di modulo
		private bool _imported;
		private LocalizationManager _localizationManager;
		#endregion
		#region Dichiarazioni a livello di modulo 
		/// <summary>
		/// struttura dati associate ai contatti importati da file
		/// </summary>
		private struct ContactComboItem
		{
			/// <summary>
			/// stringa di visualizzazione del dato
			/// </summary>
			public string DisplayItem;
			/// <summary>
			/// valore associato al displayItem
			/// </summary>
			public string ValueItem;
			/// <summary>
			/// indice di posizione
			/// </summary>
			public int Index;
			/// <summary>
			/// true se l'elemento è visibile
			/// </summary>
			public bool Visible;

			public ContactComboItem(string DisplayName, string ValueName, int IndexValue, bool IsVisible)
			{
				DisplayItem = DisplayName;
				ValueItem = ValueName;
				Index = IndexValue;
				Visible = IsVisible;
			}
		}

		//lista dei contatti interessanti
		private List<ContactComboItem> _contactsSelectItems;
		private List<ContactComboItem> _usedItems = new List<ContactComboItem>();
		//prefisso standard
		private string _stdDefaultPhonePrefix = string.Empty;
		//prefisso alternativo
		private string _altDefaultPhonePrefix = string.Empty;
		#endregion
		#region Costruttore - Distruttore
		///<summary>
		///costruttore di default
		///<param name="Contacts">rubriche associate all'account di posta elettronica dell'utente loggato</param>
		///<param name="CurrentFolder">rubrica selezionata</param>
		///<param name="Manager">gestore delle traduzioni a runtime di controlli presenti nella form</param>
		///</summary>
		public ImportContacts(TreeNodesCollection Contacts, string CurrentFolder,LocalizationManager Manager)
		{
			//inizializza parametri di classe
			_localizationManager = Manager;
			_stdDefaultPhonePrefix = ConfigurationManager.AppSettings["DefaultPhonePrefix"];
			_altDefaultPhonePrefix = "00" + _stdDefaultPhonePrefix.TrimStart('+');


			//Costruisce la lista delle rubriche contatti disponibili
			_contactsNodes.AddRange(Contacts);

			//inizializzaizone componenti 
			InitializeComponent();

			//inizializzazione strutture 
			ckbSkipHeaders.Text = _localizationManager.GetString("ImportContacts_ckbSkipHeaders");
			lblSelectContacts.Text = _localizationManager.GetString("ckbSkipHeaders_Text");
			Text = _localizationManager.GetString("ImportContacts_FormTitle");
			btnImport.Text = _localizationManager.GetString("Apri_Message");
			//imposta la lista delle rubriche secondo la cartella corrente 
			SetContactsFolderList(CurrentFolder);
		}
		#endregion
		#region Metodi di classe
		/// <summary>
		/// imposta la lista delle rubriche a seconda della cartella corrente 
		/// </summary>
		/// <param name="CurrentFolder">cartella corrente </param>
		private void SetContactsFolderList(string CurrentFolder)
		{
			//compila la lista delle rubriche disponibili
			foreach (TreeNodeItem node in _contactsNodes)
			{
				cmbContactsFolder.Items.Add(new ComboBoxItem(node.DisplayName, node.Name));
			}

			// Selecting by display text only works when CurrentFolder matches an item's display
			// name; otherwise the text stays empty.
			cmbContactsFolder.Text = CurrentFolder;
			if (string.IsNullOrEmpty(cmbContactsFolder.Text))
			{
				//se nessun elemento corrisponde, seleziona la prima rubrica
				cmbContactsFolder.Text = _contactsNodes[0].DisplayName;
			}
		}
		#endregion
		#region Gestione Eventi
		/// <summary>
		/// Gestisce l'evento load della form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImportContacts_Load(object sender, EventArgs e)
		{
			ckbSkipHeaders.Checked = true;

			//inizializza le immagini del titolo 
			Icon = SettingsManager.GetIcon(SettingsManager.GetConfiguration("Icon"));
			ImportContactsWizard.WelcomeImage = SettingsManager.GetImage(SettingsManager.GetConfiguration("Wizard-left-bar"));
			ImportContactsWizard.HeaderImage = SettingsManager.GetImage(SettingsManager.GetConfiguration("Wizard-logo"));
			btnImport.Image = SettingsManager.GetImage("folder.png");

			//imposta i titoli per le pagine del wizard 
			WelcomePage.Title = _appTitle;
			SelectFilePage.Title = _appTitle;
			SelectFilePage.Description = _localizationManager.GetString("ImportContacts_SelectFilePage_Description");
			SelectFieldsPage.Title = _appTitle;
			SelectFieldsPage.Description = _localizationManager.GetString("ImportContacts_SelectFieldsPage_Description");
			FinishPage.Title = _appTitle;

			//imposta le traduzioni per i controlli selezionati
			groupBox1.Text = _localizationManager.GetString("ExportToExcel_groupBox1");
			lblSelectFileToimport.Text = _localizationManager.GetString("ImportContacts_lblSelectFileToimport_Text");
			lblUnionField.Text = _localizationManager.GetString("ImportContacts_lblUnionField_Text");

			prgBarImport.Visible = false;
			ImportContactsWizard.Pages[(int)CurrentWizardPages.Welcome].Description = _localizationManager.GetString("ImportContacts_WelcomePage_Description");
		}

		private void ImportContactsWizard_BeforeSwitchPages(object sender, Wizard.BeforeSwitchPagesEventArgs e)
		{
			// Only forward moves are validated; going back never reloads the file or starts an
			// import.
			if (e.NewIndex > e.OldIndex)
			{
				ContactsHelper helper;

				switch (e.OldIndex)
				{
					case (int)CurrentWizardPages.SelectFile:
						//seleziona il file da importare
						if (!string.IsNullOrEmpty(tbxContactsFileName.Text) &&
							File.Exists(tbxContactsFileName.Text))
						{
							ContactsGridView.Columns.Clear();
							helper = new ContactsHelper();
							helper.SkipHeaders = ckbSkipHeaders.Checked;
							_contactsDataTable = helper.GetContactsDataTable(tbxContactsFileName.Text);
							// With SkipHeaders the first sheet row is not counted, so a sheet with
							// only a header row stops here.
							if (_contactsDataTable.Rows.Count > 0)
							{//se ci sono dati effettivi allora passa alla pagina per la definizione delle colonne 
								LoadContactsTableIntoGrid();
								// NewIndex is forced so the wizard always lands on the mapping
								// page after a successful load.
								e.NewIndex = (int)CurrentWizardPages.AssignFileds;

							}
							else
							{
								MessageBox.Show(_localizationManager.GetString("ImportContactsWizard_Message1"),_localizationManager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
									MessageBoxButtons.OK, MessageBoxIcon.Error);
								e.Cancel = true;
							}

						}
						else
						{
							MessageBox.Show(_localizationManager.GetString("ImportContactsWizard_Message2"), _localizationManager.GetString("label1_Text"),
								MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							e.Cancel = true;
						}
						break;
					case (int)CurrentWizardPages.AssignFileds:
						if (IsEmptyGrid())
						{
							MessageBox.Show(_localizationManager.GetString("ImportContactsWizard_Message3")
								, _localizationManager.GetString("label1_Text"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							e.Cancel = true;
						}
						else
						{
							// The row count shown is the number of data rows that will each
							// produce one insert.
							if (MessageBox.Show(_localizationManager.GetString("ImportContactsWizard_Message_ReadyToImport_Part1")+ _contactsDataTable.Rows.Count.ToString()+
								_localizationManager.GetString("ImportContactsWizard_Message_ReadyToImport_Part2"), 
								_localizationManager.GetString("label1_Text"),MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
								== DialogResult.Yes)
							{
								// Refresh and the pause let the form repaint before the import
								// runs on the UI thread and blocks it.
								Refresh();
								Thread.Sleep(500);
								ImportRecipients();
								prgBarImport.Visible = false;
							}
							else
							{
								e.Cancel = true;
							}
						}
						break;
				}

			}
		}
		/// <summary>
		/// Gesticse il nuovo stato del wizard
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImportContactsWizard_AfterSwitchPages(object sender, Wizard.AfterSwitchPagesEventArgs e)
		{
			// Back is allowed only from the file and mapping pages; Welcome and Finish, which
			// follows the import, cannot go back.
			if (e.NewIndex == (int)CurrentWizardPages.AssignFileds || e.NewIndex == (int)CurrentWizardPages.SelectFile)
			{
				ImportContactsWizard.BackEnabled = true;
			}
			else
			{
				ImportContactsWizard.BackEnabled = false;
			}

			if (e.NewIndex == (int)CurrentWizardPages.Finish)
			{
				ImportContactsWizard.Pages[e.NewIndex].Description = _localizationManager.GetString("ImportContacts_OperationFinished");
				// Reaching Finish sets the dialog result, which also closes a modally shown form.
				DialogResult = DialogResult.OK;
			}
			// Clearing the file name forces a new choice, so returning here and moving forward
			// reloads the sheet instead of reusing the old table.
			if (e.NewIndex == (int)CurrentWizardPages.SelectFile)
			{
				//rimuove il testo dall'oggetto textbox ogni volta che si torna alla pagina di selezione della fonte dati
				tbxContactsFileName.Text = string.Empty;

			}

		}
		/// <summary>
		/// avvio dell'procedura di importazione contatti sul database
		/// </summary>
		private void ImportRecipients()
		{
			string folderName = string.Empty;
			bool somethingWrong = false;
			bool dbSuccess = true;
			//oggetto contenente le info riguardanti il contatto corrente
			Recipient rec = null;
			//gestore delle operazioni per EM
			SytaNorManager emManager = new SytaNorManager();

			//nome mappato del campo presente sulla riga i-esima
			string assignedField = string.Empty;

			//valore presente sulla riga i-esima
			object gridValue = null;
			//valore della cella da importare
			string datatableValue = string.Empty;

			//contatore delle righe da importare
			int rowCount = 1;

			string contactsImportLog = "Importazione.txt";

			prgBarImport.Visible = true;
			ContactsGridView.Visible = false;
			prgBarImport.Minimum = 0;
			prgBarImport.Maximum = _contactsDataTable.Rows.Count;
			prgBarImport.Value = 0;

			WriteContactsLog(contactsImportLog, "****************************************************************************");
			WriteContactsLog(contactsImportLog, "Inizio procedura di importazione per il file\n" + tbxContactsFileName.Text);

			//determina il nome della rubrica selezionata
			foreach (TreeNodeItem item in _contactsNodes)
			{
				// The target book is found by display name, so two books with the same display
				// name resolve to the first.
				if (item.DisplayName == cmbContactsFolder.Text)
				{
					folderName = item.Name;
					break;
				}
			}


			DynamicItemCollection dynamicContacts = SettingsManager.GetFromDynamicContacts();

			//itera i dati importati
			foreach (DataRow nextRow in _contactsDataTable.Rows)
			{
				prgBarImport.Value++;
				//creazione di un nuovo contatto da importare
				rec = new Recipient();


				//prende la mappatura dei campi da importare
				foreach (DataGridViewRow nextContactRow in ContactsGridView.Rows)
				{
					// Column 0 is the combo of target fields, column 1 the sheet column name bound
					// from LoadContactsTableIntoGrid.
					gridValue = ((DataGridViewComboBoxCell)nextContactRow.Cells[0]).Value;
					if (gridValue != null)
					{
						assignedField = gridValue.ToString();
						// The sheet column name indexes the DataRow, so mapping relies on grid
						// rows matching _contactsDataTable columns by name.
						datatableValue = ((DataGridViewTextBoxCell)nextContactRow.Cells[1]).Value.ToString();

						switch (assignedField)
						{
							case "FirstName":
								rec.FirstName = nextRow[datatableValue].ToString();
								break;
							case "LastName":
								rec.LastName = nextRow[datatableValue].ToString();
								break;
							case "Company":
								rec.CompanyName = nextRow[datatableValue].ToString();
								break;
							case "PhoneHome":
								//applica regole per il corretto formato telefonico
								string phoneNumber = nextRow[datatableValue].ToString();
								if (!string.IsNullOrEmpty(phoneNumber))
								{
									//verifica che non siano stati inseriti 4 zeri, in questo caso eliminali
									if (phoneNumber.StartsWith(_altDefaultPhonePrefix))
									{
										// The alternate prefix is "00" plus the standard one without
										// its "+", and it is replaced whole by the standard prefix.
										phoneNumber = _stdDefaultPhonePrefix + phoneNumber.Substring(_altDefaultPhonePrefix.Length);
									}
									//aggiunge il prefisso standard se non è presente nessun prefisso 
									else if (!phoneNumber.StartsWith("+"))
									{
										phoneNumber = _stdDefaultPhonePrefix + phoneNumber;
									}
								}

								//se il numero è valido allora importalo
								if (IsValidPhone(phoneNumber))
								{
									rec.PhoneHome = phoneNumber;

								}
								else
								{
									//avverti che si è verificato un errore in fase d importazione
									somethingWrong = true;
									WriteContactsLog(contactsImportLog, "Riga : " + rowCount +
									"\nil valore " + phoneNumber + " non rappresenta un numero di telefono valido, il campo verrà lasciato vuoto");
								}
								break;
							case "MobilePhone":
								string mobileNumber = nextRow[datatableValue].ToString();
								//applica regole per il corretto formato telefonico
								if (!string.IsNullOrEmpty(mobileNumber))
								{
									//verifica che non siano stati inseriti 4 zeri, in questo caso eliminali
									if (mobileNumber.StartsWith(_altDefaultPhonePrefix))
									{
										mobileNumber = _stdDefaultPhonePrefix + mobileNumber.Substring(_altDefaultPhonePrefix.Length);
									}
									//aggiunge il prefisso standard se non è presente nessun prefisso 
									else if (!mobileNumber.StartsWith("+"))
									{
										mobileNumber = _stdDefaultPhonePrefix + mobileNumber;
									}
								}
								//se il numero è valido allora importalo
								if (IsValidPhone(mobileNumber))
								{
									rec.PhoneMobile = mobileNumber;
								}
								else
								{
									somethingWrong = true;
									WriteContactsLog(contactsImportLog, "Riga : " + rowCount +
									"\nil valore " + mobileNumber + " non rappresenta un numero di cellulare valido, il campo verrà lasciato vuoto");
								}
								break;
							case "FaxNumber":
								string faxNumber = nextRow[datatableValue].ToString();
								//applica regole per il corretto formato telefonico
								if (!string.IsNullOrEmpty(faxNumber))
								{
									//verifica che non siano stati inseriti 4 zeri, in questo caso eliminali
									if (faxNumber.StartsWith(_altDefaultPhonePrefix))
									{
										faxNumber = _stdDefaultPhonePrefix + faxNumber.Substring(_altDefaultPhonePrefix.Length);
									}
									//aggiunge il prefisso standard se non è presente nessun prefisso 
									else if (!faxNumber.StartsWith("+"))
									{
										faxNumber = _stdDefaultPhonePrefix + faxNumber;
									}
								}
								//se il numero è valido allora importalo, altrimenti il campo resta vuoto
								if (IsValidPhone(faxNumber))
								{
									rec.Fax = faxNumber;
								}
								else
								{
									somethingWrong = true;
									WriteContactsLog(contactsImportLog, "Riga : " + rowCount +
									"\nil valore " + faxNumber + " non rappresenta un numero fax valido, il campo verrà lasciato vuoto");
								}
								break;
							case "Address":
								rec.Address = nextRow[datatableValue].ToString();
								break;
							case "Zip":
								rec.Zip = nextRow[datatableValue].ToString();
								break;
							case "City":
								rec.City = nextRow[datatableValue].ToString();
								break;
							case "State":
								rec.State = nextRow[datatableValue].ToString();
								break;
							case "Country":
								rec.Country = nextRow[datatableValue].ToString();
								break;
							case "EmailAddress":
								string eMailaddress = nextRow[datatableValue].ToString();
								if (IsValidEMail(eMailaddress))
								{
									rec.EmailHome = eMailaddress;
								}
								else
								{
									somethingWrong = true;
									WriteContactsLog(contactsImportLog, "Riga : " + rowCount +
									"\nil valore " + eMailaddress + " non rappresenta un indirizzo email valido il campo verrà lasciato vuoto");
								}
								break;
							case "VatNumber":
								rec.VatIdentificationNumber = nextRow[datatableValue].ToString();
								break;
							case "Taxnumber":
								rec.TaxIdentificationNumber = nextRow[datatableValue].ToString();
								break;
							case "Voipnumber":
								rec.VoipNumber = nextRow[datatableValue].ToString();
								break;
							case "Notes":
								rec.Notes = nextRow[datatableValue].ToString();
								break;
							default:
								break;
						}
						// Set inside the mapping loop, so a row whose grid has no mapped field is
						// inserted without a folder code.
						rec.ContactsCode = folderName;
					}
				}

				// A failed insert is logged but the loop continues, so one bad row does not stop
				// the rest; dbSuccess only decides the final message and whether _imported is set.
				if (!emManager.InsertRecipient(rec))
				{
					dbSuccess = false;
					WriteContactsLog(contactsImportLog, "Impossibile inserire il contatto alla riga " + rowCount.ToString());
				}

				// The dynamic items are inserted even when InsertRecipient failed, using whatever
				// UserCode rec carries.
				foreach (DynamicItem di in dynamicContacts)
				{
					// The same DynamicItem objects are reused for every row, so UserCode and Value
					// are overwritten before each insert.
					di.UserCode = rec.UserCode;
					if (di.UItype == DynamicItem_UI_Type.Combobox)
						di.Value = di.Default.Split(',')[0];
					else
						di.Value = di.Default;

					emManager.InserDynamicItem(di);
				}

				rowCount++;
			}
			if (dbSuccess)
			{
				if (somethingWrong)
				{
					if (MessageBox.Show(_localizationManager.GetString("ImportContacts_InsertMessage1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// LogPath is set by WriteContactsLog, so it points to the file written
						// during this import.
						Process.Start(LogPath);
					}
				}
				else
				{
					MessageBox.Show(_localizationManager.GetString("ImportContacts_InsertMessage2"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				_imported = true;
			}
			else
			{
				MessageBox.Show(_localizationManager.GetString("ImportContacts_InsertMessage3"), "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			WriteContactsLog(contactsImportLog, "****************************************************************************");
		}
		/// <summary>
		/// metodo che costruisce la lista dei tag utilizzabili per la mappatura dei campi
		/// presenti sul database per l'importazione
		/// </summary>
		private void BuildContactComboItemList(ref DataTable Table)
		{
			//crea l'oggetto relativo ad elementi inseribili all'interno dell'oggetto DataGridView
			_contactsSelectItems = new List<ContactComboItem>();
			// Index must equal the position in _contactsSelectItems and in the table, because
			// CellValueChanged reinserts freed items at that index.
			ContactComboItem comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_Nothing"), "Nothing", 0, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_FirstName"), "FirstName", 1, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_LastName"), "LastName", 2, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_Company"), "Company", 3, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_PhoneHome"), "PhoneHome", 4, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_MobilePhone"), "MobilePhone", 5, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_FaxNumber"), "FaxNumber", 6, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_Address"), "Address", 7, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_Zip"), "Zip", 8, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_City"), "City", 9, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_State"), "State", 10, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_Country"), "Country", 11, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_EmailAddress"), "EmailAddress", 12, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_VatNumber"), "VatNumber", 13, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_Taxnumber"), "Taxnumber", 14, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_Voipnumber"), "Voipnumber", 15, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });

			comboItem = new ContactComboItem(_localizationManager.GetString("ImportContacts_Notes"), "Notes", 16, true);
			_contactsSelectItems.Add(comboItem);
			Table.Rows.Add(new object[] { comboItem.DisplayItem, comboItem.ValueItem });
		}

		/// <summary>
		/// imposta la spropietà utilizzabili nella griglia degli elementi esportabili da file
		/// </summary>
		private void SetUpGridView()
		{
			DataTable contactsTable = new DataTable();
			contactsTable.Columns.Add("Item", typeof(string));
			contactsTable.Columns.Add("Values", typeof(string));
			BuildContactComboItemList(ref contactsTable);

			DataGridViewComboBoxColumn unionFieldCombo = new DataGridViewComboBoxColumn();
			unionFieldCombo.Name = "SytaNorFields";
			unionFieldCombo.HeaderText = _localizationManager.GetString("ImportContacts_ContactsName") + SettingsManager.GetString("AppService_Title");
			unionFieldCombo.DataSource = contactsTable;
			unionFieldCombo.DisplayMember = "Item";
			unionFieldCombo.ValueMember = "Values";
			unionFieldCombo.DataPropertyName = "SytaNorFields";
			// Unselected cells are null but display the "Nothing" text; IsEmptyGrid and
			// ImportRecipients treat null and "Nothing" alike.
			unionFieldCombo.DefaultCellStyle.NullValue = _localizationManager.GetString("ImportContacts_Nothing");
			ContactsGridView.Columns.Add(unionFieldCombo);
		}

		/// <summary>
		/// Carica le informazioni del datatable per l'importazione all'interno dell'oggetto
		/// DataGridView
		/// </summary>
		private void LoadContactsTableIntoGrid()
		{
			//crea la sorgente dati per la selezione contatti 
			DataTable contacts = new DataTable();
			contacts.Columns.Add("ImportedContacts", typeof(string));
			contacts.Columns[0].Caption = _localizationManager.GetString("LoadContactsTableIntoGrid_Message1");
			contacts.Columns[0].ReadOnly = true;

			DataRow dr = null;
			foreach (DataColumn dc in _contactsDataTable.Columns)
			{
				dr = contacts.NewRow();
				dr["ImportedContacts"] = dc.ColumnName;


				contacts.Rows.Add(dr);
			}

			ContactsGridView.DataSource = contacts;
			ContactsGridView.Columns[0].HeaderText = _localizationManager.GetString("LoadContactsTableIntoGrid_Message2");
			ContactsGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
			SetUpGridView();
		}
		/// <summary>
		/// Gestisce il cambiamento della selezione di un campo all'interno della griglia
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ContactsGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			//se non è stata cambiata la cella dell'oggetto DataGridViewComboBoxCell 
			//non effettua nessuna operazione
			if (e.ColumnIndex != 0 || e.RowIndex == -1)
				return;


			// Choosing an item hides it from the other rows' lists; items no longer chosen by any
			// row are put back at their original position.
			DataGridViewComboBoxCell cell = ((DataGridViewComboBoxCell)ContactsGridView.Rows[e.RowIndex].Cells[0]);
			// Mono's combo cell keeps the chosen item's text: the value member is set in its place,
			// which raises this event again with it.
			foreach (ContactComboItem item in _contactsSelectItems)
			{
				if (item.DisplayItem != item.ValueItem && item.DisplayItem.Equals(cell.Value))
				{
					cell.Value = item.ValueItem;
					return;
				}
			}

			//seleziona il nuovo valore scelto 
			string updatedString = cell.Value.ToString();

			//verifica se è la voce 'Nothing' per effettuare l'aggiornamento dell'elemento
			if (updatedString == "Nothing")
				updatedString = string.Empty;

			//crea la sorgente dati per la selezione contatti 
			DataTable contacts = new DataTable();
			contacts.Columns.Add("Item", typeof(string));
			contacts.Columns.Add("Values", typeof(string));

			//applica le modifiche ala lista dei valori delle combobox 
			DataRow dr = null;
			// The list is a struct list, so each item is copied, changed and written back by
			// index.
			for (int x = 0; x < _contactsSelectItems.Count; x++)
			{
				dr = contacts.NewRow();
				ContactComboItem newItem = _contactsSelectItems[x];

				//verifica l'elemento è stato scelto 
				if (newItem.ValueItem == updatedString)
				{
					newItem.Visible = false;
					_usedItems.Add(newItem);

				}

				if (newItem.Visible)
				{
					dr["Item"] = newItem.DisplayItem;
					dr["Values"] = newItem.ValueItem;
					contacts.Rows.Add(dr);
				}


				_contactsSelectItems[x] = newItem;
			}
			//ciclo che modifica il datasource in quanto i campi utilizzati e diventati visibili devono essere ricostruiti
			for (int i = 0; i < _usedItems.Count; i++)
			{
				bool used = false;
				object currentCell;
				//testo che ricostruisce i campo dei valori usati ho "diventati visibili" 
				foreach (DataGridViewRow contactRow in ContactsGridView.Rows)
				{
					currentCell = ((DataGridViewComboBoxCell)contactRow.Cells[0]).Value;
					if (currentCell != null)
					{
						if (_usedItems[i].ValueItem == currentCell.ToString())
						{
							used = true;
							break;
						}
					}
					else
					{
						// For an empty row, an item already present in the rebuilt table counts as
						// used and is not added a second time.
						if (contacts.Select("Values = '" + _usedItems[i].ValueItem + "'").Length > 0)
						{
							used = true;
							break;
						}
					}
				}
				//se il campo è stato utilizzato lo inserisce nuovamene all'interno della combobox
				if (!used)
				{
					ContactComboItem cci = _usedItems[i];
					// Removing inside the index loop shifts the next element to i, so that element
					// is skipped on this pass.
					_usedItems.RemoveAt(i);
					cci.Visible = true;
					DataRow newRow = contacts.NewRow();
					newRow[0] = cci.DisplayItem;
					newRow[1] = cci.ValueItem;
					_contactsSelectItems[cci.Index] = cci;
					contacts.Rows.InsertAt(newRow, cci.Index);
				}
			}

			DataTable newContactsTable = null;

			//ridefinisce la sorgente dati delle singole combobox
			foreach (DataGridViewRow contactRow in ContactsGridView.Rows)
			{
				newContactsTable = new DataTable();
				newContactsTable = contacts.Copy();

				object currentValue = ((DataGridViewComboBoxCell)contactRow.Cells[0]).Value;
				//verifica se la riga non è quella sulla quale si sta effettuando la modifica 
				if (contactRow.Index != e.RowIndex)
				{
					//se il campo è stato precedentemente compilato e non è presente all'interno 
					//del datasource è necessario ripristinarne il valore iniziale
					if (currentValue != null && contacts.Select("Values = '" + currentValue.ToString() + "'").Length == 0)
					{
						foreach (ContactComboItem item in _contactsSelectItems)
						{
							if (item.ValueItem == currentValue.ToString())
							{
								DataRow newRow = newContactsTable.NewRow();
								newRow[0] = item.DisplayItem;
								newRow[1] = item.ValueItem;
								newContactsTable.Rows.InsertAt(newRow, item.Index);
								break;
							}
						}
					}
					((DataGridViewComboBoxCell)contactRow.Cells[0]).DataSource = newContactsTable;
					((DataGridViewComboBoxCell)contactRow.Cells[0]).DisplayMember = "Item";
					((DataGridViewComboBoxCell)contactRow.Cells[0]).ValueMember = "Values";
				}
			}
		}

		/// <summary>
		/// metodo per verificare se la griglia è stata compilata 
		/// </summary>
		/// <returns>true se la griglia non è stata compilata</returns>
		private bool IsEmptyGrid()
		{
			bool empty = true;
			object gridValue = null;

			foreach (DataGridViewRow contactRow in ContactsGridView.Rows)
			{
				gridValue = ((DataGridViewComboBoxCell)contactRow.Cells[0]).Value;

				// The grid counts as filled when at least one row has a real field; all null or
				// "Nothing" blocks the move to import.
				if (gridValue != null && gridValue.ToString() != "Nothing")
				{
					empty = false;
					break;
				}
			}
			return empty;
		}
		private void btnImport_Click(object sender, EventArgs e)
		{
			//imposta la selezione dei file da selezionare per l'importazione
			openContactsFileDialog.Filter = "Microsoft Excel 97; 2000; XP; 2003|*.xls";
			openContactsFileDialog.FileName = string.Empty;
			openContactsFileDialog.ShowDialog();
		}

		private void openContactsFileDialog_FileOk(object sender, CancelEventArgs e)
		{
			//setta la casella di testo del file selezionato per l'importazione
			tbxContactsFileName.Text = openContactsFileDialog.FileName;
		}

		/// <summary>
		/// metodo per la validazione del numero telefonico inserito
		/// </summary>
		/// <param name="Number">numero da validare</param>
		/// <returns>true se il formato è corretto</returns>
		private bool IsValidPhone(string Number)
		{
			// Requires a leading "+" followed only by digits, at least seven of them (one, then
			// five, then one or more); spaces, dashes or brackets make the number invalid.
			Regex check = new Regex(@"^[+][0-9]\d{5}\d+$");
			return check.IsMatch(Number);
		}

		/// <summary>
		/// metodo per la validazione dell'indirizzo email inserito 
		/// </summary>
		/// <param name="EmailAddress"></param>
		/// <returns>true se il formato è corretto</returns>
		private bool IsValidEMail(string EmailAddress)
		{
			// Accepts word characters, '-' and '.' before '@', one or more dotted labels, and a
			// final label of two to four characters; an empty cell fails and is logged like any
			// other invalid address.
			Regex check = new Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");
			return check.IsMatch(EmailAddress);
		}

		/// <summary>
		/// metodo che scrive il log del modulo
		/// </summary>
		/// <param name="Log"></param>
		/// <param name="Data"></param>
		private void WriteContactsLog(string Log, string Data)
		{
			// Any logging failure is swallowed so that an unwritable log never interrupts the
			// import.
			try
			{
				//costruisce il nome del file di log
				string fileName = Path.GetFileNameWithoutExtension(Log) + DateTime.Now.ToString("yyyyMMdd") + ".txt";
				LogPath = Path.Combine(SettingsManager.GetSettingsDirectory(), fileName);
				// Append mode creates the file when missing; FileShare.ReadWrite lets the log stay
				// open in an editor launched by Process.Start while more lines are written.
				using (var filestream = new FileStream(LogPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
				{
					using (StreamWriter str = new StreamWriter(filestream))
					{
						str.WriteLine(DateTime.Now.ToString() + " - " + Data);
						str.WriteLine("");
						str.Close();
						filestream.Close();
					}
				}
				// A forced collection follows every log line, so logging costs grow with the
				// number of rejected values.
				GC.Collect();
			}
			catch (Exception)
			{
			}
		}

		private void ImportContacts_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The status change is made only after a completed import, so cancelling the wizard
			// leaves it unchanged.
			if (_imported)
				SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.BookOperationCompleted;
		}
		#endregion


	}
}
