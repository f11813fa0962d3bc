/*
 * Stores and reads back records of sent SMS, fax, letter and voice messages through SQL Server
 * stored procedures, with one procedure for each operation and message kind. Each database call
 * opens its own SqlConnection from the connection string captured at construction, so calls share
 * no connection or transaction and need no particular order. Inserts write one row per recipient,
 * and those rows share the message code and local code. Readers rebuild one entity per row, each
 * with a single recipient, so the list and search methods return one entity for every valid row.
 * Failures are caught inside each method and turned into a KO Result, an Empty* entity, an empty
 * collection or a zero count. The MMS methods are the exception: they throw.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility.Database;

namespace SytaNor.Framework.DataAccessLayer.Windows
{
	/// <summary>
	/// Apart from the connection string, the class holds no state between calls; every entity and
	/// collection it returns is built fresh during the call that returns it.
	/// </summary>
	public class SendedDataProvider : ISytaNorSendedDataProvider
	{
		#region Variabili private

		/// <summary>
		/// Set once by the constructor and read by every database method. Only InsertIntoSent(Sms)
		/// checks it for null or empty before use; the other methods find out only when a
		/// connection opens, and their catch blocks report it.
		/// </summary>
		private string _connectionString = string.Empty;

		#endregion

		#region Costruttore

		public SendedDataProvider()
		{
			// The string is read once here, so a connection string that changes after construction
			// is not seen by this instance.
			_connectionString = ConnectionString.Get();
		}

		#endregion

		#region Public

		/// <summary>
		/// Returns one of three results: a filled Sms when the procedure returns a row, null when
		/// it returns no rows, and an EmptySms when anything throws, which also discards any partly
		/// filled item.
		/// </summary>
		public Sms GetSentSMS(string SMSCode)
		{
			Sms item = null;
			try
			{
				SqlParameter[] paramArray = new SqlParameter[1];
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetSentSMS";
					sqlCommand.Parameters.Clear();
					// The parameter is sized 50, the same width InsertIntoSent(Sms) uses for
					// @CodiceSMS, so a generated GUID string of 36 characters fits.
					paramArray[0] = new SqlParameter("@CodiceSMS", SqlDbType.VarChar, 50);
					paramArray[0].Value = SMSCode;
					sqlCommand.Parameters.Add(paramArray[0]);

					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					// Only the first row is read. Further rows for the same code, such as the
					// one-per-recipient rows written by InsertIntoSent(Sms), are ignored, so the
					// returned Sms carries just the first recipient.
					if (dataReader.Read())
					{
						item = new Sms();
						itemDest = new Recipient();
						// Text columns go through ToString, so a NULL column becomes an empty
						// string rather than an exception.
						item.Sender.From = dataReader["Mittente"].ToString();
						itemDest.PhoneMobile = dataReader["Destinatario"].ToString();
						item.Recipients.Add(itemDest);
						item.Message = dataReader["Messaggio"].ToString();
						// Maps the stored text back to SMSType without regard to case.
						// InsertIntoSent(Sms) stores Quality.ToString(), so SMSType.Normal is
						// written as "Normal", lowered here to "normal" and mapped back. Empty or
						// unrecognised text, including a NULL column, falls to the default and
						// becomes SMSType.fast.
						switch (dataReader["Tipologia"].ToString().ToLower())
						{
							case "normal":
								item.Quality = SMSType.Normal;
								break;
							case "fast":
								item.Quality = SMSType.fast;
								break;
							case "notification":
								item.Quality = SMSType.Notification;
								break;
							default:
								item.Quality = SMSType.fast;
								break;
						}
						// Convert.ToDateTime throws on a NULL column, which sends the whole call
						// to the catch block. A row without an Inviato or DeliveryTime value
						// therefore yields an EmptySms instead of a partial item.
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.SMSCode = dataReader["CodiceSMS"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						// Risultato holds the text InsertIntoSent(Sms) wrote from
						// SpeditionResult.ToString(), and that text is handed back to the Result
						// constructor.
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());
					}
					// If an exception is thrown before this point, the reader is not disposed
					// here, but the using block still disposes the connection.
					dataReader.Dispose();
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				// Any failure, from opening the connection to converting a column, is replaced by
				// an EmptySms, and the exception is not kept anywhere.
				item = new EmptySms();
			}

			// null means the query ran but matched no row; callers have to tell it apart from
			// EmptySms, which means the read failed.
			return item;
		}

		/// <summary>
		/// Runs the same GetSentSMS procedure as the keyed overload, but without a parameter, and
		/// turns every returned row into its own Sms with one recipient.
		/// </summary>
		public SmsCollection GetSentSMS()
		{
			SmsCollection items = new SmsCollection();
			try
			{
				Sms item;
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetSentSMS";
					// No @CodiceSMS parameter is added, unlike the keyed overload, so which rows
					// come back is decided entirely by the procedure.
					sqlCommand.Parameters.Clear();

					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					while (dataReader.Read())
					{
						item = new Sms();
						itemDest = new Recipient();
						item.Sender.From = dataReader["Mittente"].ToString();
						itemDest.PhoneMobile = dataReader["Destinatario"].ToString();
						item.Recipients.Add(itemDest);
						item.Message = dataReader["Messaggio"].ToString();
						switch (dataReader["Tipologia"].ToString().ToLower())
						{
							case "normal":
								item.Quality = SMSType.Normal;
								break;
							case "fast":
								item.Quality = SMSType.fast;
								break;
							case "notification":
								item.Quality = SMSType.Notification;
								break;
							default:
								item.Quality = SMSType.fast;
								break;
						}
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.SMSCode = dataReader["CodiceSMS"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());

						// Rows whose Sms fails IsValid are skipped without notice, so the
						// collection can hold fewer items than the rows read.
						if (item.IsValid().Validated)
							items.Add(item);

						// Only the local variable is cleared; the collection keeps its reference
						// to the Sms it just added.
						item = null;
					}
					dataReader.Dispose();
					sqlConnection.Close();
					// Forces a full garbage collection once, after every row has been read.
					GC.Collect();
				}
			}
			catch (Exception ex)
			{
				// Items gathered before the failure are removed, so callers get either every valid
				// row or an empty collection, never part of the list. An empty result can also
				// just mean the procedure returned no valid rows.
				items.Clear();
			}

			return items;
		}

		/// <summary>
		/// Follows the same pattern as GetSentSMS(string): a Fax built from the first row, null
		/// when there is no row, and an EmptyFax on any exception.
		/// </summary>
		public Fax GetSentFAX(string FAXCode)
		{
			Fax item = null;
			try
			{
				SqlParameter[] paramArray = new SqlParameter[1];
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetSentFAX";
					sqlCommand.Parameters.Clear();
					paramArray[0] = new SqlParameter("@CodiceFAX", SqlDbType.VarChar, 50);
					paramArray[0].Value = FAXCode;
					sqlCommand.Parameters.Add(paramArray[0]);

					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					if (dataReader.Read())
					{
						item = new Fax();
						itemDest = new Recipient();
						// This overload fills HeaderName and HeaderFax but does not copy them into
						// Sender, unlike GetSentFAX() and FindSentFax.
						item.HeaderName = dataReader["NomeMittente"].ToString();
						item.HeaderFax = dataReader["FaxMittente"].ToString();
						// The Destinatario column goes into Recipient.Fax here, while the SMS and
						// voice readers put a column of the same name into PhoneMobile.
						itemDest.Fax = dataReader["Destinatario"].ToString();
						item.Recipients.Add(itemDest);
						// ElencoFile holds the list InsertIntoSent(Fax) built, with each path
						// followed by "|", for example "a.tif|b.tif|". The whole string goes to
						// the FileAttachmentCollection constructor.
						item.Attachments = new FileAttachmentCollection(dataReader["ElencoFile"].ToString());
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.FaxCode = dataReader["CodiceFAx"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());
					}
					dataReader.Dispose();
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				// EmptyFax replaces any Fax that was only partly read when the exception was
				// thrown.
				item = new EmptyFax();
			}

			return item;
		}

		/// <summary>
		/// Each row becomes one Fax with a single fax recipient. Rows that fail IsValid are
		/// skipped, and any exception leaves an empty collection.
		/// </summary>
		public FaxCollection GetSentFAX()
		{
			FaxCollection items = new FaxCollection();
			try
			{
				Fax item;
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetSentFAX";
					sqlCommand.Parameters.Clear();

					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					while (dataReader.Read())
					{
						item = new Fax();
						itemDest = new Recipient();
						item.HeaderName = dataReader["NomeMittente"].ToString();
						item.HeaderFax = dataReader["FaxMittente"].ToString();
						// The header values are copied into Sender as well. When a Fax read here
						// is passed to InsertIntoSent(Fax), both the header fields and the Sender
						// fallback hold the same values.
						item.Sender.FirstName = item.HeaderName;
						item.Sender.FaxNumber = item.HeaderFax;
						itemDest.Fax = dataReader["Destinatario"].ToString();
						item.Recipients.Add(itemDest);
                        item.Attachments = new FileAttachmentCollection(dataReader["ElencoFile"].ToString());
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.FaxCode = dataReader["CodiceFAx"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
                        item.SpeditionResult = new Result(dataReader["Risultato"].ToString());

                        // As in the other list readers, invalid rows are dropped without notice.
                        if (item.IsValid().Validated)
                            items.Add(item);
                        
                        item = null;
						// This forces a full garbage collection once for every row read, inside
						// the loop; the other list and search readers force one after the loop.
						GC.Collect();
					}
					dataReader.Dispose();
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				// Clearing on failure means callers never see a partial fax list.
				items.Clear();
			}

			return items;
		}

		/// <summary>
		/// Gives the same three outcomes as the other keyed readers: a Letter from the first row,
		/// null for no row, and EmptyLetter on any exception.
		/// </summary>
		public Letter GetSentLetter(string LetterCode)
		{
			Letter item = null;
			try
			{
				SqlParameter[] paramArray = new SqlParameter[1];
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetSentLetter";
					sqlCommand.Parameters.Clear();
					paramArray[0] = new SqlParameter("@CodiceLettera", SqlDbType.VarChar, 50);
					paramArray[0].Value = LetterCode;
					sqlCommand.Parameters.Add(paramArray[0]);

					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					if (dataReader.Read())
					{
						item = new Letter();
						itemDest = new Recipient();
						// Sender and recipient address fields come from matching Mittente* and
						// Destinatario* columns, the same columns InsertIntoSent(Letter) writes
						// from Sender and from each recipient.
						item.Sender.FirstName = dataReader["MittenteNome"].ToString();
						item.Sender.LastName = dataReader["MittenteCognome"].ToString();
						item.Sender.Company = dataReader["MittenteRagioneSociale"].ToString();
						item.Sender.Address = dataReader["MittenteIndirizzo"].ToString();
						item.Sender.Zip = dataReader["MittenteCAP"].ToString();
						item.Sender.City = dataReader["MittenteComune"].ToString();
						item.Sender.State = dataReader["MittenteProvincia"].ToString();
						item.Sender.Country = dataReader["MittenteStato"].ToString();
						item.FirstPageText = dataReader["TestoPrimaPagina"].ToString();
						itemDest.FirstName = dataReader["DestinatarioNome"].ToString();
						itemDest.LastName = dataReader["DestinatarioCognome"].ToString();
						itemDest.CompanyName = dataReader["DestinatarioRagioneSociale"].ToString();
						itemDest.Address = dataReader["DestinatarioIndirizzo"].ToString();
						itemDest.Zip = dataReader["DestinatarioCAP"].ToString();
						itemDest.City = dataReader["DestinatarioComune"].ToString();
						itemDest.State = dataReader["DestinatarioProvincia"].ToString();
						itemDest.Country = dataReader["DestinatarioStato"].ToString();
						item.Recipients.Add(itemDest);
						// Convert.ToBoolean reads the bit columns. A NULL in FronteRetro, Colori
						// or MailMerge throws, and the call then returns an EmptyLetter.
						item.OnlyFrontPrint = Convert.ToBoolean(dataReader["FronteRetro"]);
						item.ColorPrint = Convert.ToBoolean(dataReader["Colori"]);
						// InsertIntoSent(Letter) stores StampType.ToString(), so
						// LetterType.RaccomandataAR is written as "RaccomandataAR" and lowered
						// here to "raccomandataar". Any other text, including an empty or NULL
						// column, becomes LetterType.Prioritaria.
						switch (dataReader["Affrancatura"].ToString().ToLower())
						{
							case "prioritaria":
								item.StampType = LetterType.Prioritaria;
								break;

							case "raccomandata":
								item.StampType = LetterType.Raccomandata;
								break;

							case "raccomandataar":
								item.StampType = LetterType.RaccomandataAR;
								break;

							default :
								item.StampType = LetterType.Prioritaria;
								break;
						}

                        item.MailMerge = Convert.ToBoolean(dataReader["MailMerge"]);

						// A NULL Inviato or DeliveryTime throws in Convert.ToDateTime and ends in
						// the EmptyLetter branch.
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.LetterCode = dataReader["CodiceLettera"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());
						// Allegati holds the list of paths, each followed by "|", that
						// InsertIntoSent(Letter) wrote from the attachment paths.
						item.Attachments = new FileAttachmentCollection(dataReader["Allegati"].ToString());
					}
					dataReader.Dispose();
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				// Any failure, including the conversions above, discards the partly read Letter in
				// favour of an EmptyLetter.
				item = new EmptyLetter();
			}

			return item;
		}

		public LetterCollection GetSentLetter()
		{
			LetterCollection items = new LetterCollection();
			try
			{
				Letter item;
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetSentLetter";
					sqlCommand.Parameters.Clear();

					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					while (dataReader.Read())
					{

						// Each row is mapped field by field in the same way as the keyed overload.
						item = new Letter();
						itemDest = new Recipient();
						item.Sender.FirstName = dataReader["MittenteNome"].ToString();
						item.Sender.LastName = dataReader["MittenteCognome"].ToString();
						item.Sender.Company = dataReader["MittenteRagioneSociale"].ToString();
						item.Sender.Address = dataReader["MittenteIndirizzo"].ToString();
						item.Sender.Zip = dataReader["MittenteCAP"].ToString();
						item.Sender.City = dataReader["MittenteComune"].ToString();
						item.Sender.State = dataReader["MittenteProvincia"].ToString();
						item.Sender.Country = dataReader["MittenteStato"].ToString();
						item.FirstPageText = dataReader["TestoPrimaPagina"].ToString();
						itemDest.FirstName = dataReader["DestinatarioNome"].ToString();
						itemDest.LastName = dataReader["DestinatarioCognome"].ToString();
						itemDest.CompanyName = dataReader["DestinatarioRagioneSociale"].ToString();
						itemDest.Address = dataReader["DestinatarioIndirizzo"].ToString();
						itemDest.Zip = dataReader["DestinatarioCAP"].ToString();
						itemDest.City = dataReader["DestinatarioComune"].ToString();
						itemDest.State = dataReader["DestinatarioProvincia"].ToString();
						itemDest.Country = dataReader["DestinatarioStato"].ToString();
						item.Recipients.Add(itemDest);
						item.OnlyFrontPrint = Convert.ToBoolean(dataReader["FronteRetro"]);
						item.ColorPrint = Convert.ToBoolean(dataReader["Colori"]);

						switch (dataReader["Affrancatura"].ToString().ToLower())
						{
							case "prioritaria":
								item.StampType = LetterType.Prioritaria;
								break;

							case "raccomandata":
								item.StampType = LetterType.Raccomandata;
								break;

							case "raccomandataar":
								item.StampType = LetterType.RaccomandataAR;
								break;

							default:
								item.StampType = LetterType.Prioritaria;
								break;
						}

						item.MailMerge = Convert.ToBoolean(dataReader["MailMerge"]);
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.LetterCode = dataReader["CodiceLettera"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());
						item.Attachments = new FileAttachmentCollection(dataReader["Allegati"].ToString());

                        // Rows that fail IsValid are dropped, so the count can be lower than the
                        // number of rows read.
                        if (item.IsValid().Validated)
                            items.Add(item);

                        item = null;
					}
					dataReader.Dispose();
					sqlConnection.Close();
					// A full garbage collection is forced once, after the loop.
					GC.Collect();
				}
			}
			catch (Exception ex)
			{
                // A new collection replaces the partial one, which has the same effect as Clear in
                // the other list readers: callers get an empty LetterCollection.
                items = new LetterCollection();
			}

			return items;
		}

		public Voice GetSentVoice(string PhoneCode)
		{
			Voice item = null;
			try
			{
				SqlParameter[] paramArray = new SqlParameter[1];
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetSentPhone";
					sqlCommand.Parameters.Clear();
					paramArray[0] = new SqlParameter("@CodicePhone", SqlDbType.VarChar, 50);
					paramArray[0].Value = PhoneCode;
					sqlCommand.Parameters.Add(paramArray[0]);

					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					if (dataReader.Read())
					{
						item = new Voice();
						itemDest = new Recipient();
						// The destination is read into PhoneMobile, which is the field
						// InsertIntoSent(Voice) writes to this column.
						itemDest.PhoneMobile = dataReader["Destinatario"].ToString();
						item.Recipients.Add(itemDest);
						item.Attachments = new FileAttachmentCollection(dataReader["ElencoFile"].ToString());
						// A NULL Messaggio becomes string.Empty. If the result set has no
						// Messaggio column, GetOrdinal throws and the call returns an EmptyVoice.
						item.TextToSpeechMessage = dataReader.IsDBNull(dataReader.GetOrdinal("Messaggio")) ? string.Empty : dataReader["Messaggio"].ToString();
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
                        item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.VoiceCode = dataReader["CodicePhone"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						// No sender columns are read for voice rows, since InsertIntoSent(Voice)
						// writes none.
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());

					}
					dataReader.Dispose();
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				// Any exception yields an EmptyVoice, and the partly read Voice is discarded.
				item = new EmptyVoice();
			}

			return item;
		}

		/// <summary>
		/// Builds one Voice per row of GetSentPhone run without a code, keeping rows that pass
		/// IsValid.
		/// </summary>
		public VoiceCollection GetSentVoice()
		{
			VoiceCollection items = new VoiceCollection();
			try
			{
				Voice item;
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetSentPhone";
					sqlCommand.Parameters.Clear();

					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					while (dataReader.Read())
					{
						item = new Voice();
						itemDest = new Recipient();
						itemDest.PhoneMobile = dataReader["Destinatario"].ToString();
						item.Recipients.Add(itemDest);
						item.Attachments = new FileAttachmentCollection(dataReader["ElencoFile"].ToString());
						// A NULL message is mapped to an empty string, as in the keyed overload.
						item.TextToSpeechMessage = dataReader.IsDBNull(dataReader.GetOrdinal("Messaggio")) ? string.Empty : dataReader["Messaggio"].ToString();
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
                        item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.VoiceCode = dataReader["CodicePhone"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());

                        // Invalid rows are skipped without notice.
                        if (item.IsValid().Validated)
                            items.Add(item);

                        item = null;
					}
					dataReader.Dispose();
					sqlConnection.Close();
					// A full garbage collection is forced once, after all rows are read.
					GC.Collect();
				}
			}
			catch (Exception ex)
			{
				// On failure the partial list is emptied, so callers never see only some of the
				// rows.
				items.Clear();
			}

			return items;
		}

		/// <summary>
		/// Writes one InsertSentSMS row per recipient, each on its own connection and without a
		/// shared transaction. If the third of five inserts fails, the first two rows stay and the
		/// method returns KO. With no recipients nothing is written, and the result is still OK.
		/// </summary>
		public Result InsertIntoSent(Sms item)
		{
			Result c = null;

			// Only this insert checks the connection string before connecting. Instead of trying,
			// it returns a Result with JobDone set to Ko and a description.
			if (string.IsNullOrEmpty(_connectionString))
			{
				c = new Result();
				c.Description = "empty _connectionString";
				c.JobDone = Result.SpeditionResultType.Ko;

				return c;
			}

			try
			{
				// The ten slots are reused for every recipient, but each slot gets a new
				// SqlParameter on each pass. A SqlParameter already held by one command's
				// collection cannot be added to another, so reusing the objects would throw.
				SqlParameter[] paramArray = new SqlParameter[10];
				foreach (Recipient recipient in item.Recipients)
				{
					// The code is generated on the first pass only and written back into the item,
					// so every recipient row shares one SMSCode and the caller sees the generated
					// value afterwards. For example, two recipients and an empty SMSCode give two
					// rows with the same new 36-character GUID string.
					if (string.IsNullOrEmpty(item.SMSCode))
					{
						item.SMSCode = Guid.NewGuid().ToString();
					}

					// LocalCode follows the same rule: it is created once if empty and then shared
					// by all recipient rows.
					if (string.IsNullOrEmpty(item.LocalCode))
					{
						item.LocalCode = Guid.NewGuid().ToString();
					}

					// A new connection for each recipient means each row is written by its own
					// statement, independent of the rows before and after it.
					using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
					{
						SqlCommand sqlCommand = new SqlCommand();
						sqlCommand.Connection = sqlConnection;
						sqlCommand.CommandType = CommandType.StoredProcedure;

						sqlCommand.CommandText = "InsertSentSMS";
						sqlCommand.Parameters.Clear();
						paramArray[0] = new SqlParameter("@Mittente", SqlDbType.VarChar, 20);
						paramArray[0].Value = item.Sender.From;
						paramArray[1] = new SqlParameter("@Destinatario", SqlDbType.VarChar, 20);
						paramArray[1].Value = recipient.PhoneMobile;
						paramArray[2] = new SqlParameter("@Messaggio", SqlDbType.NText);
						paramArray[2].Value = item.Message;
						paramArray[3] = new SqlParameter("@Tipologia", SqlDbType.VarChar, 20);
						// Quality is stored by enum name, which the readers' case-insensitive
						// switch maps back. SMSType.Notification, for example, is written as
						// "Notification".
						paramArray[3].Value = item.Quality.ToString();
						paramArray[4] = new SqlParameter("@Inviato", SqlDbType.DateTime);
						// Inviato is stamped from the local clock at each row's insert, so rows of
						// one message can differ slightly in time. DeliveryTime comes from the
						// item unchanged.
						paramArray[4].Value = DateTime.Now;
						paramArray[5] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
						paramArray[5].Value = item.DeliveryTime;
						paramArray[6] = new SqlParameter("@CodiceSMS", SqlDbType.VarChar, 50);
						paramArray[6].Value = item.SMSCode;
						paramArray[7] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
						paramArray[7].Value = item.LocalCode;
						paramArray[8] = new SqlParameter("@CodiceSpedizioneSytaNor", SqlDbType.VarChar, 50);
						paramArray[8].Value = item.JobCode;
						paramArray[9] = new SqlParameter("@Risultato", SqlDbType.VarChar, 1000);
						// SpeditionResult is dereferenced here, so if it is null the call throws
						// inside the try and returns KO.
						paramArray[9].Value = item.SpeditionResult.ToString();

						sqlCommand.Parameters.Add(paramArray[0]);
						sqlCommand.Parameters.Add(paramArray[1]);
						sqlCommand.Parameters.Add(paramArray[2]);
						sqlCommand.Parameters.Add(paramArray[3]);
						sqlCommand.Parameters.Add(paramArray[4]);
						sqlCommand.Parameters.Add(paramArray[5]);
						sqlCommand.Parameters.Add(paramArray[6]);
						sqlCommand.Parameters.Add(paramArray[7]);
						sqlCommand.Parameters.Add(paramArray[8]);
						sqlCommand.Parameters.Add(paramArray[9]);
						// Because CommandType is StoredProcedure, SqlClient binds these parameters
						// to the procedure by name, not by the order they were added.
						sqlConnection.Open();
						sqlCommand.ExecuteNonQuery();
						sqlConnection.Close();
					}
				}
				// OK is built only after every recipient row has been inserted.
				c = new Result("OK");
			}
			catch (Exception ex)
			{
				// The KO result carries the full exception text, stack trace included, in
				// Description.
				c = new Result("KO");
				c.Description = ex.ToString();
			}

			return c;
		}

        /// <summary>
        /// Uses the same per-recipient pattern as the SMS insert, but without the connection-string
        /// check. An empty string is noticed only when a connection opens, so with zero recipients
        /// the call still returns OK.
        /// </summary>
        public Result InsertIntoSent(Fax item)
        {
            Result c = null;
            try
            {
                string attachmentList = string.Empty;
                // The attachment list is built once and shared by every recipient row. Each
                // CompletePath is followed by "|", so paths "a.tif" and "b.tif" give
                // "a.tif|b.tif|", and no attachments give an empty string.
                foreach (FileAttachment attachment in item.Attachments)
                {
                    attachmentList += attachment.CompletePath + "|";
                }

                SqlParameter[] paramArray = new SqlParameter[10];
                foreach (Recipient recipient in item.Recipients)
                {
                    // FaxCode and LocalCode are filled on the first pass only, so all recipient
                    // rows of one fax share them, and the caller can read the generated values
                    // from the item afterwards.
                    if (string.IsNullOrEmpty(item.FaxCode))
                    {
                        item.FaxCode = Guid.NewGuid().ToString();
                    }

                    if (string.IsNullOrEmpty(item.LocalCode))
                    {
                        item.LocalCode = Guid.NewGuid().ToString();
                    }


                    using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
                    {
                        SqlCommand sqlCommand = new SqlCommand();
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.CommandType = CommandType.StoredProcedure;

                        sqlCommand.CommandText = "InsertSentFAX";
                        sqlCommand.Parameters.Clear();
                        paramArray[0] = new SqlParameter("@NomeMittente", SqlDbType.VarChar, 50);
                        // Header fields win when they are set; otherwise the sender's name and fax
                        // number are used. With HeaderName empty and Sender.FirstName "Office",
                        // the row stores "Office".
                        paramArray[0].Value = string.IsNullOrEmpty(item.HeaderName) ? item.Sender.FirstName : item.HeaderName;
                        paramArray[1] = new SqlParameter("@FaxMittente", SqlDbType.VarChar, 50);
                        paramArray[1].Value = string.IsNullOrEmpty(item.HeaderFax) ? item.Sender.FaxNumber : item.HeaderFax;
                        paramArray[2] = new SqlParameter("@Destinatario", SqlDbType.VarChar, 20);
                        // recipient.Fax, not PhoneMobile, is the destination written for fax rows.
                        paramArray[2].Value = recipient.Fax;
                        paramArray[3] = new SqlParameter("@ElencoFile", SqlDbType.NText);
                        paramArray[3].Value = attachmentList;
                        paramArray[4] = new SqlParameter("@Inviato", SqlDbType.DateTime);
                        paramArray[4].Value = DateTime.Now;
                        paramArray[5] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                        paramArray[5].Value = item.DeliveryTime;
                        paramArray[6] = new SqlParameter("@CodiceFAX", SqlDbType.VarChar, 50);
                        paramArray[6].Value = item.FaxCode;
                        paramArray[7] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                        paramArray[7].Value = item.LocalCode;
                        paramArray[8] = new SqlParameter("@CodiceSpedizioneSytaNor", SqlDbType.VarChar, 50);
                        paramArray[8].Value = item.JobCode;
                        paramArray[9] = new SqlParameter("@Risultato", SqlDbType.VarChar, 1000);
                        // A null SpeditionResult throws here and turns the whole call into KO,
                        // after any earlier rows have already been written.
                        paramArray[9].Value = item.SpeditionResult.ToString();

                        sqlCommand.Parameters.Add(paramArray[0]);
                        sqlCommand.Parameters.Add(paramArray[1]);
                        sqlCommand.Parameters.Add(paramArray[2]);
                        sqlCommand.Parameters.Add(paramArray[3]);
                        sqlCommand.Parameters.Add(paramArray[4]);
                        sqlCommand.Parameters.Add(paramArray[5]);
                        sqlCommand.Parameters.Add(paramArray[6]);
                        sqlCommand.Parameters.Add(paramArray[7]);
                        sqlCommand.Parameters.Add(paramArray[8]);
                        sqlCommand.Parameters.Add(paramArray[9]);
                        sqlConnection.Open();
                        sqlCommand.ExecuteNonQuery();
                        sqlConnection.Close();
                    }
                }
                // OK only after every recipient row has been inserted.
                c = new Result("OK");
            }
            catch (Exception ex)
            {
                // The KO result carries ex.ToString() in Description, including the stack trace.
                c = new Result("KO");
                c.Description = ex.ToString();
            }

            return c;
        }

        /// <summary>
        /// Writes one InsertSentLetter row per recipient, each with the full sender block, that
        /// recipient's address block, print options and the shared codes and attachment list.
        /// </summary>
        public Result InsertIntoSent(Letter item)
        {
            Result c = null;
            try
            {
                // The 28 slots hold nine sender and first-page fields, eight recipient address
                // fields, then print options, stamp type, mail merge, the two times, three codes,
                // the result and the attachment list.
                SqlParameter[] paramArray = new SqlParameter[28];
                string attachmentList = string.Empty;
                // Built once for all recipients, with each CompletePath followed by "|". No
                // attachments give an empty string.
                foreach (FileAttachment attachment in item.Attachments)
                {
                    attachmentList += attachment.CompletePath + "|";
                }
                
                foreach (Recipient recipient in item.Recipients)
                {
                    // LetterCode and LocalCode are created on the first pass when empty, so every
                    // recipient row of this letter carries the same pair.
                    if (string.IsNullOrEmpty(item.LetterCode))
                    {
                        item.LetterCode = Guid.NewGuid().ToString();
                    }

                    if (string.IsNullOrEmpty(item.LocalCode))
                    {
                        item.LocalCode = Guid.NewGuid().ToString();
                    }

                    using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
                    {
                        SqlCommand sqlCommand = new SqlCommand();
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.CommandType = CommandType.StoredProcedure;

                        sqlCommand.CommandText = "InsertSentLetter";
                        sqlCommand.Parameters.Clear();
                        paramArray[0] = new SqlParameter("@MittenteNome", SqlDbType.VarChar, 255);
                        paramArray[0].Value = item.Sender.FirstName;
                        paramArray[1] = new SqlParameter("@MittenteCognome", SqlDbType.VarChar, 255);
                        paramArray[1].Value = item.Sender.LastName;
                        paramArray[2] = new SqlParameter("@MittenteRagioneSociale", SqlDbType.VarChar, 255);
                        paramArray[2].Value = item.Sender.Company;
                        paramArray[3] = new SqlParameter("@MittenteIndirizzo", SqlDbType.VarChar, 255);
                        paramArray[3].Value = item.Sender.Address;
                        // CAP and Provincia are declared with sizes 5 and 2, far narrower than the
                        // 255-character name and address fields.
                        paramArray[4] = new SqlParameter("@MittenteCAP", SqlDbType.VarChar, 5);
                        paramArray[4].Value = item.Sender.Zip;
                        paramArray[5] = new SqlParameter("@MittenteComune", SqlDbType.VarChar, 100);
                        paramArray[5].Value = item.Sender.City;
                        paramArray[6] = new SqlParameter("@MittenteProvincia", SqlDbType.VarChar, 2);
                        paramArray[6].Value = item.Sender.State;
                        paramArray[7] = new SqlParameter("@MittenteStato", SqlDbType.VarChar, 100);
                        paramArray[7].Value = item.Sender.Country;
                        // The first-page text is sent as VarChar of size 3200, the widest VarChar
                        // parameter in this insert.
                        paramArray[8] = new SqlParameter("@TestoPrimaPagina", SqlDbType.VarChar, 3200);
                        paramArray[8].Value = item.FirstPageText;
                        paramArray[9] = new SqlParameter("@DestinatarioNome", SqlDbType.VarChar, 255);
                        paramArray[9].Value = recipient.FirstName;
                        paramArray[10] = new SqlParameter("@DestinatarioCognome", SqlDbType.VarChar, 255);
                        paramArray[10].Value = recipient.LastName;
                        paramArray[11] = new SqlParameter("@DestinatarioRagioneSociale", SqlDbType.VarChar, 255);
                        paramArray[11].Value = recipient.CompanyName;
                        paramArray[12] = new SqlParameter("@DestinatarioIndirizzo", SqlDbType.VarChar, 255);
                        paramArray[12].Value = recipient.Address;
                        paramArray[13] = new SqlParameter("@DestinatarioCAP", SqlDbType.VarChar, 5);
                        paramArray[13].Value = recipient.Zip;
                        paramArray[14] = new SqlParameter("@DestinatarioComune", SqlDbType.VarChar, 100);
                        paramArray[14].Value = recipient.City;
                        paramArray[15] = new SqlParameter("@DestinatarioProvincia", SqlDbType.VarChar, 2);
                        paramArray[15].Value = recipient.State;
                        paramArray[16] = new SqlParameter("@DestinatarioStato", SqlDbType.VarChar, 100);
                        paramArray[16].Value = recipient.Country;
                        paramArray[17] = new SqlParameter("@FronteRetro", SqlDbType.Bit);
                        // OnlyFrontPrint goes to the FronteRetro bit and ColorPrint to Colori; the
                        // letter readers read them back from the same columns.
                        paramArray[17].Value = item.OnlyFrontPrint;
                        paramArray[18] = new SqlParameter("@Colori", SqlDbType.Bit);
                        paramArray[18].Value = item.ColorPrint;
                        paramArray[19] = new SqlParameter("@Affrancatura", SqlDbType.VarChar, 20);
                        // StampType is stored by enum name, for example "Raccomandata", which the
                        // readers' switch lowers and maps back.
                        paramArray[19].Value = item.StampType.ToString();
                        paramArray[20] = new SqlParameter("@MailMerge", SqlDbType.Bit);
                        paramArray[20].Value = item.MailMerge;
                        paramArray[21] = new SqlParameter("@Inviato", SqlDbType.DateTime);
                        // Inviato uses the local clock at each row's insert, so recipient rows of
                        // one letter can carry slightly different times.
                        paramArray[21].Value = DateTime.Now;
                        paramArray[22] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                        paramArray[22].Value = item.DeliveryTime;
                        paramArray[23] = new SqlParameter("@CodiceLettera", SqlDbType.VarChar, 50);
                        paramArray[23].Value = item.LetterCode;
                        paramArray[24] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                        paramArray[24].Value = item.LocalCode;
                        paramArray[25] = new SqlParameter("@CodiceSpedizioneSytaNor", SqlDbType.VarChar, 50);
                        paramArray[25].Value = item.JobCode;
                        paramArray[26] = new SqlParameter("@Risultato", SqlDbType.VarChar, 1000);
                        paramArray[26].Value = item.SpeditionResult.ToString();
                        paramArray[27] = new SqlParameter("@Allegati", SqlDbType.NText);
						// This is the same pipe-terminated list that the letter readers later pass
						// to FileAttachmentCollection.
						paramArray[27].Value = attachmentList;
                        
                        sqlCommand.Parameters.Add(paramArray[0]);
                        sqlCommand.Parameters.Add(paramArray[1]);
                        sqlCommand.Parameters.Add(paramArray[2]);
                        sqlCommand.Parameters.Add(paramArray[3]);
                        sqlCommand.Parameters.Add(paramArray[4]);
                        sqlCommand.Parameters.Add(paramArray[5]);
                        sqlCommand.Parameters.Add(paramArray[6]);
                        sqlCommand.Parameters.Add(paramArray[7]);
                        sqlCommand.Parameters.Add(paramArray[8]);
                        sqlCommand.Parameters.Add(paramArray[9]);
                        sqlCommand.Parameters.Add(paramArray[10]);
                        sqlCommand.Parameters.Add(paramArray[11]);
                        sqlCommand.Parameters.Add(paramArray[12]);
                        sqlCommand.Parameters.Add(paramArray[13]);
                        sqlCommand.Parameters.Add(paramArray[14]);
                        sqlCommand.Parameters.Add(paramArray[15]);
                        sqlCommand.Parameters.Add(paramArray[16]);
                        sqlCommand.Parameters.Add(paramArray[17]);
                        sqlCommand.Parameters.Add(paramArray[18]);
                        sqlCommand.Parameters.Add(paramArray[19]);
                        sqlCommand.Parameters.Add(paramArray[20]);
                        sqlCommand.Parameters.Add(paramArray[21]);
                        sqlCommand.Parameters.Add(paramArray[22]);
                        sqlCommand.Parameters.Add(paramArray[23]);
                        sqlCommand.Parameters.Add(paramArray[24]);
                        sqlCommand.Parameters.Add(paramArray[25]);
                        sqlCommand.Parameters.Add(paramArray[26]);
                        sqlCommand.Parameters.Add(paramArray[27]);
                        sqlConnection.Open();
                        sqlCommand.ExecuteNonQuery();
                        sqlConnection.Close();
                    }
                }
                // OK only after every recipient row has been written.
                c = new Result("OK");
            }
            catch (Exception ex)
            {
                // On failure, rows inserted for earlier recipients remain, and Description holds
                // the exception text.
                c = new Result("KO");
                c.Description = ex.ToString();
            }

            return c;
        }

        /// <summary>
        /// Writes one InsertSentPhone row per recipient. There is no sender field: each row holds
        /// the recipient's PhoneMobile, the attachment list and the text-to-speech message.
        /// </summary>
        public Result InsertIntoSent(Voice item)
        {
            Result c = null;
            try
            {
                string attachmentList = string.Empty;
                foreach (FileAttachment attachment in item.Attachments)
                {
					// Each CompletePath is followed by "|", and the resulting string is shared by
					// every recipient row.
					attachmentList += attachment.CompletePath + "|";
                }
                
                SqlParameter[] paramArray = new SqlParameter[9];
                foreach (Recipient recipient in item.Recipients)
                {
                    // VoiceCode and LocalCode are generated once when empty and then reused by all
                    // recipient rows, and the caller sees the generated values in the item.
                    if (string.IsNullOrEmpty(item.VoiceCode))
                    {
                        item.VoiceCode = Guid.NewGuid().ToString();
                    }

                    if (string.IsNullOrEmpty(item.LocalCode))
                    {
                        item.LocalCode = Guid.NewGuid().ToString();
                    }

                    using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
                    {
                        SqlCommand sqlCommand = new SqlCommand();
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.CommandType = CommandType.StoredProcedure;

                        sqlCommand.CommandText = "InsertSentPhone";
                        sqlCommand.Parameters.Clear();
                        paramArray[0] = new SqlParameter("@Destinatario", SqlDbType.VarChar, 20);
                        paramArray[0].Value = recipient.PhoneMobile;
                        paramArray[1] = new SqlParameter("@ElencoFile", SqlDbType.NText);
                        paramArray[1].Value = attachmentList;
                        paramArray[2] = new SqlParameter("@Messaggio", SqlDbType.VarChar, 2000);
                        // The message is sent as VarChar of size 2000, and the voice readers turn
                        // a NULL in this column back into an empty string.
                        paramArray[2].Value = item.TextToSpeechMessage;
                        paramArray[3] = new SqlParameter("@Inviato", SqlDbType.DateTime);
                        // Inviato is taken from the local clock for each row; DeliveryTime comes
                        // from the item.
                        paramArray[3].Value = DateTime.Now;
                        paramArray[4] = new SqlParameter("@CodicePhone", SqlDbType.VarChar, 50);
                        paramArray[4].Value = item.VoiceCode;
                        paramArray[5] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                        paramArray[5].Value = item.LocalCode;
                        paramArray[6] = new SqlParameter("@CodiceSpedizioneSytaNor", SqlDbType.VarChar, 50);
                        paramArray[6].Value = item.JobCode;
                        paramArray[7] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                        paramArray[7].Value = item.DeliveryTime;
                        paramArray[8] = new SqlParameter("@Risultato", SqlDbType.VarChar, 1000);
                        paramArray[8].Value = item.SpeditionResult.ToString();

                        sqlCommand.Parameters.Add(paramArray[0]);
                        sqlCommand.Parameters.Add(paramArray[1]);
                        sqlCommand.Parameters.Add(paramArray[2]);
                        sqlCommand.Parameters.Add(paramArray[3]);
                        sqlCommand.Parameters.Add(paramArray[4]);
                        sqlCommand.Parameters.Add(paramArray[5]);
                        sqlCommand.Parameters.Add(paramArray[6]);
                        sqlCommand.Parameters.Add(paramArray[7]);
                        sqlCommand.Parameters.Add(paramArray[8]);
                        sqlConnection.Open();
                        sqlCommand.ExecuteNonQuery();
                        sqlConnection.Close();
                    }
                }
                // OK only after the loop has finished for every recipient.
                c = new Result("OK");
            }
            catch (Exception ex)
            {
                // KO with the exception text, while rows already written for earlier recipients
                // stay in place.
                c = new Result("KO");
                c.Description = ex.ToString();
            }

            return c;
        }

		public Result DeleteAllSentSMS()
		{
			return DeleteSMS(string.Empty);
		}

		public Result DeleteAllSentFAX()
		{
            // An empty code makes DeleteFAX run DeleteSentFAX with no parameter at all.
            return DeleteFAX(string.Empty);
		}

        public Result DeleteAllSentLetter()
        {
            // An empty code makes DeleteLettter run DeleteSentLetter with no parameter at all.
            return DeleteLettter(string.Empty);
        }

        public Result DeleteAllSentVoice()
        {
            // An empty code makes DeleteVoice run DeleteSentPhone with no parameter at all.
            return DeleteVoice(string.Empty);
        }
		#region DeleteSentMessage
		/// <summary>
		/// An item whose SMSCode is null or empty deletes nothing and returns "KO". Because codes
		/// are shared across recipient rows, a valid code addresses every row of that message.
		/// </summary>
		public Result DeleteSentMessage(Sms item)
		{
			// Unlike the fax, letter and voice overloads, the KO result here also carries a
			// description.
			if (string.IsNullOrEmpty(item.SMSCode))
			{
				Result c = new Result("KO");
				c.Description = "empty SMSCode";
				return c;
			}
			return DeleteSMS(item.SMSCode);
		}

		/// <summary>
		/// An empty FaxCode returns KO without a Description and sends nothing to the database.
		/// This check runs outside any try, so a null item throws NullReferenceException to the
		/// caller.
		/// </summary>
		public Result DeleteSentMessage(Fax item)
		{
			if (string.IsNullOrEmpty(item.FaxCode))
				return new Result("KO");
			return DeleteFAX(item.FaxCode);
		}

		/// <summary>
		/// An empty LetterCode returns KO without a Description, so the empty-code path that
		/// deletes with no parameter cannot be reached from here.
		/// </summary>
		public Result DeleteSentMessage(Letter item)
		{
			if (string.IsNullOrEmpty(item.LetterCode))
				return new Result("KO");
			return DeleteLettter(item.LetterCode);
		}

		/// <summary>
		/// An empty VoiceCode returns KO before DeleteVoice is called, keeping the no-parameter
		/// path for DeleteAllSentVoice.
		/// </summary>
		public Result DeleteSentMessage(Voice item)
		{
			if (string.IsNullOrEmpty(item.VoiceCode))
				return new Result("KO");
            return DeleteVoice(item.VoiceCode);
		}
		#endregion

		#region CountSentMessages
		/// <summary>
		/// Dispatches to one private counter per message kind. Any other value leaves count at 0,
		/// and a failed count also returns 0, so 0 cannot tell a zero count from an error.
		/// </summary>
		public int CountSentMessages(MessageType MessageType)
		{
            int count = 0;
            switch (MessageType)
            {
                case MessageType.Voice:
                    count = CountVoice();
                    break;
                case MessageType.Letter:
                    count = CountLetter();
                    break;
                case MessageType.Fax:
                    count = CountFAX();
                    break;
                case MessageType.Sms:
                    count = CountSMS();
                    break;
            }
            return count;
        }
		#endregion

		#endregion

		#region Private

		#region Delete
		/// <summary>
		/// Shared by DeleteSentMessage(Voice) and DeleteAllSentVoice. Whether a code parameter is
		/// sent depends only on whether VoiceCode is empty.
		/// </summary>
		private Result DeleteVoice(string VoiceCode)
		{
			Result c = null;
			try
			{
				SqlParameter[] paramArray = new SqlParameter[1];
				SqlCommand sqlCommand = null;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "DeleteSentPhone";
					sqlCommand.Parameters.Clear();
					// With a null or empty code the procedure runs with no parameters;
					// DeleteAllSentVoice takes this path.
					if (!string.IsNullOrEmpty(VoiceCode))
					{
						paramArray[0] = new SqlParameter("@CodicePhone", SqlDbType.VarChar, 50);
						paramArray[0].Value = VoiceCode;
						sqlCommand.Parameters.Add(paramArray[0]);
					}
					sqlConnection.Open();
					// The affected-row count is not checked, so OK is returned even when no row
					// matched the code.
					sqlCommand.ExecuteNonQuery();
					sqlConnection.Close();
				}
				c = new Result("OK");
			}
			catch (Exception ex)
			{
				// Description holds the full exception text when the delete fails.
				c = new Result("KO");
				c.Description = ex.ToString();
			}

			return c;
		}

		private Result DeleteFAX(string FAXCode)
		{
			Result c = null;
			try
			{
				SqlParameter[] paramArray = new SqlParameter[1];
				SqlCommand sqlCommand = null;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "DeleteSentFAX";
					sqlCommand.Parameters.Clear();
					// With an empty code DeleteSentFAX runs without parameters, which is the route
					// DeleteAllSentFAX uses.
					if (!string.IsNullOrEmpty(FAXCode))
					{
						paramArray[0] = new SqlParameter("@CodiceFAX", SqlDbType.VarChar, 50);
						paramArray[0].Value = FAXCode;
						sqlCommand.Parameters.Add(paramArray[0]);
					}
					sqlConnection.Open();
					// The affected-row count is ignored, so a code that matches nothing still
					// gives OK.
					sqlCommand.ExecuteNonQuery();
					sqlConnection.Close();
				}
				c = new Result("OK");
			}
			catch (Exception ex)
			{
				c = new Result("KO");
				c.Description = ex.ToString();
			}

			return c;
		}

		private Result DeleteLettter(string LetterCode)
		{
			Result c = null;
			try
			{
				SqlParameter[] paramArray = new SqlParameter[1];
				SqlCommand sqlCommand = null;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "DeleteSentLetter";
					sqlCommand.Parameters.Clear();
					// An empty code leaves the command without parameters; this is how
					// DeleteAllSentLetter reaches the procedure.
					if (!string.IsNullOrEmpty(LetterCode))
					{
						paramArray[0] = new SqlParameter("@CodiceLettera", SqlDbType.VarChar, 50);
						paramArray[0].Value = LetterCode;
						sqlCommand.Parameters.Add(paramArray[0]);
					}
					sqlConnection.Open();
					// The affected-row count is ignored, so OK does not mean a row was removed.
					sqlCommand.ExecuteNonQuery();
					sqlConnection.Close();
				}
				c = new Result("OK");
			}
			catch (Exception ex)
			{
				c = new Result("KO");
				c.Description = ex.ToString();
			}

			return c;
		}

		private Result DeleteSMS(string SMSCode)
		{
			Result c = null;
			try
			{
				SqlParameter[] paramArray = new SqlParameter[1];
				SqlCommand sqlCommand = null;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "DeleteSentSMS";
					sqlCommand.Parameters.Clear();
					// An empty code runs DeleteSentSMS with no parameters, the path
					// DeleteAllSentSMS takes.
					if (!string.IsNullOrEmpty(SMSCode))
					{
						paramArray[0] = new SqlParameter("@CodiceSMS", SqlDbType.VarChar, 50);
						paramArray[0].Value = SMSCode;
						sqlCommand.Parameters.Add(paramArray[0]);
					}
					sqlConnection.Open();
					// The affected-row count is ignored, so OK is returned whether or not a row
					// matched.
					sqlCommand.ExecuteNonQuery();
					sqlConnection.Close();
				}
				c = new Result("OK");
			}
			catch (Exception ex)
			{
				c = new Result("KO");
				c.Description = ex.ToString();
			}

			return c;
		}
		#endregion

		#region Count
		/// <summary>
		/// Reads the first column of the first row returned by GetNumberOfSentPhones.
		/// </summary>
		private int CountVoice()
		{
			int num = 0;
			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetNumberOfSentPhones";
					sqlCommand.Parameters.Clear();
					sqlConnection.Open();
					// Convert.ToInt32 turns a null scalar, meaning no rows at all, into 0. A
					// DBNull or non-numeric value throws and is caught below, which also gives 0.
					num = Convert.ToInt32(sqlCommand.ExecuteScalar());
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				// Errors become 0, the same value as an empty count.
				num = 0;
			}

			return num;
		}

		/// <summary>
		/// Reads the first column of the first row returned by GetNumberOfSentSMS, with the same
		/// null and failure handling as CountVoice.
		/// </summary>
		private int CountSMS()
		{
			int num = 0;
			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetNumberOfSentSMS";
					sqlCommand.Parameters.Clear();
					sqlConnection.Open();
					num = Convert.ToInt32(sqlCommand.ExecuteScalar());
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				num = 0;
			}

			return num;
		}

		/// <summary>
		/// Same as CountSMS, but for GetNumberOfSentFAX; a failure returns 0.
		/// </summary>
		private int CountFAX()
		{
			int num = 0;
			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetNumberOfSentFAX";
					sqlCommand.Parameters.Clear();
					sqlConnection.Open();
					num = Convert.ToInt32(sqlCommand.ExecuteScalar());
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				num = 0;
			}

			return num;
		}

		/// <summary>
		/// Same as CountSMS, but for GetNumberOfSentLetters; a failure returns 0.
		/// </summary>
		private int CountLetter()
		{
			int num = 0;
			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "GetNumberOfSentLetters";
					sqlCommand.Parameters.Clear();
					sqlConnection.Open();
					num = Convert.ToInt32(sqlCommand.ExecuteScalar());
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				num = 0;
			}
			return num;
		}
        #endregion
        
        #region Find
		public SmsCollection FindSentSMS(string SearchString)
		{
			SmsCollection items = new SmsCollection();
			SqlParameter[] paramArray = new SqlParameter[1];
			try
			{
				Sms item;
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "FindSentSMS";
					sqlCommand.Parameters.Clear();
					// All four search methods send the search text under the same @Word name, as
					// VarChar of size 50.
					paramArray[0] = new SqlParameter("@Word", SqlDbType.VarChar, 50);
					paramArray[0].Value = SearchString;
					sqlCommand.Parameters.Add(paramArray[0]);
					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					while (dataReader.Read())
					{
						item = new Sms();
						itemDest = new Recipient();
						item.Sender.From = dataReader["Mittente"].ToString();
						itemDest.PhoneMobile = dataReader["Destinatario"].ToString();
						item.Recipients.Add(itemDest);
						item.Message = dataReader["Messaggio"].ToString();
						// Uses the same mapping as the other SMS readers, so empty or unrecognised
						// Tipologia text gives SMSType.fast.
						switch (dataReader["Tipologia"].ToString().ToLower())
						{
							case "normal":
								item.Quality = SMSType.Normal;
								break;
							case "fast":
								item.Quality = SMSType.fast;
								break;
							case "notification":
								item.Quality = SMSType.Notification;
								break;
							default:
								item.Quality = SMSType.fast;
								break;
						}
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.SMSCode = dataReader["CodiceSMS"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());

						// Rows that fail IsValid are left out of the search result.
						if (item.IsValid().Validated)
							items.Add(item);

						item = null;
					}
					dataReader.Dispose();
					sqlConnection.Close();
					GC.Collect();
				}
			}
			catch (Exception ex)
			{
				// On failure the matches gathered so far are dropped, so the caller gets an empty
				// collection.
				items.Clear();
			}

			return items;
		}

		public VoiceCollection FindSentVoice(string SearchString)
		{
			VoiceCollection items = new VoiceCollection();
			SqlParameter[] paramArray = new SqlParameter[1];
			try
			{
				Voice item;
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "FindSentPhone";
					sqlCommand.Parameters.Clear();
					paramArray[0] = new SqlParameter("@Word", SqlDbType.VarChar, 50);
					paramArray[0].Value = SearchString;
					sqlCommand.Parameters.Add(paramArray[0]);
					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					while (dataReader.Read())
					{
						item = new Voice();
						itemDest = new Recipient();
						itemDest.PhoneMobile = dataReader["Destinatario"].ToString();
						item.Recipients.Add(itemDest);
						item.Attachments = new FileAttachmentCollection(dataReader["ElencoFile"].ToString());
						// A NULL message becomes string.Empty, and a missing Messaggio column
						// makes GetOrdinal throw, which ends the search with an empty collection.
						item.TextToSpeechMessage = dataReader.IsDBNull(dataReader.GetOrdinal("Messaggio")) ? string.Empty : dataReader["Messaggio"].ToString();
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
                        item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.VoiceCode = dataReader["CodicePhone"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());
                        if (item.IsValid().Validated)
                            items.Add(item);

                        item = null;
					}
					dataReader.Dispose();
					sqlConnection.Close();
					GC.Collect();
				}
			}
			catch (Exception ex)
			{
				// Any failure empties the collection, so partial search results are never
				// returned.
				items.Clear();
			}

			return items;
		}

		public FaxCollection FindSentFax(string SearchString)
		{
			FaxCollection items = new FaxCollection();
			SqlParameter[] paramArray = new SqlParameter[1];
			try
			{
				Fax item;
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "FindSentFAX";
					sqlCommand.Parameters.Clear();
					paramArray[0] = new SqlParameter("@Word", SqlDbType.VarChar, 50);
					paramArray[0].Value = SearchString;
					sqlCommand.Parameters.Add(paramArray[0]);
					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					while (dataReader.Read())
					{
						item = new Fax();
						itemDest = new Recipient();
						item.HeaderName = dataReader["NomeMittente"].ToString();
						item.HeaderFax = dataReader["FaxMittente"].ToString();
						// As in GetSentFAX(), the header name and number are copied into Sender so
						// they match what InsertIntoSent(Fax) falls back to.
						item.Sender.FirstName = item.HeaderName;
						item.Sender.FaxNumber = item.HeaderFax;
						itemDest.Fax = dataReader["Destinatario"].ToString();
						item.Recipients.Add(itemDest);
						item.Attachments = new FileAttachmentCollection(dataReader["ElencoFile"].ToString());
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.FaxCode = dataReader["CodiceFAx"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());

                        if (item.IsValid().Validated)
                            items.Add(item);

                        item = null;
					}
					dataReader.Dispose();
					sqlConnection.Close();
					GC.Collect();
				}
			}
			catch (Exception ex)
			{
				// A failure clears the matches already collected.
				items.Clear();
			}

			return items;
		}

		public LetterCollection FindSentLetter(string SearchString)
		{
			LetterCollection items = new LetterCollection();
			SqlParameter[] paramArray = new SqlParameter[1];
			try
			{
				Letter item;
				Recipient itemDest;
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlCommand.CommandType = CommandType.StoredProcedure;

					sqlCommand.CommandText = "FindSentLetter";
					sqlCommand.Parameters.Clear();
					paramArray[0] = new SqlParameter("@Word", SqlDbType.VarChar, 50);
					paramArray[0].Value = SearchString;
					sqlCommand.Parameters.Add(paramArray[0]);
					sqlConnection.Open();
					SqlDataReader dataReader = sqlCommand.ExecuteReader();
					while (dataReader.Read())
					{
						item = new Letter();
						itemDest = new Recipient();
						item.Sender.FirstName = dataReader["MittenteNome"].ToString();
						item.Sender.LastName = dataReader["MittenteCognome"].ToString();
						item.Sender.Company = dataReader["MittenteRagioneSociale"].ToString();
						item.Sender.Address = dataReader["MittenteIndirizzo"].ToString();
						item.Sender.Zip = dataReader["MittenteCAP"].ToString();
						item.Sender.City = dataReader["MittenteComune"].ToString();
						item.Sender.State = dataReader["MittenteProvincia"].ToString();
						item.Sender.Country = dataReader["MittenteStato"].ToString();
						item.FirstPageText = dataReader["TestoPrimaPagina"].ToString();
						itemDest.FirstName = dataReader["DestinatarioNome"].ToString();
						itemDest.LastName = dataReader["DestinatarioCognome"].ToString();
						itemDest.CompanyName = dataReader["DestinatarioRagioneSociale"].ToString();
						itemDest.Address = dataReader["DestinatarioIndirizzo"].ToString();
						itemDest.Zip = dataReader["DestinatarioCAP"].ToString();
						itemDest.City = dataReader["DestinatarioComune"].ToString();
						itemDest.State = dataReader["DestinatarioProvincia"].ToString();
						itemDest.Country = dataReader["DestinatarioStato"].ToString();
						item.Recipients.Add(itemDest);
						item.OnlyFrontPrint = Convert.ToBoolean(dataReader["FronteRetro"]);
						item.ColorPrint = Convert.ToBoolean(dataReader["Colori"]);
						// Lowered stamp text "prioritaria", "raccomandata" or "raccomandataar"
						// selects its LetterType; anything else becomes Prioritaria.
						switch (dataReader["Affrancatura"].ToString().ToLower())
						{
							case "prioritaria":
								item.StampType = LetterType.Prioritaria;
								break;
							case "raccomandata":
								item.StampType = LetterType.Raccomandata;
								break;
							case "raccomandataar":
								item.StampType = LetterType.RaccomandataAR;
								break;
							default:
								item.StampType = LetterType.Prioritaria;
								break;
						}

						item.MailMerge = Convert.ToBoolean(dataReader["MailMerge"]);
						item.JobFinished = Convert.ToDateTime(dataReader["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dataReader["DeliveryTime"]);
						item.LetterCode = dataReader["CodiceLettera"].ToString();
						item.LocalCode = dataReader["CodiceSpedizione"].ToString();
						item.JobCode = dataReader["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dataReader["Risultato"].ToString());
						item.Attachments = new FileAttachmentCollection(dataReader["Allegati"].ToString());
                        
                        // Only letters that pass IsValid are returned.
                        if (item.IsValid().Validated)
                            items.Add(item);

                        item = null;
					}
					dataReader.Dispose();
					sqlConnection.Close();
					GC.Collect();
				}
			}
			catch (Exception ex)
			{
				// As in GetSentLetter(), a fresh empty collection replaces the partial one on
				// failure.
				items = new LetterCollection();
			}

			return items;
		}
        #endregion

        #region NotSupported
        /// <summary>
        /// Every MMS operation throws a plain Exception without touching the database, unlike the
        /// other methods, which turn failures into a KO Result or an empty value.
        /// </summary>
        public Result InsertIntoSent(MMS item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Throws on every call, so callers listing sent messages across all kinds need to handle
        /// MMS on their own.
        /// </summary>
        public MMSCollection GetSentMMS()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Throws on every call instead of returning null or an empty MMS.
        /// </summary>
        public MMS GetSentMMS(string MMSCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Throws on every call, even for an item with an empty code.
        /// </summary>
        public Result DeleteSentMessage(MMS item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Throws on every call; no DeleteSentMMS procedure is called.
        /// </summary>
        public Result DeleteAllSentMMS()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Throws on every call, whatever the search text.
        /// </summary>
        public MMSCollection FindSentMMS(string SearchString)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #endregion
    }
}
