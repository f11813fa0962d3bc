/*
 * Reads contact lists from spreadsheet files into a DataTable, and exports either a folder's
 * contacts or the history of sent messages (MMS, SMS, fax, voice, letters) to an Excel file.
 * ExportToExcel is the public entry point for exporting. It stores the target file, folder id and
 * folder name in instance fields, resets the progress bar supplied through ExportBar, and then
 * dispatches on the folder id to one private Export method. Each of those builds a DataTable with
 * localized headers, fills one row per item loaded through a new SytaNorManager, optionally masks
 * phone and fax numbers, and passes the table to ExcelHelper.ExportData. ExportBar has to be set
 * before ExportToExcel runs, and exceptions raised during an export are shown in a message box
 * rather than passed to the caller.
 */
using System;
using System.Data;
using System.Windows.Forms.Design;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace SytaNor.Clients.CommonForms.Utility
{
    /// <summary>
    /// Holds the import option, the progress bar and the export target as instance state, so one
    /// instance should not run two exports at the same time.
    /// </summary>
    public class ContactsHelper
    {
        /// <summary>
        /// Only two kinds are told apart, and GetFileType chooses between them from the file
        /// extension alone.
        /// </summary>
        private enum ContactsFileType
        {
            Csv,
            Excel
        }

        private readonly LocalizationManager _localizationManager;

        /// <summary>
        /// Backs SkipHeaders and is passed unchanged to ExcelHelper.GetDataTable when a spreadsheet
        /// is read.
        /// </summary>
        private bool _skypHeaders = false;

        /// <summary>
        /// Can only be assigned through the write-only ExportBar property. Every export path reads
        /// and changes its Value without checking for null.
        /// </summary>
        private System.Windows.Forms.ProgressBar _bar;

        public bool SkipHeaders
        {
            get { return _skypHeaders; }
            set { _skypHeaders = value; }
        }

        /// <summary>
        /// Must be assigned before ExportToExcel. If it is null, the first access throws inside the
        /// try block and the user sees only the error message box.
        /// </summary>
        public System.Windows.Forms.ProgressBar ExportBar { set { _bar = value; } }

        public ContactsHelper()
        {
            _localizationManager = new LocalizationManager();
        }

        /// <summary>
        /// Produces the contacts table for a file path. For an Excel file the whole sheet is read
        /// through ExcelHelper, and SkipHeaders controls how GetDataTable treats the header row.
        /// </summary>
        public DataTable GetContactsDataTable(string ContactsFile)
        {
            DataTable ContactsTable = new DataTable();

            //Verifica tipo di file
            if (GetFileType(ContactsFile) == ContactsFileType.Excel)
            {
                // The using block disposes the ExcelHelper as soon as the table has been read, so
                // the spreadsheet is released before the method returns.
                using (ExcelHelper Excel = new ExcelHelper(ContactsFile))
                {
                    ContactsTable = Excel.GetDataTable(_skypHeaders);
                }
            }

            return ContactsTable;
        }

        /// <summary>
        /// Decides from the extension only; the file contents are never inspected.
        /// </summary>
        private ContactsFileType GetFileType(string ContactsFile)
        {
            // The comparison ignores case, so "list.CSV" counts as Csv, while "list.xlsx",
            // "list.xls" and a path with no extension all fall through to Excel.
            if (string.Compare(System.IO.Path.GetExtension(ContactsFile), ".csv", true) == 0)
            {
                return ContactsFileType.Csv;
            }
            else
            {
                return ContactsFileType.Excel;
            }
        }

        /// <summary>
        /// These three fields carry the export request from ExportToExcel to the private Export
        /// methods, which take only the masking flag as a parameter. They must therefore be
        /// assigned before the dispatch below.
        /// </summary>
        string _exportFolderId = string.Empty;
        string _exportFolderName = string.Empty;
        string _exportExcelFile = string.Empty;

        /// <summary>
        /// Exports the folder identified by FolderToExportID into ExcelFile. Cripted asks the
        /// export methods to replace the last three characters of phone and fax numbers with "XXX".
        /// </summary>
        public void ExportToExcel(string FolderToExportID, string FolderToExportName, string FolderPath, string ExcelFile, bool Cripted)
        {
            try
            {
                // The bar is shown and reset to zero before any data is loaded. Each export then
                // raises it by one per row, so the bar's Maximum has to cover the row count,
                // because ProgressBar rejects values outside its range.
                _bar.Visible = true;
                _bar.Value = 0;

                _exportExcelFile = ExcelFile;
                _exportFolderId = FolderToExportID;
                _exportFolderName = FolderToExportName;

                // The five sent-message folder ids are matched exactly and case-sensitively. Any
                // other id, including "Contacts", goes to the contacts branch.
                switch (_exportFolderId)
                {
                    case "MessagesSentMms":
                        {
                            ExportMMS(Cripted);
                        }
                        return;
                    case "MessagesSentSms":
                        {
                            ExportSMS(Cripted);
                        }
                        return;
                    case "MessagesSentFax":
                        {
                            ExportFax(Cripted);
                        }
                        return;
                    case "MessagesSentPhone":
                        {
                            ExportPhone(Cripted);
                        }
                        return;
                    case "MessagesSentLetter":
                        {
                            ExportLetter(Cripted);
                        }
                        return;
                    // "Contacts" shares the default branch, so an unknown folder id is also
                    // treated as a contacts folder.
                    case "Contacts":
                    default:
                        {
                            // Contacts are exported only when FolderPath contains the localized
                            // default contacts folder name, ignoring case under the current
                            // culture. When it does not, the method returns with nothing written
                            // and the bar left visible at zero.
                            if (FolderPath.IndexOf(new LocalizationManager().GetString("DefaultContactsFolderName"), StringComparison.CurrentCultureIgnoreCase) > -1)
                            {
                                ExportContacts(Cripted);
                            }
                        }
                        return;
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading, building the table, moving the bar or writing the
                // file ends up here. The full exception text, including the stack trace, is shown
                // in a modal error box, and the caller gets no signal that the export failed.
                System.Windows.Forms.MessageBox.Show("Errore durante l'esportazione dei dati.\nDescrizione:\n" + ex.ToString(), "Errore", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds an 18-column table of the recipients in the folder chosen by ExportToExcel and
        /// writes it to the Excel file stored in _exportExcelFile.
        /// </summary>
        private void ExportContacts(bool Cripted)
        {
            SytaNorManager _sytaNorManager = new SytaNorManager();
            string ColumName = string.Empty;

            // The localized folder name becomes the table name, and colons are removed from every
            // header taken from label text.
            ColumName = _localizationManager.GetString("DefaultContactsFolderName").Replace(":", "");
            DataTable data = new DataTable(ColumName);
            // The order of the columns added below fixes the index of each value in the row loop.
            // Inserting or moving a column means renumbering every row[...] assignment that
            // follows.
            ColumName = _localizationManager.GetString("btnFirstnamsytaNors_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("btnLastnamsytaNors_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("btnEnterprissytaNors_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("btnnotes_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("button1_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("button2_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("button3_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("button4_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("button5_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("button6_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("button7_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("button8_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("btnEmailAddress_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("btnVatnumber_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("btnTaxNumber_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            // This header reuses the folder name that was also used as the table name. Every
            // column name still has to be distinct, because DataColumnCollection.Add throws
            // DuplicateNameException on a repeated name.
            ColumName = _localizationManager.GetString("DefaultContactsFolderName").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            ColumName = _localizationManager.GetString("button12_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));
            // The last header is the company label and the private label joined by a slash, both
            // without colons.
            ColumName = _localizationManager.GetString("NewAccount_rdCompany_Text").Replace(":", "") + "/" + _localizationManager.GetString("NewAccount_rdPrivate_Text").Replace(":", "");
            data.Columns.Add(ColumName, typeof(string));

            DataRow row = null;

            // Loads the recipients of _exportFolderId and adds one row for each, in the order
            // SytaNorManager returns them.
            foreach (Recipient destinatario in _sytaNorManager.LoadRecipientsByFolder(_exportFolderId))
            {
                row = data.NewRow();
                row[0] = destinatario.FirstName;
                row[1] = destinatario.LastName;
                row[2] = destinatario.CompanyName;

                // Numbers longer than three characters are masked only when Cripted is set. For
                // example, "3471234567" becomes "3471234XXX". Null, empty or short numbers such as
                // "112" are copied unchanged.
                if (!String.IsNullOrEmpty(destinatario.PhoneHome) && destinatario.PhoneHome.Length > 3)
                {
                    row[4] = Cripted ? destinatario.PhoneHome.Substring(0, destinatario.PhoneHome.Length - 3) + "XXX" : destinatario.PhoneHome;
                }
                else
                {
                    row[4] = destinatario.PhoneHome;
                }

                if (!String.IsNullOrEmpty(destinatario.PhoneMobile) && destinatario.PhoneMobile.Length > 3)
                {
                    row[5] = Cripted ? destinatario.PhoneMobile.Substring(0, destinatario.PhoneMobile.Length - 3) + "XXX" : destinatario.PhoneMobile;
                }
                else
                {
                    row[5] = destinatario.PhoneMobile;
                }

                if (!String.IsNullOrEmpty(destinatario.Fax) && destinatario.Fax.Length > 3)
                {
                    row[6] = Cripted ? destinatario.Fax.Substring(0, destinatario.Fax.Length - 3) + "XXX" : destinatario.Fax;
                }
                else
                {
                    row[6] = destinatario.Fax;
                }

                // Notes go to index 3, next to the name and company columns, even though they are
                // assigned after the phone columns. Indexes 7 to 14 then follow the header order.
                row[3] = destinatario.Notes;
                row[7] = destinatario.Address;
                row[8] = destinatario.Zip;
                row[9] = destinatario.City;
                row[10] = destinatario.State;
                row[11] = destinatario.Country;
                row[12] = destinatario.EmailHome;
                row[13] = destinatario.VatIdentificationNumber;
                row[14] = destinatario.TaxIdentificationNumber;

                // Every row carries the display name of the exported folder, taken from the
                // ExportToExcel argument and not from the recipient.
                row[15] = _exportFolderName;
                row[16] = destinatario.VoipNumber;
                // A true Private0OrCompany1 selects the company label and false selects the
                // private label. Either label is upper-cased.
                row[17] = destinatario.Private0OrCompany1 ? _localizationManager.GetString("NewAccount_rdCompany_Text").Replace(";", "").ToUpper() : _localizationManager.GetString("NewAccount_rdPrivate_Text").Replace(";", "").ToUpper();

                data.Rows.Add(row);
                // One step per row added, so after the loop the bar stands at the number of
                // recipients.
                _bar.Value += 1;
                row = null;
            }
            // Steps back by one so the final unit is added only after ExcelHelper has written the
            // file. With n rows the bar ends at n, and only once the export is complete.
            _bar.Value -= 1;

            ExcelHelper excel = new ExcelHelper();
            excel.ExportData(data, _exportExcelFile);
            _bar.Value += 1;
        }

        /// <summary>
        /// Exports every sent MMS returned by GetSentMMS to an 11-column table, one row per
        /// message.
        /// </summary>
        private void ExportMMS(bool Cripted)
        {
            SytaNorManager _sytaNorManager = new SytaNorManager();
            // The table name is a fixed literal and is not localized, unlike the column headers.
            DataTable data = new DataTable("MMS inviati");
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Oggetto_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Destinatario_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Messaggio_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_FileAudio_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_FileImmagine_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Inviato_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_DeliveryTime_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceMMS_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizione_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizioneEM_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Risultato_col"), typeof(string));

            DataRow row = null;

            foreach (MMS mms in _sytaNorManager.GetSentMMS())
            {
                row = data.NewRow();
                row[0] = mms.Subject;

                // Only the first recipient of each MMS is exported, so a message with several
                // recipients produces a single row. Its mobile number is masked like the contact
                // phone numbers.
                if (!String.IsNullOrEmpty(mms.Recipients[0].PhoneMobile) && mms.Recipients[0].PhoneMobile.Length > 3)
                {
                    row[1] = Cripted ? mms.Recipients[0].PhoneMobile.Substring(0, mms.Recipients[0].PhoneMobile.Length - 3) + "XXX" : mms.Recipients[0].PhoneMobile;
                }
                else
                {
                    row[1] = mms.Recipients[0].PhoneMobile;
                }

                row[2] = mms.Message;
                // Attachment paths are concatenated with a trailing "|" after each one. For
                // example, two files "a.mp3" and "b.mp3" give "a.mp3|b.mp3|", and no attachments
                // give an empty string.
                string append = string.Empty;
                foreach (FileAttachment messageAttachment in mms.AudioAttachments)
                {
                    append += messageAttachment.CompletePath + "|";
                }
                row[3] = append;

                append = string.Empty;
                foreach (FileAttachment messageAttachment in mms.ImageAttachments)
                {
                    append += messageAttachment.CompletePath + "|";
                }
                row[4] = append;

                // Flags, times and the result are stored as text through ToString, so their format
                // follows the current culture and the types' own ToString.
                row[5] = mms.JobFinished.ToString();
                row[6] = mms.DeliveryTime.ToString();
                row[7] = mms.MmsCode;
                row[8] = mms.LocalCode;
                row[9] = mms.JobCode;
                row[10] = mms.SpeditionResult.ToString();

                data.Rows.Add(row);
                row = null;
                // Same progress pattern as the contacts export: one step per row, one step back
                // after the loop, and the last step after the file is written.
                _bar.Value += 1;
            }
            _bar.Value -= 1;

            ExcelHelper excel = new ExcelHelper();
            excel.ExportData(data, _exportExcelFile);
            _bar.Value += 1;
        }

        /// <summary>
        /// Exports every sent SMS returned by GetSentSMS to a 10-column table. Several headers
        /// reuse the MMS resource keys.
        /// </summary>
        private void ExportSMS(bool Cripted)
        {
            SytaNorManager _sytaNorManager = new SytaNorManager();
            DataTable data = new DataTable("SMS inviati");
            data.Columns.Add(_localizationManager.GetString("ExportSMS_Mittente_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Destinatario_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Messaggio_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportSMS_Tipologia_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Inviato_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_DeliveryTime_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportSMS_CodiceSMS_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizione_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizioneEM_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Risultato_col"), typeof(string));

            DataRow row = null;

            foreach (Sms sms in _sytaNorManager.GetSentSMS())
            {
                row = data.NewRow();

                // The sender column is entered under the first recipient's mobile-number test.
                // When that test fails, the sender's From value is copied as it is.
                if (!String.IsNullOrEmpty(sms.Recipients[0].PhoneMobile) && sms.Recipients[0].PhoneMobile.Length > 3)
                {
                    // When Cripted is set, From is masked only if Common.IsNumeric accepts it, so
                    // a numeric sender "3331234567" becomes "3331234XXX" while a text sender name
                    // is kept whole.
                    row[0] = Cripted ? Common.IsNumeric(sms.Sender.From) ? sms.Sender.From.Substring(0, sms.Sender.From.Length - 3) + "XXX" : sms.Sender.From : sms.Sender.From;
                }
                else
                {
                    row[0] = sms.Sender.From;
                }

                // The recipient's mobile number, from the first recipient only, is masked under
                // the same rule as the other exports.
                if (!String.IsNullOrEmpty(sms.Recipients[0].PhoneMobile) && sms.Recipients[0].PhoneMobile.Length > 3)
                {
                    row[1] = Cripted ? sms.Recipients[0].PhoneMobile.Substring(0, sms.Recipients[0].PhoneMobile.Length - 3) + "XXX" : sms.Recipients[0].PhoneMobile;
                }
                else
                {
                    row[1] = sms.Recipients[0].PhoneMobile;
                }

                row[2] = sms.Message;
                // The quality is translated to its localized option label. A value other than the
                // three listed leaves column 3 empty in the row.
                switch (sms.Quality)
                {
                    case SMSType.Normal:
                        row[3] = _localizationManager.GetString("SMS_Form_rbQualityNormal");
                        break;
                    case SMSType.Notification:
                        row[3] = _localizationManager.GetString("SMS_Form_rbQualityNotification");
                        break;
                    case SMSType.Fast:
                        row[3] = _localizationManager.GetString("SMS_Form_rbQualityFast");
                        break;
                }

                row[4] = sms.JobFinished.ToString();
                row[5] = sms.DeliveryTime.ToString();
                row[6] = sms.SMSCode;
                row[7] = sms.LocalCode;
                row[8] = sms.JobCode;
                row[9] = sms.SpeditionResult.ToString();

                data.Rows.Add(row);
                row = null;
                _bar.Value += 1;
            }
            _bar.Value -= 1;

            ExcelHelper excel = new ExcelHelper();
            excel.ExportData(data, _exportExcelFile);
            _bar.Value += 1;
        }

        /// <summary>
        /// Exports every sent fax returned by GetSentFAX to a 10-column table, one row per fax.
        /// </summary>
        private void ExportFax(bool Cripted)
        {
            SytaNorManager _sytaNorManager = new SytaNorManager();
            DataTable data = new DataTable("FAX inviati");
            data.Columns.Add(_localizationManager.GetString("ExportFAX_NomeMittente_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportFAX_FaxMittente_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Destinatario_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportFAX_ElencoFile_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Inviato_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_DeliveryTime_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportFAX_CodiceFAX_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizione_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizioneEM_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Risultato_col"), typeof(string));

            DataRow row = null;

            foreach (Fax fax in _sytaNorManager.GetSentFAX())
            {
                row = data.NewRow();

                // The header name and header fax number are copied as stored; Cripted masking is
                // applied only to the recipient's fax below.
                row[0] = fax.HeaderName;
                row[1] = fax.HeaderFax;

                // Uses the first recipient's Fax property, not a mobile number, and masks its last
                // three characters when Cripted is set and the number is longer than three
                // characters.
                if (!String.IsNullOrEmpty(fax.Recipients[0].Fax) && fax.Recipients[0].Fax.Length > 3)
                {
                    row[2] = Cripted ? fax.Recipients[0].Fax.Substring(0, fax.Recipients[0].Fax.Length - 3) + "XXX" : fax.Recipients[0].Fax;
                }
                else
                {
                    row[2] = fax.Recipients[0].Fax;
                }

                // The attached file paths are joined with a trailing "|" after each, in the same
                // format as the MMS attachment columns.
                string append = string.Empty;
                foreach (FileAttachment messageAttachment in fax.Attachments)
                {
                    append += messageAttachment.CompletePath + "|";
                }
                row[3] = append;

                row[4] = fax.JobFinished.ToString();
                row[5] = fax.DeliveryTime.ToString();
                row[6] = fax.FaxCode;
                row[7] = fax.LocalCode;
                row[8] = fax.JobCode;
                row[9] = fax.SpeditionResult.ToString();

                data.Rows.Add(row);
                row = null;
                _bar.Value += 1;
            }
            _bar.Value -= 1;

            ExcelHelper excel = new ExcelHelper();
            excel.ExportData(data, _exportExcelFile);
            _bar.Value += 1;
        }

        /// <summary>
        /// Exports every sent letter returned by GetSentLetter to a 28-column table covering
        /// sender, first recipient, print options, codes and attachments. Cripted is not applied to
        /// any column here.
        /// </summary>
        private void ExportLetter(bool Cripted)
        {
            SytaNorManager _sytaNorManager = new SytaNorManager();
            DataTable data = new DataTable("Lettere inviate");
            data.Columns.Add(_localizationManager.GetString("ExportPosta_MittenteNome_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_MittenteCognome_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_MittenteRagSoc_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_MittenteIndirizzo_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_MittenteComune_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_MittenteProvincia_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_MittenteStato_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_MittenteCAP_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_TestoPrimaPagina_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_DestinatarioNome_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_DestinatarioCognome_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_DestinatarioRagioneSociale_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_DestinatarioIndirizzo_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_DestinatarioCAP_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_DestinatarioComune_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_DestinatarioProvincia_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_DestinatarioStato_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_FronteRetro_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_Colori_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_Affrancatura_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_MailMerge_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Inviato_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_DeliveryTime_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_CodiceLettera_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizione_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizioneEM_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Risultato_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPosta_Allegati_col"), typeof(string));

            DataRow row = null;

            foreach (Letter lettera in _sytaNorManager.GetSentLetter())
            {
                row = data.NewRow();

                // Indexes 0 to 7 follow the sender header order. Note that Zip is written before
                // City, matching the order in which the headers were added.
                row[0] = lettera.Sender.FirstName;
                row[1] = lettera.Sender.LastName;
                row[2] = lettera.Sender.Company;
                row[3] = lettera.Sender.Address;
                row[4] = lettera.Sender.Zip;
                row[5] = lettera.Sender.City;
                row[6] = lettera.Sender.State;
                row[7] = lettera.Sender.Country;
                row[8] = lettera.FirstPageText;
                // Only the first recipient's name and address are exported, at indexes 9 to 16.
                row[9] = lettera.Recipients[0].FirstName;
                row[10] = lettera.Recipients[0].LastName;
                row[11] = lettera.Recipients[0].CompanyName;
                row[12] = lettera.Recipients[0].Address;
                row[13] = lettera.Recipients[0].Zip;
                row[14] = lettera.Recipients[0].City;
                row[15] = lettera.Recipients[0].State;
                row[16] = lettera.Recipients[0].Country;
                // Boolean print options are rendered with the localized Yes and No message-box
                // labels, not as True or False.
                row[17] = lettera.OnlyFrontPrint ? _localizationManager.GetString("MessageBox_Yes") : _localizationManager.GetString("MessageBox_No");
                row[18] = lettera.ColorPrint ? _localizationManager.GetString("MessageBox_Yes") : _localizationManager.GetString("MessageBox_No");

                LetterType stamp = lettera.StampType;

                // Maps the stamp type to its localized label. Any value outside L1 to L3 leaves
                // column 19 empty.
                switch (stamp)
                {
                    case LetterType.L1:
                        row[19] = _localizationManager.GetString("Posta_Type1");
                        break;
                    case LetterType.L2:
                        row[19] = _localizationManager.GetString("Posta_Type2");
                        break;
                    case LetterType.L3:
                        row[19] = _localizationManager.GetString("Posta_Type3");
                        break;
                    default:
                        break;
                }

                row[20] = lettera.MailMerge ? _localizationManager.GetString("MessageBox_Yes") : _localizationManager.GetString("MessageBox_No");
                row[21] = lettera.JobFinished.ToString();
                row[22] = lettera.DeliveryTime.ToString();
                // Unlike the other exports, the codes are converted with ToString, so these
                // members must not be null for a row to be built.
                row[23] = lettera.LetterCode.ToString();
                row[24] = lettera.LocalCode.ToString();
                row[25] = lettera.JobCode.ToString();
                row[26] = lettera.SpeditionResult.ToString();

                // Attachments go to the last column, index 27, in the same trailing-"|" format as
                // the other exports.
                string append = string.Empty;
                foreach (FileAttachment messageAttachment in lettera.Attachments)
                {
                    append += messageAttachment.CompletePath + "|";
                }
                row[27] = append;

                data.Rows.Add(row);
                row = null;
                // Same progress pattern as the other exports, so a full run leaves the bar at the
                // number of letters.
                _bar.Value += 1;
            }
            _bar.Value -= 1;

            ExcelHelper excel = new ExcelHelper();
            excel.ExportData(data, _exportExcelFile);
            _bar.Value += 1;
        }

        /// <summary>
        /// Exports every sent voice message returned by GetSentVoice to a 9-column table, one row
        /// per message.
        /// </summary>
        private void ExportPhone(bool Cripted)
        {
            SytaNorManager _sytaNorManager = new SytaNorManager();
            DataTable data = new DataTable("Messaggi Vocali inviati");
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Destinatario_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportFAX_ElencoFile_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Messaggio_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Inviato_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_DeliveryTime_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportPhone_CodicePhone_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizione_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_CodiceSpedizioneEM_col"), typeof(string));
            data.Columns.Add(_localizationManager.GetString("ExportMMS_Risultato_col"), typeof(string));

            DataRow row = null;

            foreach (Voice voice in _sytaNorManager.GetSentVoice())
            {
                row = data.NewRow();

                // The first recipient's mobile number is the only masked column, and it uses the
                // same three-character rule as the other exports.
                if (!String.IsNullOrEmpty(voice.Recipients[0].PhoneMobile) && voice.Recipients[0].PhoneMobile.Length > 3)
                {
                    row[0] = Cripted ? voice.Recipients[0].PhoneMobile.Substring(0, voice.Recipients[0].PhoneMobile.Length - 3) + "XXX" : voice.Recipients[0].PhoneMobile;
                }
                else
                {
                    row[0] = voice.Recipients[0].PhoneMobile;
                }

                // Voice attachment paths go to the file-list column that the fax export also uses,
                // joined with a trailing "|".
                string append = string.Empty;
                foreach (FileAttachment messageAttachment in voice.Attachments)
                {
                    append += messageAttachment.CompletePath + "|";
                }
                row[1] = append;

                // The text-to-speech message fills the message column, and the status and code
                // columns follow in header order.
                row[2] = voice.TextToSpeechMessage;
                row[3] = voice.JobFinished.ToString();
                row[4] = voice.DeliveryTime.ToString();
                row[5] = voice.VoiceCode;
                row[6] = voice.LocalCode;
                row[7] = voice.JobCode;
                row[8] = voice.SpeditionResult.ToString();

                data.Rows.Add(row);
                row = null;
                // Same progress pattern as the other exports: one step per row, one step back
                // after the loop, and the final step once the file has been written.
                _bar.Value += 1;
            }
            _bar.Value -= 1;

            ExcelHelper excel = new ExcelHelper();
            excel.ExportData(data, _exportExcelFile);
            _bar.Value += 1;
        }
    }
}
