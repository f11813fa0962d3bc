/*
 * Keeps the history of sent SMS, MMS, fax, letters and voice calls in SQLite, with one table per
 * kind: SentSMS, SentMMS, SentFAX, SentLetter and SentPhone. The InsertIntoSent overloads write
 * one row per recipient and then delete the message from its matching Queue* table. The list reads
 * return whole tables newest first, most of them joining the Rubrica table for recipient names.
 * The by-code reads return one message, and the Find* methods turn a space-separated search string
 * into parameterised LIKE filters. The only shared state is the connection string read at
 * construction. Errors are swallowed: lists come back empty, single lookups return an Empty*
 * object, and writes and deletes return a Result of "KO".
 */
using System;
using System.Data;
using System.Data.SQLite;
using SytaNor.Framework.Utility;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
	/// <summary>
	/// Apart from the connection string it holds no per-call state, so one instance can serve any
	/// sequence of calls. Every query passes that string, the SQL text and an optional parameter
	/// array to SQLiteHelper.
	/// </summary>
	public class SendedDataProvider : ISytaNorSendedDataProvider
	{
		/// <summary>
		/// Set once by the constructor. Only InsertIntoSent(Sms) checks it for blank before use.
		/// Every other method passes it on as it is and relies on its own catch block if the query
		/// fails.
		/// </summary>
		string _connectionString = string.Empty;

		public SendedDataProvider()
		{			
			// Read once per instance, so a provider already built keeps the string it got here
			// even if the configured value later changes.
			_connectionString = global::SytaNor.Framework.Utility.Database.ConnectionString.Get();
		}

		#region GetSent* methods

		/// <summary>
		/// Builds one MMS per SentMMS row, each with exactly one recipient, newest first. The LEFT
		/// JOIN keeps rows whose IDDestinatario has no Rubrica match; for those rows every Rubrica
		/// column comes back NULL.
		/// </summary>
		public MMSCollection GetSentMMS()
		{
			MMSCollection messageCollection = new MMSCollection();
			MMS currentMMS;
			Recipient currentRecipient;

			try 
			{
				// Ordinals are 0 destinatario, 1 oggetto, 2 messaggio, 3 audiofiles, 4 imagefiles,
				// 5 codicemms, 6 codicespedizione, 7 inviato, 8 risultato, 9 CodiceUtente, 10
				// Nome, 11 Cognome, 12 RagioneSociale, 13 Cellulare. The loop reads by position,
				// so changing this list means renumbering the reads below. deliverytime and
				// codicespedizionesytanor are not selected, so DeliveryTime and JobCode keep
				// whatever MMS(true) gives them.
				string commandText = "SELECT SentMMS.destinatario, SentMMS.oggetto, SentMMS.messaggio, SentMMS.audiofiles, SentMMS.imagefiles, SentMMS.codicemms, SentMMS.codicespedizione, SentMMS.inviato, SentMMS.risultato, Rubrica.CodiceUtente, Rubrica.Nome, Rubrica.Cognome, Rubrica.RagioneSociale, Rubrica.Cellulare FROM SentMMS LEFT JOIN Rubrica ON SentMMS.IDDestinatario = Rubrica.CodiceUtente ORDER BY SentMMS.inviato DESC";
				using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, null))
				{
					while(dr.Read())
					{											
						currentMMS = new MMS(true);
						currentRecipient = new Recipient();
						// Ordinal 10 is Rubrica.Nome. NULL there means the join found no entry, or
						// found one without a Nome. The recipient is then built from the stored
						// number alone, with UserCode "0", the same marker InsertIntoSent writes
						// for a recipient without a code.
						if (dr.IsDBNull(10))
						{
							currentRecipient.FirstName = string.Empty;
							currentRecipient.LastName = string.Empty;
							currentRecipient.CompanyName = string.Empty;
							currentRecipient.PhoneMobile = dr.GetString(0);
							currentRecipient.UserCode = "0";
						}
						else
						{
							currentRecipient.FirstName = dr.GetString(10);
							currentRecipient.LastName = dr.GetString(11);
							currentRecipient.CompanyName = dr.GetString(12);
							// In both branches PhoneMobile comes from SentMMS.destinatario and not
							// from Rubrica.Cellulare (13). The shown number is therefore the one
							// the message went to, even if the entry has changed since.
							currentRecipient.PhoneMobile = dr.GetString(0);
							currentRecipient.UserCode = dr.GetString(9);
						}
						// The chained assignment gives the stored subject to both the message and
						// its sender. InsertIntoSent(MMS) writes Sender.Subject into oggetto, so
						// reading it back restores both.
						currentMMS.Subject = currentMMS.Sender.Subject = dr.GetString(1);
						currentMMS.Recipients.Add(currentRecipient);
						currentMMS.Message = dr.GetString(2);
						// audiofiles and imagefiles hold the text InsertIntoSent(MMS) built by
						// ending each path with "|", such as "a.wav|b.wav|" for two files. That
						// text goes unchanged to the FileAttachmentCollection constructor.
						currentMMS.AudioAttachments = new FileAttachmentCollection(dr.GetString(3));
						currentMMS.ImageAttachments = new FileAttachmentCollection(dr.GetString(4));
						currentMMS.MmsCode = dr.GetString(5);
						currentMMS.LocalCode = dr.GetString(6);
						// GetDateTime and GetString throw on a NULL column. Such a throw on any
						// row ends the whole read in the catch block below.
						currentMMS.JobFinished = dr.GetDateTime(7);
						currentMMS.SpeditionResult = new Result(dr.GetString(8));
						messageCollection.Add(currentMMS);
						// Clearing the local after Add leaves the collection as the only holder of
						// this row's object.
						currentMMS = null;					
					}
				}
				// A full collection is forced once the reader has been disposed, on the success
				// path only.
				GC.Collect();
			} 
			catch (Exception ex) 
			{
                // ForceWrite is raised only around this one Write call and lowered again right
                // after.
                Log.ForceWrite = true;
				Log.Write("get from sent mms", ex.ToString());
                Log.ForceWrite = false;
				// A failure on any row discards the rows already read. Callers get an empty list,
				// not a partial one, and cannot tell it from an empty table except through the
				// log.
				messageCollection.Clear();
			}

			return messageCollection;
		}

		/// <summary>
		/// Same shape as GetSentMMS(): one Sms and one recipient per SentSMS row, newest first,
		/// joined to Rubrica.
		/// </summary>
		public SmsCollection GetSentSMS()
		{
			SmsCollection messageCollection = new SmsCollection();
			Sms currentSMS = null;
			Recipient currentRecipient = null;

			try 
			{
				// Ordinals are 0 Mittente, 1 Destinatario, 2 Messaggio, 3 Tipologia, 4 Inviato, 5
				// CodiceSMS, 6 Risultato, 7 CodiceUtente, 8 Nome, 9 Cognome, 10 RagioneSociale, 11
				// Cellulare. DeliveryTime, CodiceSpedizione and CodiceSpedizioneSytaNor are not
				// selected, so those properties are not filled by this read.
				string commandText = "SELECT SentSMS.Mittente, SentSMS.Destinatario, SentSMS.Messaggio, SentSMS.Tipologia, SentSMS.Inviato, SentSMS.CodiceSMS, SentSMS.Risultato, Rubrica.CodiceUtente, Rubrica.Nome, Rubrica.Cognome, Rubrica.RagioneSociale, Rubrica.Cellulare FROM SentSMS LEFT JOIN Rubrica ON SentSMS.IDDestinatario = Rubrica.CodiceUtente ORDER BY SentSMS.inviato DESC";

				using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, null))
				{
					while(dr.Read())
					{						
						currentSMS = new Sms(true);
						currentRecipient = new Recipient();
						// Here Rubrica.Nome sits at 8, not 10, because the SentSMS column list is
						// shorter. A NULL there takes the no-match branch.
						if (dr.IsDBNull(8))
						{
							currentRecipient.FirstName = string.Empty;
							currentRecipient.LastName = string.Empty;
							currentRecipient.CompanyName = string.Empty;
							// Destinatario (1) fills PhoneMobile in both branches.
							// Rubrica.Cellulare (11) is selected but never read.
							currentRecipient.PhoneMobile = dr.GetString(1);  
							currentRecipient.UserCode = "0";
						}
						else
						{
							currentRecipient.FirstName = dr.GetString(8);
							currentRecipient.LastName = dr.GetString(9);
							currentRecipient.CompanyName = dr.GetString(10);
							currentRecipient.PhoneMobile = dr.GetString(1); 
							currentRecipient.UserCode = dr.GetString(7);
						}
						currentSMS.Recipients.Add(currentRecipient);
						// Mittente holds the sender text that InsertIntoSent(Sms) took from
						// Sender.From.
						currentSMS.Sender.From = dr.GetString(0);
						currentSMS.Message = dr.GetString(2);
						// Lower-casing makes the match case-insensitive. InsertIntoSent(Sms)
						// stores item.Quality.ToString(), for example "Notification", which
						// becomes "notification" here and maps back to SMSType.Notification. Any
						// other text, including an empty one, reads as Fast.
						switch(dr.GetString(3).ToLower()) 
						{
							case "normal": currentSMS.Quality = SMSType.Normal; break;
							case "fast": currentSMS.Quality = SMSType.Fast; break;
							case "notification": currentSMS.Quality = SMSType.Notification; break;
							default: currentSMS.Quality = SMSType.Fast; break;
						}
						currentSMS.JobFinished = dr.GetDateTime(4);
						currentSMS.SMSCode = dr.GetString(5);
						// Risultato holds the Result's ToString() text as written by
						// InsertIntoSent. It is turned back into a Result through the string
						// constructor.
						currentSMS.SpeditionResult = new Result(dr.GetString(6));

						messageCollection.Add(currentSMS);
						currentSMS = null;
					}
				}
				GC.Collect();
			} 
			catch (Exception ex) 
			{
                Log.ForceWrite = true;
                Log.Write("GetSentSMS Exception ", ex.ToString());
				Log.ForceWrite = false;
				// As in GetSentMMS(), one failing row empties the whole list after the failure is
				// logged.
				messageCollection.Clear();
			}

			return messageCollection;
		}

		/// <summary>
		/// Reads every sent fax, newest first. Ordinals: 0 NomeMittente to 9 Risultato, then 10
		/// CodiceUtente to 15 Fax. DeliveryTime (5) and CodiceSpedizioneSytaNor (8) are selected
		/// but not read here.
		/// </summary>
		public FaxCollection GetSentFAX()
		{
			// Rows are read by position using the ordinals listed in the summary above.
			FaxCollection messageCollection = new FaxCollection();
			Fax currentFax;
			Recipient currentRecipient;

			try 
			{
				string commandText = "SELECT SentFAX.NomeMittente, SentFAX.FaxMittente, SentFAX.Destinatario, SentFAX.ElencoFile, SentFAX.Inviato, SentFAX.DeliveryTime, SentFAX.CodiceFAX, SentFAX.CodiceSpedizione, SentFAX.CodiceSpedizioneSytaNor, SentFAX.Risultato, Rubrica.CodiceUtente, Rubrica.Nome, Rubrica.Cognome, Rubrica.RagioneSociale, Rubrica.Cellulare, Rubrica.Fax FROM SentFAX LEFT JOIN Rubrica ON SentFAX.IDDestinatario = Rubrica.CodiceUtente ORDER BY SentFAX.inviato DESC";
				using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, null))
				{
					while(dr.Read())
					{
						currentFax = new Fax(true);
						currentRecipient = new Recipient();

						// Here Rubrica.Nome is ordinal 11, because SentFAX has ten leading columns
						// and CodiceUtente sits at 10. A NULL there means no address-book match.
						if (dr.IsDBNull(11))
						{
							currentRecipient.FirstName = string.Empty;
							currentRecipient.LastName = string.Empty;
							currentRecipient.CompanyName = string.Empty;
							// Without a match PhoneMobile is left blank. With a match it comes
							// from Rubrica.Cellulare (14). In both cases the fax number comes from
							// SentFAX.Destinatario (2), and Rubrica.Fax (15) is not read.
							currentRecipient.PhoneMobile = string.Empty;
							currentRecipient.Fax = dr.GetString(2);
							currentRecipient.UserCode = "0";
						}
						else
						{
							currentRecipient.FirstName = dr.GetString(11);
							currentRecipient.LastName = dr.GetString(12);
							currentRecipient.CompanyName = dr.GetString(13);
							currentRecipient.PhoneMobile = dr.GetString(14);
							currentRecipient.Fax = dr.GetString(2);
							currentRecipient.UserCode = dr.GetString(10);
						}
						currentFax.Recipients.Add(currentRecipient);
						currentFax.HeaderName = dr.GetString(0);
						currentFax.HeaderFax = dr.GetString(1);
						// HeaderName and HeaderFax are mirrored into Sender. InsertIntoSent(Fax)
						// falls back from the header fields to these Sender fields when writing,
						// so the pair survives a write and read-back either way.
						currentFax.Sender.FirstName = currentFax.HeaderName;
						currentFax.Sender.FaxNumber = currentFax.HeaderFax;
						// ElencoFile is the "|"-terminated path list that InsertIntoSent(Fax)
						// builds from the attachments.
						currentFax.Attachments = new FileAttachmentCollection(dr.GetString(3));
						currentFax.JobFinished = dr.GetDateTime(4);
						// CodiceFAX (6) becomes FaxCode and CodiceSpedizione (7) becomes
						// LocalCode.
						currentFax.FaxCode = dr.GetString(6);
						currentFax.LocalCode = dr.GetString(7);
						currentFax.SpeditionResult = new Result(dr.GetString(9));

						messageCollection.Add(currentFax);
						currentFax = null;					
					}
				}
				GC.Collect();
			} 
			catch (Exception ex) 
			{
                Log.ForceWrite = true;
				Log.Write("get from sent fax", ex.ToString());
                Log.ForceWrite = false;
				messageCollection.Clear();
			}

			return messageCollection;
		}

		/// <summary>
		/// Unlike the other list reads this one has no Rubrica join. Every recipient field,
		/// UserCode included, comes from the SentLetter row, because InsertIntoSent(Letter) stores
		/// the full recipient address with each row.
		/// </summary>
		public LetterCollection GetSentLetter()
		{
			LetterCollection messageCollection = new LetterCollection();
			Letter currentLetter;
			Recipient currentRecipient;

			try 
			{
				// Ordinals 0 to 7 are the Mittente* sender columns and 8 is TestoPrimaPagina. 9 to
				// 16 are the Destinatario* recipient columns, then 17 FronteRetro, 18 Colori, 19
				// Affrancatura, 20 MailMerge, 21 Inviato, 22 DeliveryTime, 23 CodiceLettera, 24
				// CodiceSpedizione, 25 CodiceSpedizioneSytaNor, 26 Risultato, 27 Allegati and 28
				// IDDestinatario.
				string commandText = "SELECT MittenteNome, MittenteCognome, MittenteRagioneSociale, MittenteIndirizzo, MittenteCAP, MittenteComune, MittenteProvincia, MittenteStato, TestoPrimaPagina, DestinatarioNome, DestinatarioCognome, DestinatarioRagioneSociale, DestinatarioIndirizzo, DestinatarioCAP, DestinatarioComune, DestinatarioProvincia, DestinatarioStato, FronteRetro, Colori, Affrancatura, MailMerge, Inviato, DeliveryTime, CodiceLettera, CodiceSpedizione, CodiceSpedizioneSytaNor, Risultato, Allegati, IDDestinatario FROM SentLetter ORDER BY inviato DESC";
				using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, null))
				{
					while(dr.Read())
					{
						currentLetter = new Letter(true);
						currentRecipient = new Recipient();				
						currentLetter.Sender.FirstName = dr.GetString(0);
						currentLetter.Sender.LastName = dr.GetString(1);
						currentLetter.Sender.Company = dr.GetString(2);
						currentLetter.Sender.Address = dr.GetString(3);
						currentLetter.Sender.Zip = dr.GetString(4);
						currentLetter.Sender.City = dr.GetString(5);
						currentLetter.Sender.State = dr.GetString(6);
						currentLetter.Sender.Country = dr.GetString(7);
						currentLetter.FirstPageText = dr.GetString(8);
						currentRecipient.FirstName = dr.GetString(9);
						currentRecipient.LastName = dr.GetString(10);
						currentRecipient.CompanyName = dr.GetString(11);
						currentRecipient.Address = dr.GetString(12);
						currentRecipient.Zip = dr.GetString(13);
						currentRecipient.City = dr.GetString(14);
						currentRecipient.State = dr.GetString(15);
						currentRecipient.Country = dr.GetString(16);
						// IDDestinatario is taken as the UserCode as stored. A letter saved
						// without a code therefore reads back with UserCode "0".
						currentRecipient.UserCode = dr.GetString(28);
						currentLetter.Recipients.Add(currentRecipient);
						// FronteRetro and Colori were written as DbType.Boolean values by
						// InsertIntoSent(Letter) and are read back with GetBoolean. FronteRetro
						// fills OnlyFrontPrint.
						currentLetter.OnlyFrontPrint = dr.GetBoolean(17);
						currentLetter.ColorPrint = dr.GetBoolean(18);
						// Matching is case-insensitive, as in GetSentLetter(code) and
						// FindSentLetter. Any text not listed reads as Priority.
						switch(dr.GetString(19).ToLower()) 
						{
							case "prioritaria": currentLetter.StampType = LetterType.Priority; break;
							case "raccomandata": currentLetter.StampType = LetterType.Registered; break;
							case "raccomandataar": currentLetter.StampType = LetterType.RegisteredWithNotification; break;
							default: currentLetter.StampType = LetterType.Priority; break;
						}
						currentLetter.MailMerge = dr.GetBoolean(20);
						// Neither date has a NULL check. A row with NULL Inviato or DeliveryTime
						// makes GetDateTime throw, and the catch then empties the whole list.
						currentLetter.JobFinished = dr.GetDateTime(21);
						currentLetter.DeliveryTime = dr.GetDateTime(22);
						currentLetter.LetterCode = dr.GetString(23);
						currentLetter.LocalCode = dr.GetString(24);
						// CodiceSpedizione (24) becomes LocalCode and CodiceSpedizioneSytaNor (25)
						// becomes JobCode, the same mapping every by-code read uses.
						currentLetter.JobCode = dr.GetString(25);
						currentLetter.SpeditionResult = new Result(dr.GetString(26));
						currentLetter.Attachments = new FileAttachmentCollection(dr.GetString(27));

						messageCollection.Add(currentLetter);
						currentLetter = null;					
					}
				}
				GC.Collect();
			} 
			catch (Exception ex) 
			{
                Log.ForceWrite = true;
				Log.Write("get from sent letter", ex.ToString());
                Log.ForceWrite = false;
				// A new collection replaces the partly filled one instead of clearing it. Either
				// way the caller gets an empty list, and this catch logs the failure before that.
				messageCollection = new LetterCollection();
			}

			return messageCollection;
		}

		/// <summary>
		/// Builds one Voice per SentPhone row, newest first, joined to Rubrica.
		/// </summary>
		public VoiceCollection GetSentVoice()
		{
			VoiceCollection messageCollection = new VoiceCollection();
			Voice currentVoice;
			Recipient currentRecipient;

			try 
			{				
				// Ordinals are 0 Destinatario, 1 ElencoFile, 2 Messaggio, 3 Inviato, 4
				// DeliveryTime, 5 CodicePhone, 6 CodiceSpedizione, 7 CodiceSpedizioneSytaNor, 8
				// Risultato, 9 CodiceUtente, 10 Nome, 11 Cognome, 12 RagioneSociale, 13 Cellulare,
				// 14 Numerofisso.
				string commandText = "SELECT SentPhone.Destinatario, SentPhone.ElencoFile, SentPhone.Messaggio, SentPhone.Inviato, SentPhone.DeliveryTime, SentPhone.CodicePhone, SentPhone.CodiceSpedizione, SentPhone.CodiceSpedizioneSytaNor, SentPhone.Risultato, Rubrica.CodiceUtente, Rubrica.Nome, Rubrica.Cognome, Rubrica.RagioneSociale, Rubrica.Cellulare, Rubrica.Numerofisso FROM SentPhone LEFT JOIN Rubrica ON SentPhone.IDDestinatario = Rubrica.CodiceUtente ORDER BY SentPhone.inviato DESC";
				using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, null))
				{
					while(dr.Read())
					{
						currentVoice = new Voice(true);         
						currentRecipient = new Recipient();
						if (dr.IsDBNull(10))
						{
							currentRecipient.FirstName = string.Empty;
							currentRecipient.LastName = string.Empty;
							currentRecipient.CompanyName = string.Empty;
							currentRecipient.PhoneMobile = dr.GetString(0);
							// Without a match, the one stored number fills both PhoneMobile and
							// PhoneHome. With a match, PhoneHome comes from Rubrica.Numerofisso
							// (14), while PhoneMobile still comes from SentPhone.Destinatario.
							currentRecipient.PhoneHome = dr.GetString(0);
							currentRecipient.UserCode = "0"; 
						}
						else
						{						
							currentRecipient.FirstName = dr.GetString(10);
							currentRecipient.LastName = dr.GetString(11);
							currentRecipient.CompanyName = dr.GetString(12);
							currentRecipient.PhoneMobile = dr.GetString(0);
							currentRecipient.PhoneHome = dr.GetString(14);
							currentRecipient.UserCode = dr.GetString(9);
						}
						currentVoice.Recipients.Add(currentRecipient);
						currentVoice.Attachments = new FileAttachmentCollection(dr.GetString(1));
						// A NULL Messaggio reads as empty text instead of throwing. Every other
						// column in this row is read without that guard.
						if(dr.IsDBNull(dr.GetOrdinal("Messaggio")))
							currentVoice.TextToSpeechMessage = string.Empty;
						else
							currentVoice.TextToSpeechMessage = dr.GetString(2);
						currentVoice.JobFinished = dr.GetDateTime(3);
						currentVoice.DeliveryTime = dr.GetDateTime(4);
						currentVoice.VoiceCode = dr.GetString(5);
						currentVoice.LocalCode = dr.GetString(6);
						// CodiceSpedizioneSytaNor (7) becomes JobCode here. The MMS and SMS list
						// reads do not select it at all.
						currentVoice.JobCode = dr.GetString(7);
						currentVoice.SpeditionResult = new Result(dr.GetString(8));

						messageCollection.Add(currentVoice);
						currentVoice = null;					
					}
				}
				GC.Collect();
			} 
			catch (Exception ex) 
			{
                Log.ForceWrite = true;
				Log.Write("get from sent voice", ex.ToString());
                Log.ForceWrite = false;
				messageCollection.Clear();
			}

			return messageCollection;
		}

		#endregion

		#region GetSent* with code

		/// <summary>
		/// Looks up one sent MMS by CodiceMMS. There are three outcomes: the MMS when a row
		/// matches, null when none does because item is never assigned, and an EmptyMMS when
		/// anything throws. If several rows share the code, only the first row read is used.
		/// </summary>
		public MMS GetSentMMS(string MMSCode)
		{
			MMS item = null;

			try
			{
				SQLiteParameter [] parameters = new SQLiteParameter[1];

				// Columns are read by name through dr[...] in this method, so the order of this
				// SELECT list does not matter, unlike the ordinal reads in GetSentMMS().
				string commandText = 
					@"SELECT destinatario, oggetto, messaggio, audiofiles, imagefiles, codicemms, " +
					@"codicespedizione, inviato, deliverytime, codicespedizionesytanor, risultato, IDDestinatario FROM SentMMS " +
					@"WHERE CodiceMMS = @CodiceMMS";

				// The code is bound as a parameter, not pasted into the SQL text, so quotes or
				// other characters in it need no escaping.
				parameters[0] = new SQLiteParameter("@CodiceMMS", DbType.String, 50);
				parameters[0].Value = MMSCode;

				Recipient currentRecipient;
				string IDDestinatario = string.Empty;

				using(SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters)) 
				{
					if (dr.Read())
					{
						item = new MMS(true);
						currentRecipient = new Recipient();
					
						item.Subject = item.Sender.Subject = dr["oggetto"].ToString();
						// DBNull.ToString() gives an empty string, so a NULL IDDestinatario
						// arrives here as "". Like any value other than "0", it takes the
						// LoadRecipient branch.
						IDDestinatario = dr["IDDestinatario"].ToString();
						if(string.Compare(IDDestinatario, "0", true) != 0) 
						{
							// The address-book entry is loaded through a new SQLiteDataProvider.
							// Its PhoneMobile is then replaced below by the number stored with the
							// sent message.
							currentRecipient = new SQLiteDataProvider().LoadRecipient(IDDestinatario);
						}
						else
						{
							currentRecipient = new Recipient();
							currentRecipient.UserCode = "0";
						}
						currentRecipient.PhoneMobile = dr["Destinatario"].ToString();
						// The null check covers an MMS whose constructor leaves Recipients unset,
						// so the Add below cannot fail on a missing collection.
						if(item.Recipients == null) 
						{
							item.Recipients = new RecipientCollection();
						}
						item.Recipients.Add(currentRecipient);
						item.Message = dr["messaggio"].ToString();
						item.AudioAttachments = new FileAttachmentCollection(dr["audiofiles"].ToString());
						item.ImageAttachments = new FileAttachmentCollection(dr["imagefiles"].ToString());
						item.MmsCode = dr["codicemms"].ToString();
						item.LocalCode = dr["codicespedizione"].ToString();
						// Convert.ToDateTime throws InvalidCastException on DBNull. A NULL inviato
						// or DeliveryTime therefore ends in the catch block and returns EmptyMMS
						// instead of a partly filled item.
						item.JobFinished = Convert.ToDateTime(dr["inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dr["DeliveryTime"]);
						item.JobCode = dr["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dr["Risultato"].ToString());
					}
				}
			} 
			catch (Exception)
			{
				// The exception is dropped without logging. A failure gives an Empty* object, but
				// a code that matches no row still gives null, so callers must check for both.
				item = new EmptyMMS();
			}

			return item;
		}

		/// <summary>
		/// Same three outcomes as GetSentMMS(string): the Sms, null when no row has the code, or an
		/// EmptySms on any exception.
		/// </summary>
		public Sms GetSentSMS(string SMSCode)
		{
			Sms item = null;

			try
			{
                SQLiteParameter[] parameters = new SQLiteParameter[1];

                string commandText =
                    @"SELECT Mittente,	Destinatario, Messaggio, Tipologia, Inviato, DeliveryTime, CodiceSMS, CodiceSpedizione, " +
                    @"CodiceSpedizioneSytaNor, Risultato, IDDestinatario FROM SentSMS WHERE CodiceSMS = @CodiceSMS";

                parameters[0] = new SQLiteParameter("@CodiceSMS", DbType.String, 50);
                parameters[0].Value = SMSCode;

                Recipient currentRecipient;
                string IDDestinatario = string.Empty;
				using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
				{
					if(dr.Read())
					{
						item = new Sms(true);
						currentRecipient = new Recipient();

						item.Sender.From = dr["Mittente"].ToString();
						IDDestinatario = dr["IDDestinatario"].ToString();
						// Only the exact text "0" skips the address book. The ignore-case flag has
						// no effect on a digit, and any other value, including "" from a NULL, is
						// looked up through LoadRecipient.
						if(string.Compare(IDDestinatario, "0", true) != 0) 
						{
							currentRecipient = new SQLiteDataProvider().LoadRecipient(IDDestinatario);
						}
						else
						{
							currentRecipient = new Recipient();
							currentRecipient.UserCode = "0";
						}
						// The stored number overrides whatever mobile number the address-book
						// entry holds.
						currentRecipient.PhoneMobile = dr["Destinatario"].ToString();
						item.Recipients.Add(currentRecipient);
						item.Message = dr["Messaggio"].ToString();
						// Same mapping as the list read: lower-cased text, with anything
						// unrecognised read as Fast.
						switch(dr["Tipologia"].ToString().ToLower()) 
						{
							case "normal": item.Quality = SMSType.Normal; break;
							case "fast": item.Quality = SMSType.Fast; break;
							case "notification": item.Quality = SMSType.Notification; break;
							default: item.Quality = SMSType.Fast; break;
						}
						// Unlike GetSentSMS(), this read also restores DeliveryTime, LocalCode and
						// JobCode, because the by-code SELECT includes those columns.
						item.JobFinished = Convert.ToDateTime(dr["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dr["DeliveryTime"]);
						item.SMSCode = dr["CodiceSMS"].ToString();
						item.LocalCode = dr["CodiceSpedizione"].ToString();
						item.JobCode = dr["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dr["Risultato"].ToString());
					}
				}
			} 
			catch (Exception)
			{
				item = new EmptySms();
			}

			return item;
		}

		/// <summary>
		/// Returns the Fax for FAXCode, null when no row matches, or an EmptyFax on any exception.
		/// </summary>
		public Fax GetSentFAX(string FAXCode)
		{
			Fax item = null;

			try
			{
				SQLiteParameter[] parameters = new SQLiteParameter[1];

				string commandText = 
					@"SELECT NomeMittente, FaxMittente, Destinatario, ElencoFile, Inviato, DeliveryTime, CodiceFAX, CodiceSpedizione, " +
					@"CodiceSpedizioneSytaNor, Risultato, IDDestinatario FROM SentFAX WHERE CodiceFAX = @CodiceFAX";

				parameters[0] = new SQLiteParameter("@CodiceFAX", DbType.String, 50);
				parameters[0].Value = FAXCode;

				Recipient currentRecipient;
				string IDDestinatario = string.Empty;

				using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
				{
					if (dr.Read())
					{
						item = new Fax(true);
						currentRecipient = new Recipient();
					
						// Only HeaderName and HeaderFax are filled here. Sender.FirstName and
						// Sender.FaxNumber are left as Fax(true) sets them, unlike GetSentFAX()
						// and FindSentFax, which copy the header into Sender.
						item.HeaderName = dr["NomeMittente"].ToString();
						item.HeaderFax = dr["FaxMittente"].ToString();					
						IDDestinatario = dr["IDDestinatario"].ToString();
						if(string.Compare(IDDestinatario, "0", true) != 0) 
						{
							currentRecipient = new SQLiteDataProvider().LoadRecipient(IDDestinatario);
						}
						else
						{
							currentRecipient = new Recipient();
							currentRecipient.UserCode = "0";
						}
						// The stored number goes into Fax, not PhoneMobile. The loaded recipient
						// keeps whatever mobile number LoadRecipient gave it.
						currentRecipient.Fax = dr["Destinatario"].ToString();
						item.Recipients.Add(currentRecipient);
						item.Attachments = new FileAttachmentCollection(dr["ElencoFile"].ToString());
						item.JobFinished = Convert.ToDateTime(dr["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dr["DeliveryTime"]);
						item.FaxCode = dr["CodiceFAx"].ToString();
						item.LocalCode = dr["CodiceSpedizione"].ToString();
						item.JobCode = dr["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dr["Risultato"].ToString());
					}
				}
			} 
			catch (Exception)
			{
				item = new EmptyFax();
			}

			return item;
		}

		/// <summary>
		/// Returns the Letter for LetterCode, null when no row matches, or an EmptyLetter on any
		/// exception.
		/// </summary>
		public Letter GetSentLetter(string LetterCode)
		{
			Letter item = null;

			try
			{
				SQLiteParameter[] parameters = new SQLiteParameter[1];

				string commandText = 
					@"SELECT MittenteNome, MittenteCognome, MittenteRagioneSociale, MittenteIndirizzo, MittenteCAP, MittenteComune, " +
					@"MittenteProvincia, MittenteStato, TestoPrimaPagina, DestinatarioNome, DestinatarioCognome, DestinatarioRagioneSociale, " +
					@"DestinatarioIndirizzo, DestinatarioCAP, DestinatarioComune, DestinatarioProvincia, DestinatarioStato, FronteRetro, " +
					@"Colori, Affrancatura, MailMerge, Inviato, DeliveryTime, CodiceLettera, CodiceSpedizione, CodiceSpedizioneSytaNor, " +
					@"Risultato, Allegati, IDDestinatario FROM SentLetter WHERE CodiceLettera = @CodiceLettera";

				parameters[0] = new SQLiteParameter("@CodiceLettera", DbType.String, 50);
				parameters[0].Value = LetterCode;

				Recipient currentRecipient;
				string IDDestinatario = string.Empty;

				using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
				{
					if (dr.Read())
					{
						item = new Letter(true);
						currentRecipient = new Recipient();

						item.Sender.FirstName = dr["MittenteNome"].ToString();
						item.Sender.LastName = dr["MittenteCognome"].ToString();
						item.Sender.Company = dr["MittenteRagioneSociale"].ToString();
						item.Sender.Address = dr["MittenteIndirizzo"].ToString();
						item.Sender.Zip = dr["MittenteCAP"].ToString();
						item.Sender.City = dr["MittenteComune"].ToString();
						item.Sender.State = dr["MittenteProvincia"].ToString();
						item.Sender.Country = dr["MittenteStato"].ToString();
						item.FirstPageText = dr["TestoPrimaPagina"].ToString();
						IDDestinatario = dr["IDDestinatario"].ToString();
						if(string.Compare(IDDestinatario, "0", true) != 0) 
						{
							currentRecipient = new SQLiteDataProvider().LoadRecipient(IDDestinatario);
						}
						else
						{
							currentRecipient = new Recipient();
							currentRecipient.UserCode = "0";
						}
						// The stored name and address overwrite what LoadRecipient returned, so
						// the letter shows the address it was sent to. Fields not set here, such
						// as phone numbers, keep the loaded values.
						currentRecipient.FirstName = dr["DestinatarioNome"].ToString();
						currentRecipient.LastName = dr["DestinatarioCognome"].ToString();
						currentRecipient.CompanyName = dr["DestinatarioRagioneSociale"].ToString();
						currentRecipient.Address = dr["DestinatarioIndirizzo"].ToString();
						currentRecipient.Zip = dr["DestinatarioCAP"].ToString();
						currentRecipient.City = dr["DestinatarioComune"].ToString();
						currentRecipient.State = dr["DestinatarioProvincia"].ToString();
						currentRecipient.Country = dr["DestinatarioStato"].ToString();
						item.Recipients.Add(currentRecipient);
						// Convert.ToBoolean accepts the stored boolean or number. A NULL here
						// throws InvalidCastException and leads to EmptyLetter.
						item.OnlyFrontPrint = Convert.ToBoolean(dr["FronteRetro"]);
						item.ColorPrint = Convert.ToBoolean(dr["Colori"]);
						// Same lower-cased mapping as the list read, with any unlisted text read
						// as Priority.
						switch(dr["Affrancatura"].ToString().ToLower()) 
						{
							case "prioritaria": item.StampType = LetterType.Priority; break;
							case "raccomandata": item.StampType = LetterType.Registered; break;
							case "raccomandataar": item.StampType = LetterType.RegisteredWithNotification; break;
							default: item.StampType = LetterType.Priority; break;
						}
						item.MailMerge = Convert.ToBoolean(dr["MailMerge"]);
						item.JobFinished = Convert.ToDateTime(dr["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dr["DeliveryTime"]);
						item.LetterCode = dr["CodiceLettera"].ToString();
						item.LocalCode = dr["CodiceSpedizione"].ToString();
						item.JobCode = dr["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dr["Risultato"].ToString());
						item.Attachments = new FileAttachmentCollection(dr["Allegati"].ToString());
					}
				}
			} 
			catch (Exception)
			{
				item = new EmptyLetter();
			}

			return item;
		}

		/// <summary>
		/// Returns the Voice for PhoneCode, null when no row matches, or an EmptyVoice on any
		/// exception.
		/// </summary>
		public Voice GetSentVoice(string PhoneCode)
		{
			Voice item = null;

			try
			{
				string commandText = 
					@"SELECT Destinatario, ElencoFile, Messaggio, Inviato, DeliveryTime, CodicePhone, CodiceSpedizione, CodiceSpedizioneSytaNor, " +
					@"Risultato, IDDestinatario FROM SentPhone WHERE CodicePhone = @CodicePhone";

				SQLiteParameter [] parameters = new SQLiteParameter[1];
				parameters[0] = new SQLiteParameter("@CodicePhone", DbType.String, 50);
				parameters[0].Value = PhoneCode;

				Recipient currentRecipient;
				string IDDestinatario = string.Empty;

				using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
				{
					if (dr.Read())
					{
						item = new Voice(true);         
						currentRecipient = new Recipient();

						IDDestinatario = dr["IDDestinatario"].ToString();
						if(string.Compare(IDDestinatario, "0", true) != 0) 
						{
							currentRecipient = new SQLiteDataProvider().LoadRecipient(IDDestinatario);
						}
						else
						{
							currentRecipient = new Recipient();
							currentRecipient.UserCode = "0";
						}
						
						// Only PhoneMobile is overwritten, and PhoneHome stays as loaded.
						// GetSentVoice() instead copies the stored number into PhoneHome for rows
						// without a match.
						currentRecipient.PhoneMobile = dr["Destinatario"].ToString();
						item.Recipients.Add(currentRecipient);
						item.Attachments = new FileAttachmentCollection(dr["ElencoFile"].ToString());
						// The NULL guard on Messaggio matches the list read. Every other column
						// here is read without one.
						item.TextToSpeechMessage = dr.IsDBNull(dr.GetOrdinal("Messaggio"))?string.Empty: dr["Messaggio"].ToString();
						item.JobFinished = Convert.ToDateTime(dr["Inviato"]);
						item.DeliveryTime = Convert.ToDateTime(dr["DeliveryTime"]);
						item.VoiceCode = dr["CodicePhone"].ToString();
						item.LocalCode = dr["CodiceSpedizione"].ToString();
						item.JobCode = dr["CodiceSpedizioneSytaNor"].ToString();
						item.SpeditionResult = new Result(dr["Risultato"].ToString());
					}
				}
			} 
			catch (Exception)
			{
				item = new EmptyVoice();
			}

			return item;
		}

		#endregion

		#region InsertIntoSent

		/// <summary>
		/// Writes one SentSMS row per recipient, then deletes the message from QueueSMS by
		/// item.SMSCode. Each row is a separate ExecuteNonQuery, and no transaction is opened here.
		/// If the third of five inserts throws, two rows stay written, the queue delete is skipped,
		/// and a KO result carries the exception text.
		/// </summary>
		public Result InsertIntoSent(Sms item)
		{
			Result res = null;
			#region insert sms into sent
            // Only this overload checks the connection string. It returns KO, with JobDone set to
            // KO explicitly, before any query is attempted.
            if (string.IsNullOrEmpty(this._connectionString)){
                res = new Result();
                res.Description = "empty _connectionString";
                res.JobDone = Result.SpeditionResultType.KO;

                return res;
            }
			try 
			{
				string commandText = 
					@"INSERT INTO SentSMS (Mittente, Destinatario, Messaggio, Tipologia, Inviato, DeliveryTime, CodiceSMS, " +
					@"CodiceSpedizione, CodiceSpedizioneSytaNor, Risultato, IDDestinatario) VALUES (@Mittente, @Destinatario, @Messaggio, @Tipologia, " +
					@"@Inviato, @DeliveryTime, @CodiceSMS, @CodiceSpedizione, @CodiceSpedizioneSytaNor, @Risultato, @IDDestinatario)";

				// One array is reused for every recipient. Each slot gets a new SQLiteParameter on
				// every pass, not just a new Value.
				SQLiteParameter[] parameters = new SQLiteParameter[11];

				foreach (Recipient currentRecipient in item.Recipients) 
				{
					// The codes are filled only when blank, and only the first pass can find them
					// blank. These assignments change the caller's Sms object, so the generated
					// codes remain on it after the call.
					if(string.IsNullOrEmpty(item.SMSCode)) 
					{
						item.SMSCode = Guid.NewGuid().ToString();
					}
					if(string.IsNullOrEmpty(item.LocalCode)) 
					{
						item.LocalCode = Guid.NewGuid().ToString();
					}
					parameters[0] = new SQLiteParameter("@Mittente", DbType.String, 20);
					parameters[0].Value = item.Sender.From;
					parameters[1] = new SQLiteParameter("@Destinatario", DbType.String, 20);
				    // Destinatario takes the recipient's mobile number. GetSentSMS() reads it back
				    // into PhoneMobile.
				    parameters[1].Value = currentRecipient.PhoneMobile;
					parameters[2] = new SQLiteParameter("@Messaggio", DbType.String);
					parameters[2].Value = item.Message;
					parameters[3] = new SQLiteParameter("@Tipologia", DbType.String, 20);
					parameters[3].Value = item.Quality.ToString();
					parameters[4] = new SQLiteParameter("@Inviato", DbType.DateTime);
					// Inviato is the time of insertion, taken again for each row. DeliveryTime
					// comes from the item.
					parameters[4].Value = DateTime.Now;
					parameters[5] = new SQLiteParameter("@DeliveryTime", DbType.DateTime);
					parameters[5].Value = item.DeliveryTime;
					parameters[6] = new SQLiteParameter("@CodiceSMS", DbType.String, 50);
					// Each row gets its own new GUID as CodiceSMS, separate from item.SMSCode. A
					// message sent to three recipients yields three rows with three different
					// CodiceSMS values, all sharing CodiceSpedizione, which is item.LocalCode.
					// GetSentSMS(string) and DeleteSMS match on this per-row value.
					parameters[6].Value = Guid.NewGuid().ToString();
					parameters[7] = new SQLiteParameter("@CodiceSpedizione", DbType.String, 50);
					parameters[7].Value = item.LocalCode;
					parameters[8] = new SQLiteParameter("@CodiceSpedizioneSytaNor", DbType.String, 50);
					parameters[8].Value = item.JobCode;
					parameters[9] = new SQLiteParameter("@Risultato", DbType.String, 1000);
					// The result is stored as its ToString() text, and the read methods pass that
					// text back to the Result string constructor.
					parameters[9].Value = item.SpeditionResult.ToString();
					parameters[10] = new SQLiteParameter("@IDDestinatario", DbType.String, 50);
                    // A blank UserCode is stored as "0", the marker the by-code reads use to skip
                    // LoadRecipient and the list reads write for unmatched rows.
                    parameters[10].Value = string.IsNullOrEmpty(currentRecipient.UserCode) ? "0" : currentRecipient.UserCode;
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				}
			   
				// Runs only after every insert has succeeded. With no recipients, nothing is
				// inserted, yet this delete still runs and the call reports OK.
				commandText = "DELETE FROM QueueSMS WHERE CodiceSMS = @CodiceSMS";
				parameters = new SQLiteParameter[1];
				parameters[0] = new SQLiteParameter("@CodiceSMS", DbType.String, 50);
				parameters[0].Value = item.SMSCode;
				SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				// Any failure, whether in an insert or in the queue delete, gives KO with the full
				// exception text in Description. Rows written before the failure are not removed.
				res = new Result("KO");
				res.Description = ex.ToString();
			}
			#endregion

			return res;
		}

		/// <summary>
		/// Same pattern as the Sms overload: one SentFAX row per recipient, then a delete from
		/// QueueFAX by item.FaxCode. This overload has no blank connection-string guard, so such a
		/// failure also ends in the catch block as KO.
		/// </summary>
		public Result InsertIntoSent(Fax item)
		{
			Result res = null;
			#region insert fax into sent
			try 
			{					
				// Each attachment path is followed by "|". Two files a.pdf and b.pdf give
				// "a.pdf|b.pdf|", and the same text is stored on every recipient's row.
				string files = string.Empty;
				foreach(FileAttachment fileItem in item.Attachments) 
				{
					files = files + fileItem.CompletePath + "|";
				}

				string commandText = 
					@"INSERT INTO SentFAX (NomeMittente, FaxMittente, Destinatario, ElencoFile, Inviato, DeliveryTime, CodiceFAX, " +
					@"CodiceSpedizione, CodiceSpedizioneSytaNor, Risultato, IDDestinatario) VALUES (@NomeMittente, @FaxMittente, @Destinatario, " +
					@"@ElencoFile, @Inviato, @DeliveryTime, @CodiceFAX, @CodiceSpedizione, @CodiceSpedizioneSytaNor, @Risultato, @IDDestinatario)";

				SQLiteParameter[] parameters = new SQLiteParameter[11];

				foreach (Recipient currentRecipient in item.Recipients) 
				{ 
					// As in the Sms overload, blank codes are filled on the caller's object during
					// the first pass only.
					if(string.IsNullOrEmpty(item.FaxCode)) 
					{
						item.FaxCode = Guid.NewGuid().ToString();
					}
					if(string.IsNullOrEmpty(item.LocalCode)) 
					{
						item.LocalCode = Guid.NewGuid().ToString();
					}
					parameters[0] = new SQLiteParameter("@NomeMittente", DbType.String, 50);
					// When the header fields are blank, the sender's name and fax number are
					// stored instead. GetSentFAX() copies the stored values into both the header
					// and the Sender.
					parameters[0].Value = string.IsNullOrEmpty(item.HeaderName)?item.Sender.FirstName:item.HeaderName;
					parameters[1] = new SQLiteParameter("@FaxMittente", DbType.String, 50);
					parameters[1].Value = string.IsNullOrEmpty(item.HeaderFax)?item.Sender.FaxNumber:item.HeaderFax;
					parameters[2] = new SQLiteParameter("@Destinatario", DbType.String, 20);
					// Destinatario takes the recipient's fax number, not a phone number. The read
					// methods put it back into Recipient.Fax.
					parameters[2].Value = currentRecipient.Fax;
					parameters[3] = new SQLiteParameter("@ElencoFile", DbType.String);
					parameters[3].Value = files;
					parameters[4] = new SQLiteParameter("@Inviato", DbType.DateTime);
					parameters[4].Value = DateTime.Now;
					parameters[5] = new SQLiteParameter("@DeliveryTime", DbType.DateTime);
					parameters[5].Value = item.DeliveryTime;
					parameters[6] = new SQLiteParameter("@CodiceFAX", DbType.String, 50);
					// Each row gets its own CodiceFAX GUID, so DeleteFAX with a code removes one
					// recipient's row, not the whole send.
					parameters[6].Value = Guid.NewGuid().ToString();
					parameters[7] = new SQLiteParameter("@CodiceSpedizione", DbType.String, 50);
					parameters[7].Value = item.LocalCode;
					parameters[8] = new SQLiteParameter("@CodiceSpedizioneSytaNor", DbType.String, 50);
					parameters[8].Value = item.JobCode;
					parameters[9] = new SQLiteParameter("@Risultato", DbType.String, 1000);
					parameters[9].Value = item.SpeditionResult.ToString();
					parameters[10] = new SQLiteParameter("@IDDestinatario", DbType.String, 50);
                    parameters[10].Value = string.IsNullOrEmpty(currentRecipient.UserCode)?"0":currentRecipient.UserCode;

					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				}
				
				// The queue row is matched on item.FaxCode, the value filled in above when it was
				// blank.
				commandText = "DELETE FROM QueueFAX Where CodiceFax = @CodiceFAX";
				parameters = new SQLiteParameter[1];
				parameters[0] = new SQLiteParameter("@CodiceFAX", DbType.String, 50);
				parameters[0].Value = item.FaxCode;
				SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				res = new Result("KO");
				res.Description = ex.ToString();
			}
			#endregion

			return res;
		}

		/// <summary>
		/// Stores the sender and the recipient's full postal address in every row, which is why
		/// GetSentLetter() needs no Rubrica join. As in the other overloads, a failure after some
		/// inserts leaves those rows and skips the QueueLetter delete.
		/// </summary>
		public Result InsertIntoSent(Letter item)
		{
			Result res = null;
			#region insert letter intro sent
			try 
			{					
				// Twenty-nine parameters match the twenty-nine columns in the INSERT, and all of
				// them are rebuilt on each pass.
				SQLiteParameter[] parameters = new SQLiteParameter[29];
				string files = string.Empty;
				foreach(FileAttachment fileItem in item.Attachments) 
				{
					files = files + fileItem.CompletePath + "|";
				}
			   
				string commandText = 
					@"INSERT INTO SentLetter(MittenteNome, MittenteCognome, MittenteRagioneSociale, MittenteIndirizzo, MittenteCAP, " +
					@"MittenteComune, MittenteProvincia, MittenteStato, TestoPrimaPagina, DestinatarioNome, DestinatarioCognome, " +
					@"DestinatarioRagioneSociale, DestinatarioIndirizzo, DestinatarioCAP, DestinatarioComune, DestinatarioProvincia, " +
					@"DestinatarioStato, FronteRetro, Colori, Affrancatura, MailMerge, Inviato, DeliveryTime, CodiceLettera, CodiceSpedizione, " +
					@"CodiceSpedizioneSytaNor, Risultato, Allegati, IDDestinatario) VALUES (@MittenteNome, @MittenteCognome, @MittenteRagioneSociale, " +
					@"@MittenteIndirizzo, @MittenteCAP, @MittenteComune, @MittenteProvincia, @MittenteStato, @TestoPrimaPagina, @DestinatarioNome, " +
					@"@DestinatarioCognome, @DestinatarioRagioneSociale, @DestinatarioIndirizzo, @DestinatarioCAP, @DestinatarioComune, " +
					@"@DestinatarioProvincia, @DestinatarioStato, @FronteRetro, @Colori, @Affrancatura, @MailMerge, @Inviato, @DeliveryTime, " +
					@"@CodiceLettera, @CodiceSpedizione, @CodiceSpedizioneSytaNor, @Risultato, @Allegati, @IDDestinatario)";

				foreach (Recipient currentRecipient in item.Recipients) 
				{
					// LetterCode and LocalCode are generated on the caller's Letter only if blank,
					// and only the first pass can find them blank.
					if(string.IsNullOrEmpty(item.LetterCode)) 
					{
						item.LetterCode = Guid.NewGuid().ToString();
					}
					if(string.IsNullOrEmpty(item.LocalCode)) 
					{
						item.LocalCode = Guid.NewGuid().ToString();
					}
					parameters[0] = new SQLiteParameter("@MittenteNome", DbType.String, 255);
					parameters[0].Value = item.Sender.FirstName;
					parameters[1] = new SQLiteParameter("@MittenteCognome", DbType.String, 255);
					parameters[1].Value = item.Sender.LastName;
					parameters[2] = new SQLiteParameter("@MittenteRagioneSociale", DbType.String, 255);
					parameters[2].Value = item.Sender.Company;
					parameters[3] = new SQLiteParameter("@MittenteIndirizzo", DbType.String, 255);
					parameters[3].Value = item.Sender.Address;
					parameters[4] = new SQLiteParameter("@MittenteCAP", DbType.String, 5);
					parameters[4].Value = item.Sender.Zip;
					parameters[5] = new SQLiteParameter("@MittenteComune", DbType.String, 100);
					parameters[5].Value = item.Sender.City;
					parameters[6] = new SQLiteParameter("@MittenteProvincia", DbType.String, 2);
					parameters[6].Value = item.Sender.State;
					parameters[7] = new SQLiteParameter("@MittenteStato", DbType.String, 100);
					parameters[7].Value = item.Sender.Country;
					parameters[8] = new SQLiteParameter("@TestoPrimaPagina", DbType.String, 3200);
					parameters[8].Value = item.FirstPageText;
					parameters[9] = new SQLiteParameter("@DestinatarioNome", DbType.String, 255);
					parameters[9].Value = currentRecipient.FirstName;
					parameters[10] = new SQLiteParameter("@DestinatarioCognome", DbType.String, 255);
					parameters[10].Value = currentRecipient.LastName;
					parameters[11] = new SQLiteParameter("@DestinatarioRagioneSociale", DbType.String, 255);
					parameters[11].Value = currentRecipient.CompanyName;
					parameters[12] = new SQLiteParameter("@DestinatarioIndirizzo", DbType.String, 255);
					parameters[12].Value = currentRecipient.Address;
					parameters[13] = new SQLiteParameter("@DestinatarioCAP", DbType.String, 5);
					parameters[13].Value = currentRecipient.Zip;
					parameters[14] = new SQLiteParameter("@DestinatarioComune", DbType.String, 100);
					parameters[14].Value = currentRecipient.City;
					parameters[15] = new SQLiteParameter("@DestinatarioProvincia", DbType.String, 2);
					parameters[15].Value = currentRecipient.State;
					parameters[16] = new SQLiteParameter("@DestinatarioStato", DbType.String, 100);
					parameters[16].Value = currentRecipient.Country;
					parameters[17] = new SQLiteParameter("@FronteRetro", DbType.Boolean);
					// FronteRetro stores OnlyFrontPrint, and every letter read puts it back into
					// that same property.
					parameters[17].Value = item.OnlyFrontPrint;
					parameters[18] = new SQLiteParameter("@Colori", DbType.Boolean);
					parameters[18].Value = item.ColorPrint;
					parameters[19] = new SQLiteParameter("@Affrancatura", DbType.String, 20);
					parameters[19].Value = item.StampType.ToString();
					parameters[20] = new SQLiteParameter("@MailMerge", DbType.Boolean);
					parameters[20].Value = item.MailMerge;
					parameters[21] = new SQLiteParameter("@Inviato", DbType.DateTime);
					parameters[21].Value = DateTime.Now;
					parameters[22] = new SQLiteParameter("@DeliveryTime", DbType.DateTime);
					parameters[22].Value = item.DeliveryTime;
					parameters[23] = new SQLiteParameter("@CodiceLettera", DbType.String, 50);
					// CodiceLettera is a new GUID per row, separate from item.LetterCode, which is
					// used only for the queue delete below.
					parameters[23].Value = Guid.NewGuid().ToString();
					parameters[24] = new SQLiteParameter("@CodiceSpedizione", DbType.String, 50);
					parameters[24].Value = item.LocalCode;
					parameters[25] = new SQLiteParameter("@CodiceSpedizioneSytaNor", DbType.String, 50);
					parameters[25].Value = item.JobCode;
					parameters[26] = new SQLiteParameter("@Risultato", DbType.String, 1000);
					parameters[26].Value = item.SpeditionResult.ToString();
					parameters[27] = new SQLiteParameter("@Allegati", DbType.String);
					// The "|"-terminated attachment list built above is shared by every
					// recipient's row.
					parameters[27].Value = files;
					parameters[28] = new SQLiteParameter("@IDDestinatario", DbType.String, 50);
                    // A blank UserCode becomes "0". The by-code read then skips LoadRecipient and
                    // keeps only the stored address.
                    parameters[28].Value = string.IsNullOrEmpty(currentRecipient.UserCode) ? "0" : currentRecipient.UserCode;

					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				}

				// Runs once, after all recipients are written, and removes the queued letter by
				// item.LetterCode.
				commandText = "DELETE FROM QueueLetter WHERE CodiceLettera = @CodiceLettera";
				parameters = new SQLiteParameter[1];
				parameters[0] = new SQLiteParameter("@CodiceLettera", DbType.String, 50);
				parameters[0].Value = item.LetterCode;
				SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				res = new Result("KO");
				res.Description = ex.ToString();
			}
			#endregion

			return res;
		}

		/// <summary>
		/// Writes one SentPhone row per recipient, then deletes from QueuePhone by item.VoiceCode.
		/// The per-row and failure behaviour are the same as in the Sms overload.
		/// </summary>
		public Result InsertIntoSent(Voice item)
		{
			Result res = null;
			#region insert voice intro sent
			try 
			{
				string files = string.Empty;
				foreach(FileAttachment fileItem in item.Attachments) 
				{
					files = files + fileItem.CompletePath + "|";
				}

				// The array order differs from the column list: CodicePhone is at index 4 and
				// DeliveryTime at 7. Each parameter carries its placeholder's name, and
				// System.Data.SQLite binds named parameters by name, so only the names must match.
				SQLiteParameter[] parameters = new SQLiteParameter[10];

				string commandText = 
					@"INSERT INTO SentPhone (Destinatario, ElencoFile, Messaggio, Inviato, DeliveryTime, CodicePhone, CodiceSpedizione, " +					
					@"CodiceSpedizioneSytaNor, Risultato, IDDestinatario) VALUES (@Destinatario, @ElencoFile, @Messaggio, @Inviato, @DeliveryTime, " +
					@"@CodicePhone, @CodiceSpedizione, @CodiceSpedizioneSytaNor, @Risultato, @IDDestinatario)";

				foreach (Recipient currentRecipient in item.Recipients) 
				{
					if(string.IsNullOrEmpty(item.VoiceCode)) 
					{
						item.VoiceCode = Guid.NewGuid().ToString();
					}
					if(string.IsNullOrEmpty(item.LocalCode)) 
					{
						item.LocalCode = Guid.NewGuid().ToString();
					}
					parameters[0] = new SQLiteParameter("@Destinatario", DbType.String, 20);
					// Destinatario takes the recipient's mobile number. GetSentVoice() reads it
					// back into PhoneMobile, and for unmatched rows into PhoneHome too.
					parameters[0].Value = currentRecipient.PhoneMobile;
					parameters[1] = new SQLiteParameter("@ElencoFile", DbType.String);
					parameters[1].Value = files;
					parameters[2] = new SQLiteParameter("@Messaggio", DbType.String, 2000);
					// TextToSpeechMessage may be empty or null. The read methods map a NULL
					// Messaggio back to empty text.
					parameters[2].Value = item.TextToSpeechMessage;
					parameters[3] = new SQLiteParameter("@Inviato", DbType.DateTime);
					parameters[3].Value = DateTime.Now;
					parameters[4] = new SQLiteParameter("@CodicePhone", DbType.String, 50);
					// CodicePhone is a new GUID for each row, the value GetSentVoice(string) and
					// DeleteVoice match on.
					parameters[4].Value = Guid.NewGuid().ToString();
					parameters[5] = new SQLiteParameter("@CodiceSpedizione", DbType.String, 50);
					parameters[5].Value = item.LocalCode;
					parameters[6] = new SQLiteParameter("@CodiceSpedizioneSytaNor", DbType.String, 50);
					parameters[6].Value = item.JobCode;
					parameters[7] = new SQLiteParameter("@DeliveryTime", DbType.DateTime);
					parameters[7].Value = item.DeliveryTime;
					parameters[8] = new SQLiteParameter("@Risultato", DbType.String, 1000);
					parameters[8].Value = item.SpeditionResult.ToString();
					parameters[9] = new SQLiteParameter("@IDDestinatario", DbType.String, 50);
                    parameters[9].Value = string.IsNullOrEmpty(currentRecipient.UserCode) ? "0" : currentRecipient.UserCode;
					
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				}
				
				// Removes the queued job by item.VoiceCode, which the loop filled in if it was
				// blank.
				parameters = new SQLiteParameter[1];
				commandText = "DELETE FROM QueuePhone WHERE CodicePhone = @CodicePhone";
				parameters[0] = new SQLiteParameter("@CodicePhone", DbType.String, 50);
				parameters[0].Value = item.VoiceCode;
				SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				res = new Result("KO");
				res.Description = ex.ToString();
			}
			#endregion

			return res;
		}

		/// <summary>
		/// Unlike the other overloads, this one does not fill MmsCode or LocalCode when they are
		/// blank. The rows take item.LocalCode as it is, and the queue delete uses item.MmsCode as
		/// it is.
		/// </summary>
		public Result InsertIntoSent(MMS item)
		{
			Result res = null;
			#region insert mms into sent
			try 
			{
				string commandText = 
					@"INSERT INTO SentMMS	(destinatario, oggetto, messaggio, audiofiles, imagefiles, codicemms, " +
					@"codicespedizione, inviato, deliverytime, codicespedizionesytanor, risultato, IDDestinatario) VALUES " +
					@"(@destinatario, @oggetto, @messaggio, @audiofiles, @imagefiles, @codicemms, " +
					@"@codicespedizione, @inviato, @deliverytime, @codicespedizionesytanor, @risultato, @IDDestinatario)";

				string files = string.Empty;
				string imgs = string.Empty;
				// Image and audio paths are kept in two separate "|"-terminated lists that match
				// the imagefiles and audiofiles columns.
				foreach(FileAttachment fileItem in item.ImageAttachments) 
				{
					imgs = imgs + fileItem.CompletePath + "|";
				}
				foreach(FileAttachment fileItem in item.AudioAttachments) 
				{
					files = files + fileItem.CompletePath + "|";
				}
				SQLiteParameter[] parameters = new SQLiteParameter[12];

				foreach (Recipient currentRecipient in item.Recipients) 
				{
					parameters[0] = new SQLiteParameter("@destinatario", DbType.String, 20);
					parameters[0].Value = currentRecipient.PhoneMobile;
					parameters[1] = new SQLiteParameter("@oggetto", DbType.String,25);
					// oggetto is filled from Sender.Subject, not from item.Subject. GetSentMMS()
					// sets both from it when reading back.
					parameters[1].Value = item.Sender.Subject;
					parameters[2] = new SQLiteParameter("@messaggio", DbType.String);
					parameters[2].Value = item.Message;
					parameters[3] = new SQLiteParameter("@audiofiles", DbType.String);
					parameters[3].Value = files;
					parameters[4] = new SQLiteParameter("@imagefiles", DbType.String);
					parameters[4].Value = imgs;
					parameters[5] = new SQLiteParameter("@codicemms", DbType.String, 50);
					// Each row gets its own codicemms GUID, independent of item.MmsCode.
					parameters[5].Value = Guid.NewGuid().ToString();
					parameters[6] = new SQLiteParameter("@codicespedizione", DbType.String, 50);
					parameters[6].Value = item.LocalCode;
					parameters[7] = new SQLiteParameter("@inviato", DbType.DateTime);
					parameters[7].Value = DateTime.Now;
					parameters[8] = new SQLiteParameter("@deliverytime", DbType.DateTime);
					parameters[8].Value =  item.DeliveryTime;
					parameters[9] = new SQLiteParameter("@codicespedizionesytanor", DbType.String, 50);
					parameters[9].Value = item.JobCode;
					parameters[10] = new SQLiteParameter("@risultato", DbType.String, 1000);
					parameters[10].Value = item.SpeditionResult.ToString();
					parameters[11] = new SQLiteParameter("@IDDestinatario", DbType.String, 50);
                    parameters[11].Value = string.IsNullOrEmpty(currentRecipient.UserCode) ? "0" : currentRecipient.UserCode;

					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				}

				// The queue delete runs only after all inserts have succeeded, and matches
				// QueueMMS on item.MmsCode.
				parameters = new SQLiteParameter[1];
				commandText = "DELETE FROM QueueMMS WHERE CodiceMMS = @CodiceMMS";
				parameters[0] = new SQLiteParameter("@CodiceMMS", DbType.String, 50);
				parameters[0].Value = item.MmsCode;
				SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				res = new Result("KO");
				res.Description = ex.ToString();
			}
			#endregion

			return res;
		}

		#endregion

		#region DeleteAllSent*

		/// <summary>
		/// Passing the empty string selects the unfiltered DELETE branch of DeleteSMS, so every
		/// SentSMS row is removed. The same holds for each DeleteAll method below with its own
		/// table.
		/// </summary>
		public Result DeleteAllSentSMS()
		{
			Result res = null;
            res = DeleteSMS(string.Empty); 
			return res;
		}

		public Result DeleteAllSentFAX()
		{
			Result res = null;
            res = DeleteFAX(string.Empty);
			return res;
		}

		public Result DeleteAllSentLetter()
		{
			Result res = null;
            res = DeleteLettter(string.Empty);
			return res;
		}

		public Result DeleteAllSentVoice()
		{
			Result res = null;
            res = DeleteVoice(string.Empty);
			return res;
		}

		public Result DeleteAllSentMMS()
		{
			Result res = null;
            res = DeleteMMS(string.Empty);
			return res;
		}
		#endregion

		#region DeleteSentMessage
		/// <summary>
		/// Deletes by MmsCode. A blank code deletes nothing and gives KO.
		/// </summary>
		public Result DeleteSentMessage(MMS item)
		{
			if (string.IsNullOrEmpty(item.MmsCode))
				return new Result("KO");
			return DeleteMMS(item.MmsCode);
		}

		/// <summary>
		/// The blank-code guard matters because DeleteSMS treats an empty code as delete-all.
		/// Without it, a message that never got a code would empty SentSMS. The other
		/// DeleteSentMessage overloads guard their codes the same way.
		/// </summary>
		public Result DeleteSentMessage(Sms item)
		{
			if (string.IsNullOrEmpty(item.SMSCode))
				return new Result("KO");
			return DeleteSMS(item.SMSCode);
		}

		public Result DeleteSentMessage(Fax item)
		{
			if (string.IsNullOrEmpty(item.FaxCode))
				return new Result("KO");
			return DeleteFAX(item.FaxCode);
		}

		public Result DeleteSentMessage(Letter item)
		{
			if (string.IsNullOrEmpty(item.LetterCode))
				return new Result("KO");
			return DeleteLettter(item.LetterCode);
		}

		public Result DeleteSentMessage(Voice item)
		{
			if (string.IsNullOrEmpty(item.VoiceCode))
				return new Result("KO");
			return DeleteVoice(item.VoiceCode);
		}

		/// <summary>
		/// Dispatches to the per-table counter. A MessageType with no case here returns 0, just as
		/// a failed count does.
		/// </summary>
		public int CountSentMessages(MessageType MessageType)
		{
			int result = 0;
			switch (MessageType)
			{
				case MessageType.PhoneCall:
					result = this.CountVoice();
					break;
				case MessageType.LetterPrint:
					result = this.CountLetter();
					break;
				case MessageType.FaxSend:
					result = this.CountFAX();
					break;
				case MessageType.SmsSend:
					result = this.CountSMS();
					break;
				case MessageType.MmsSend:
					result = this.CountMMS();
					break;
			}

			return result;
		}

		#endregion

		#region delete from specific tables
		/// <summary>
		/// An empty or null code deletes every SentPhone row; any other code deletes only the rows
		/// whose CodicePhone equals it. Because each inserted row has its own CodicePhone, one code
		/// removes one recipient's row. Matching no rows still reports OK.
		/// </summary>
		private Result DeleteVoice(string VoiceCode)
		{
			Result res = null;

			try 
			{
				string commandText = string.Empty;
				if(!string.IsNullOrEmpty(VoiceCode)) 
				{
					SQLiteParameter [] parameters = new SQLiteParameter[1];

					commandText = "DELETE FROM SentPhone WHERE CodicePhone = @CodicePhone";
					parameters[0] = new SQLiteParameter("@CodicePhone", DbType.String, 50);
					parameters[0].Value = VoiceCode;
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				} 
				else 
				{
					commandText = "DELETE FROM SentPhone";
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, null);
				}

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				res = new Result("KO");
				res.Description = ex.ToString();
			}

			return res;
		}

		/// <summary>
		/// SentFax here and SentFAX elsewhere name the same table, because SQLite matches table and
		/// column names without regard to ASCII case.
		/// </summary>
		private Result DeleteFAX(string FAXCode)
		{
			Result res = null;

			try 
			{
				string commandText = string.Empty;
				if(!string.IsNullOrEmpty(FAXCode)) 
				{
					SQLiteParameter [] parameters = new SQLiteParameter[1];

					commandText = "DELETE FROM SentFax WHERE CodiceFax = @CodiceFax";
					parameters[0] = new SQLiteParameter("@CodiceFax", DbType.String, 50);
					parameters[0].Value = FAXCode;
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				} 
				else 
				{
					commandText = "DELETE FROM SentFax";
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, null);
				}

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				res = new Result("KO");
				res.Description = ex.ToString();
			}

			return res;
		}

		/// <summary>
		/// The lower-case names sentletter and codicelettera refer to the same table and column the
		/// rest of the class writes as SentLetter and CodiceLettera.
		/// </summary>
		private Result DeleteLettter(string LetterCode)
		{
			Result res = null;

			try 
			{
				string commandText = string.Empty;
				if(!string.IsNullOrEmpty(LetterCode)) 
				{
					SQLiteParameter [] parameters = new SQLiteParameter[1];

					commandText = "DELETE FROM sentletter WHERE codicelettera = @codicelettera";
					parameters[0] = new SQLiteParameter("@codicelettera", DbType.String, 50);
					parameters[0].Value = LetterCode;
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				} 
				else 
				{
					commandText = "DELETE FROM sentletter";
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, null);
				}

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				res = new Result("KO");
				res.Description = ex.ToString();
			}

			return res;
		}

		/// <summary>
		/// Same two branches as DeleteVoice, on SentSMS keyed by CodiceSMS. DeleteAllSentSMS
		/// reaches the unfiltered branch deliberately by passing an empty string.
		/// </summary>
		private Result DeleteSMS(string SMSCode)
		{
			Result res = null;

			try 
			{
				string commandText = string.Empty;
				if(!string.IsNullOrEmpty(SMSCode)) 
				{
					SQLiteParameter [] parameters = new SQLiteParameter[1];

					commandText = "DELETE FROM sentsms WHERE CodiceSMS = @CodiceSMS";
					parameters[0] = new SQLiteParameter("@CodiceSMS", DbType.String, 50);
					parameters[0].Value = SMSCode;
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				} 
				else 
				{
					commandText = "DELETE FROM sentsms";
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, null);
				}

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				res = new Result("KO");
				res.Description = ex.ToString();
			}

			return res;
		}

		/// <summary>
		/// Same two branches on SentMMS. A code that matches no row still gives OK.
		/// </summary>
		private Result DeleteMMS(string MMSCode)
		{
			Result res = null;

			try 
			{
				string commandText = string.Empty;
				if(!string.IsNullOrEmpty(MMSCode)) 
				{
					SQLiteParameter [] parameters = new SQLiteParameter[1];

					commandText = "DELETE FROM SentMMS WHERE CodiceMMS = @CodiceMMS";
					parameters[0] = new SQLiteParameter("@CodiceMMS", DbType.String, 50);
					parameters[0].Value = MMSCode;
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);
				} 
				else 
				{
					commandText = "DELETE FROM SentMMS";
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, null);
				}

				res = new Result("OK");
			} 
			catch (Exception ex) 
			{
				res = new Result("KO");
				res.Description = ex.ToString();
			}

			return res;
		}
		#endregion delete from specific tables

		#region count sent messages
		/// <summary>
		/// COUNT(ID) counts rows whose ID is not NULL. SQLite returns it as a 64-bit integer, and
		/// Convert.ToInt32 narrows it. Any exception yields 0, so 0 can mean an empty table or a
		/// failed query.
		/// </summary>
		private int CountVoice()
		{
			int count = 0;
			try 
			{
				string commandText = "SELECT COUNT(ID) FROM SentPhone";
				count = Convert.ToInt32(SQLiteHelper.ExecuteScalar(_connectionString, commandText, null));
			} 
			catch (Exception) 
			{
				count = 0;
			}

			return count;
		}

		/// <summary>
		/// Same counting rule as CountVoice, applied to SentSMS.
		/// </summary>
		private int CountSMS()
		{
			int count = 0;
			try 
			{
				string commandText = "SELECT COUNT(ID) FROM SentSMS";
				count = Convert.ToInt32(SQLiteHelper.ExecuteScalar(_connectionString, commandText, null));
			} 
			catch (Exception) 
			{
				count = 0;
			}

			return count;
		}

		private int CountFAX()
		{
			int count = 0;
			try 
			{
				string commandText = "SELECT COUNT(ID) FROM SentFax";
				count = Convert.ToInt32(SQLiteHelper.ExecuteScalar(_connectionString, commandText, null));
			} 
			catch (Exception) 
			{
				count = 0;
			}

			return count;
		}

		private int CountLetter()
		{
			int count = 0;
			try 
			{
				string commandText = "SELECT COUNT(ID) FROM SentLetter";
				count = Convert.ToInt32(SQLiteHelper.ExecuteScalar(_connectionString, commandText, null));
			} 
			catch (Exception) 
			{
				count = 0;
			}

			return count;
		}

		private int CountMMS()
		{
			int count = 0;
			try 
			{
				string commandText = "SELECT COUNT(ID) FROM SentMMS";
				count = Convert.ToInt32(SQLiteHelper.ExecuteScalar(_connectionString, commandText, null));
			} 
			catch (Exception) 
			{
				count = 0;
			}

			return count;
		}

		#endregion

		#region v2.2 search methods

        /// <summary>
        /// Returns the SentMMS rows that match every space-separated word of SearchString, newest
        /// first. A row qualifies when each word occurs in at least one of its columns or its
        /// recipient's Rubrica name fields. Rows that fail IsValid() are dropped from the result.
        /// </summary>
        public MMSCollection FindSentMMS(string SearchString)
        {
            MMSCollection messageCollection = new MMSCollection();
            MMS currentMMS;
            Recipient currentRecipient;

            try 
            {			
                // Splitting on a single space keeps empty entries, so "a  b" gives ["a", "", "b"].
                // The empty key becomes "%%", which matches any non-NULL column and so filters
                // almost nothing. A null SearchString throws here, and the method returns an empty
                // list.
                string[] keys = SearchString.Split(new char[]{' '});
                SQLiteParameter[] parameters = new SQLiteParameter[keys.Length];

                string commandText = 
                    @"SELECT SentMMS.destinatario, SentMMS.oggetto, SentMMS.messaggio, SentMMS.audiofiles, SentMMS.imagefiles, SentMMS.codicemms, " +
                    @"SentMMS.codicespedizione, SentMMS.inviato, SentMMS.deliverytime, SentMMS.codicespedizionesytanor, SentMMS.risultato, " +
                    @"SentMMS.IDDestinatario, Rubrica.Nome, Rubrica.Cognome, Rubrica.RagioneSociale FROM SentMMS " +
                    @"LEFT JOIN Rubrica ON SentMMS.IDDestinatario = Rubrica.CodiceUtente WHERE (";

                for(int i=0;i<keys.Length;i++) 
                {
                    // Keys are numbered by position, @key0, @key1 and so on, giving one parameter
                    // per word. The words are never pasted into the SQL text.
                    string key = "@key" + i;
                    parameters[i] = new SQLiteParameter(key, DbType.String);
                    // The % on both sides turns each word into a substring test. SQLite's LIKE
                    // ignores ASCII letter case by default, so "PROMO" also finds "promo".
                    parameters[i].Value = "%" + keys[i] + "%";
                    // Every listed column is OR-ed for this key, dates compared as text included.
                    // The Rubrica columns are NULL for rows without a match and so never match
                    // there.
                    commandText += @"SentMMS.destinatario like " + key + @" OR SentMMS.oggetto like " + key + @" OR ";
                    commandText += @"SentMMS.messaggio like " + key + @" OR SentMMS.audiofiles like " + key + @" OR ";
                    commandText += @"SentMMS.imagefiles like " + key + @" OR SentMMS.codicemms like " + key + @" OR ";
                    commandText += @"SentMMS.codicespedizione like " + key + @" OR SentMMS.inviato like " + key + @" OR ";
                    commandText += @"SentMMS.deliverytime like " + key + @" OR SentMMS.codicespedizionesytanor like " + key + @" OR ";
                    commandText += @"SentMMS.risultato like " + key + @" OR Rubrica.Nome like " + key + @" OR ";
                    commandText += @"Rubrica.Cognome like " + key + @" OR Rubrica.RagioneSociale like " + key;
                    // Groups are joined with ") AND (", so each word must hit at least one column.
                    // For "promo 555" the WHERE clause reads (… like @key0 …) AND (… like @key1
                    // …). The opening parenthesis comes from the base text and the closing one
                    // from the ORDER BY line.
                    if (i + 1 < keys.Length) 
                    {
                        commandText += ") AND (";
                    }
                }
				
                commandText += ") ORDER BY SentMMS.Inviato DESC";

                string destReforme = string.Empty;
                // One SQLiteDataProvider is created per search and reused for every row's
                // LoadRecipient call.
                SQLiteDataProvider provider = new SQLiteDataProvider();

                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
                {
                    while(dr.Read())
                    {		
                        currentMMS = new MMS(true);
                        currentMMS.Subject = currentMMS.Sender.Subject = dr["oggetto"].ToString();

                        destReforme = dr["IDDestinatario"].ToString();
                        // LoadRecipient runs for every row, even when IDDestinatario is "0",
                        // unlike the by-code reads. A result of many rows means one recipient
                        // lookup per row.
                        currentRecipient = provider.LoadRecipient(destReforme);

                        currentRecipient.PhoneMobile = dr["Destinatario"].ToString();

                        // When the loaded recipient has an empty CompleteName, the stored phone
                        // number is put into FirstName.
                        if (string.IsNullOrEmpty(currentRecipient.CompleteName))
                        {
                            currentRecipient.FirstName = currentRecipient.PhoneMobile;
                        }
                        currentMMS.Recipients.Add(currentRecipient);
                        currentMMS.Message = dr["messaggio"].ToString();
                        currentMMS.AudioAttachments = new FileAttachmentCollection(dr["audiofiles"].ToString());
                        currentMMS.ImageAttachments = new FileAttachmentCollection(dr["imagefiles"].ToString());
                        currentMMS.MmsCode = dr["codicemms"].ToString();
                        currentMMS.LocalCode = dr["codicespedizione"].ToString();
                        currentMMS.JobFinished = Convert.ToDateTime(dr["inviato"]);
                        currentMMS.DeliveryTime = Convert.ToDateTime(dr["deliverytime"]);
                        currentMMS.JobCode = dr["codicespedizionesytanor"].ToString();
                        currentMMS.SpeditionResult = new Result(dr["risultato"].ToString());

                        // An MMS that fails IsValid() is left out without notice, so the list can
                        // be shorter than the number of matching rows.
                        if (currentMMS.IsValid().Validated)
                        {
                            messageCollection.Add(currentMMS);
                        }

                        currentMMS = null;					
                    }
                }

                GC.Collect();
            } 
            catch (Exception ex) 
            {
                messageCollection.Clear();
                // Only this search logs its failure, and it does so without raising Log.ForceWrite
                // as the list reads do. The other Find methods clear their result without logging.
                Log.Write("FindSentMMS", ex.ToString());
            }

            return messageCollection;
        }

        /// <summary>
        /// Same search scheme as FindSentMMS over the SentSMS columns. Rubrica.Nome, Cognome and
        /// RagioneSociale are selected but only matched against the words; the recipient itself
        /// comes from LoadRecipient.
        /// </summary>
        public SmsCollection FindSentSMS(string SearchString)
        {
            SmsCollection messageCollection = new SmsCollection();
            Sms currentSMS;
            Recipient currentRecipient;

            try 
            {
                string[] keys = SearchString.Split(new char[]{' '});
                SQLiteParameter[] parameters = new SQLiteParameter[keys.Length];

                string commandText = 
                    @"SELECT SentSMS.Mittente, SentSMS.Destinatario, SentSMS.Messaggio, SentSMS.Tipologia, SentSMS.Inviato, " +
                    @"SentSMS.DeliveryTime, SentSMS.CodiceSMS, SentSMS.CodiceSpedizione, SentSMS.CodiceSpedizioneSytaNor, SentSMS.Risultato, " +
                    @"SentSMS.IDDestinatario, Rubrica.Nome, Rubrica.Cognome, Rubrica.RagioneSociale " +
                    @"FROM SentSMS LEFT JOIN Rubrica ON SentSMS.IDDestinatario = Rubrica.CodiceUtente WHERE (";

                for(int i=0;i<keys.Length;i++) 
                {
                    string key = "@key" + i;
                    parameters[i] = new SQLiteParameter(key, DbType.String);
                    parameters[i].Value = "%" + keys[i] + "%";
                    commandText += @"SentSMS.Mittente like " + key + @" OR SentSMS.Destinatario like " + key + @" OR ";
                    commandText += @"SentSMS.Messaggio like " + key + @" OR SentSMS.Tipologia like " + key + @" OR ";
                    commandText += @"SentSMS.Inviato like " + key + @" OR SentSMS.DeliveryTime like " + key + @" OR ";
                    commandText += @"SentSMS.CodiceSMS like " + key + @" OR SentSMS.CodiceSpedizione like " + key + @" OR ";
                    commandText += @"SentSMS.CodiceSpedizioneSytaNor like " + key + @" OR SentSMS.Risultato like " + key + @" OR ";
                    commandText += @"Rubrica.Nome like " + key + @" OR Rubrica.Cognome like " + key + @" OR ";
                    commandText += @"Rubrica.RagioneSociale like " + key;
                    if (i + 1 < keys.Length) 
                    {
                        commandText += ") AND (";
                    }
                }
				
                commandText += ") ORDER BY SentSMS.Inviato DESC";

                string IDDestinatario = string.Empty;
                SQLiteDataProvider provider = new SQLiteDataProvider();

                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
                {
                    while(dr.Read())
                    {						
                        currentSMS = new Sms(true);

                        currentSMS.Sender.From = dr["Mittente"].ToString();
                        IDDestinatario = dr["IDDestinatario"].ToString();
                        // LoadRecipient is called for every row, whether or not its IDDestinatario
                        // is "0". The stored number then overrides the loaded mobile number.
                        currentRecipient = provider.LoadRecipient(IDDestinatario);

                        currentRecipient.PhoneMobile = dr["Destinatario"].ToString();
                        if (string.IsNullOrEmpty(currentRecipient.CompleteName))
                        {
                            currentRecipient.FirstName = currentRecipient.PhoneMobile;
                        }
                        if (currentSMS.Recipients == null)
                        {
                            currentSMS.Recipients = new RecipientCollection();
                        }
                        currentSMS.Recipients.Add(currentRecipient);

                        currentSMS.Message = dr["Messaggio"].ToString();

                        // Same Tipologia mapping as the other SMS reads, with unknown text read as
                        // Fast.
                        switch(dr["Tipologia"].ToString().ToLower()) 
                        {
                            case "normal": currentSMS.Quality = SMSType.Normal; break;
                            case "fast": currentSMS.Quality = SMSType.Fast; break;
                            case "notification": currentSMS.Quality = SMSType.Notification; break;
                            default: currentSMS.Quality = SMSType.Fast; break;
                        }
                        currentSMS.JobFinished = Convert.ToDateTime(dr["Inviato"]);
                        currentSMS.DeliveryTime = Convert.ToDateTime(dr["DeliveryTime"]);
                        currentSMS.SMSCode = dr["CodiceSMS"].ToString();
                        currentSMS.LocalCode = dr["CodiceSpedizione"].ToString();
                        currentSMS.JobCode = dr["CodiceSpedizioneSytaNor"].ToString();
                        currentSMS.SpeditionResult = new Result(dr["Risultato"].ToString());
                        // SMS rows that fail validation are skipped, and the loop continues with
                        // the next row.
                        if (currentSMS.IsValid().Validated)
                        {
                            messageCollection.Add(currentSMS);
                        }
                        currentSMS = null;
                    }
                }
                GC.Collect();
            } 
            catch (Exception) 
            {
                // A failure, including one from a null SearchString, leaves an empty list and is
                // not logged.
                messageCollection.Clear();
            }

            return messageCollection;
        }

        /// <summary>
        /// Same search scheme over SentPhone, with every matched row turned into a Voice whose
        /// recipient comes from LoadRecipient.
        /// </summary>
        public VoiceCollection FindSentVoice(string SearchString)
        {
            VoiceCollection messageCollection = new VoiceCollection();
            Voice currentVoice;
            Recipient currentRecipient;

            try 
            {				
                string[] keys = SearchString.Split(new char[]{' '});
                SQLiteParameter[] parameters = new SQLiteParameter[keys.Length];

                string commandText = 
                    @"SELECT SentPhone.Destinatario, SentPhone.ElencoFile, SentPhone.Messaggio, SentPhone.Inviato, " +
                    @"SentPhone.DeliveryTime, SentPhone.CodicePhone, SentPhone.CodiceSpedizione, SentPhone.CodiceSpedizioneSytaNor, " +
                    @"SentPhone.IDDestinatario, Rubrica.Nome, Rubrica.Cognome, Rubrica.RagioneSociale, " +
                    @"SentPhone.Risultato FROM SentPhone LEFT JOIN Rubrica ON SentPhone.IDDestinatario = Rubrica.CodiceUtente WHERE (";
                
                for(int i=0;i<keys.Length;i++) 
                {
                    string key = "@key" + i;
                    parameters[i] = new SQLiteParameter(key, DbType.String);
                    parameters[i].Value = "%" + keys[i] + "%";
                    commandText += @"SentPhone.Destinatario like " + key + @" OR SentPhone.ElencoFile like " + key + @"  OR ";
                    commandText += @"SentPhone.Messaggio like " + key + @" OR SentPhone.Inviato like " + key + @" OR ";
                    commandText += @"SentPhone.DeliveryTime like " + key + @" OR SentPhone.CodicePhone like " + key + @" OR ";
                    commandText += @"SentPhone.CodiceSpedizione like " + key + @" OR SentPhone.CodiceSpedizioneSytaNor like " + key + @" OR ";
                    commandText += @"SentPhone.Risultato like " + key + @" OR Rubrica.Nome like " + key + @" OR ";
                    commandText += @"Rubrica.Cognome like " + key + @" OR Rubrica.RagioneSociale like " + key;
                    if (i + 1 < keys.Length) 
                    {
                        commandText += ") AND (";
                    }
                }
				
                commandText += ") ORDER BY SentPhone.Inviato DESC";

                string IDDestinatario = string.Empty;
                SQLiteDataProvider provider = new SQLiteDataProvider();

                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
                {
                    while(dr.Read())
                    {
                        currentVoice = new Voice(true);         
                        // This new Recipient is replaced by LoadRecipient's result on the
                        // assignment two lines below.
                        currentRecipient = new Recipient();
                        IDDestinatario = dr["IDDestinatario"].ToString();
                        currentRecipient = provider.LoadRecipient(IDDestinatario);
					
                        currentRecipient.PhoneMobile = dr["Destinatario"].ToString();
                        if (string.IsNullOrEmpty(currentRecipient.CompleteName))
                        {
                            currentRecipient.FirstName = currentRecipient.PhoneMobile;
                        }
                        if (currentVoice.Recipients == null)
                        {
                            currentVoice.Recipients = new RecipientCollection();
                        }
                        currentVoice.Recipients.Add(currentRecipient);
                        currentVoice.Attachments = new FileAttachmentCollection(dr["ElencoFile"].ToString());
                        // Messaggio keeps the same NULL guard as the other voice reads. All other
                        // columns are read without one.
                        currentVoice.TextToSpeechMessage = dr.IsDBNull(dr.GetOrdinal("Messaggio"))?string.Empty: dr["Messaggio"].ToString();
                        currentVoice.JobFinished = Convert.ToDateTime(dr["Inviato"]);
                        currentVoice.DeliveryTime = Convert.ToDateTime(dr["DeliveryTime"]);
                        currentVoice.VoiceCode = dr["CodicePhone"].ToString();
                        currentVoice.LocalCode = dr["CodiceSpedizione"].ToString();
                        currentVoice.JobCode = dr["CodiceSpedizioneSytaNor"].ToString();
                        currentVoice.SpeditionResult = new Result(dr["Risultato"].ToString());
                        if (currentVoice.IsValid().Validated)
                        {
                            messageCollection.Add(currentVoice);
                        }
                        currentVoice = null;
                    }
                }
                GC.Collect();
            } 
            catch (Exception) 
            {
                messageCollection.Clear();
            }

            return messageCollection;
        }

        /// <summary>
        /// Same search scheme over SentFAX. Sender fields are mirrored from the header columns as
        /// in GetSentFAX().
        /// </summary>
        public FaxCollection FindSentFax(string SearchString)
        {
            FaxCollection messageCollection = new FaxCollection();
            Fax currentFax;
            Recipient currentRecipient;

            try 
            {			
                string[] keys = SearchString.Split(new char[]{' '});
                SQLiteParameter[] parameters = new SQLiteParameter[keys.Length];

                string commandText = 
                    @"SELECT SentFAX.NomeMittente, SentFAX.FaxMittente, SentFAX.Destinatario, SentFAX.ElencoFile, " +
                    @"SentFAX.Inviato, SentFAX.DeliveryTime, SentFAX.CodiceFAX, SentFAX.CodiceSpedizione, " +
                    @"SentFAX.CodiceSpedizioneSytaNor, SentFAX.Risultato, " +
                    @"SentFAX.IDDestinatario, Rubrica.Nome, Rubrica.Cognome, Rubrica.RagioneSociale " +
                    @"FROM SentFAX LEFT JOIN Rubrica ON SentFAX.IDDestinatario = Rubrica.CodiceUtente WHERE (";

                for(int i=0;i<keys.Length;i++) 
                {
                    string key = "@key" + i;
                    parameters[i] = new SQLiteParameter(key, DbType.String);
                    parameters[i].Value = "%" + keys[i] + "%";
                    commandText += @"SentFAX.NomeMittente like " + key + @" OR SentFAX.FaxMittente like " + key + @" OR ";
                    commandText += @"SentFAX.Destinatario like " + key + @" OR SentFAX.ElencoFile like " + key + @" OR ";
                    commandText += @"SentFAX.Inviato like " + key + @" OR SentFAX.DeliveryTime like " + key + @" OR ";
                    commandText += @"SentFAX.CodiceFAX like " + key + @" OR SentFAX.CodiceSpedizione like " + key + @" OR ";
                    commandText += @"SentFAX.CodiceSpedizioneSytaNor like " + key + @" OR SentFAX.Risultato like " + key + @" OR ";
                    commandText += @"Rubrica.Nome like " + key + @" OR Rubrica.Cognome like " + key + @" OR ";
                    commandText += @"Rubrica.RagioneSociale like " + key;
                    if (i + 1 < keys.Length) 
                    {
                        commandText += ") AND (";
                    }
                }
				
                commandText += ") ORDER BY SentFAX.Inviato DESC";

                string IDDestinatario = string.Empty;
                SQLiteDataProvider provider = new SQLiteDataProvider();

                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
                {
                    while(dr.Read())
                    {						
                        currentFax = new Fax(true);
                        currentRecipient = new Recipient();

                        currentFax.HeaderName = dr["NomeMittente"].ToString();
                        currentFax.HeaderFax = dr["FaxMittente"].ToString();
                        currentFax.Sender.FirstName = currentFax.HeaderName;
                        currentFax.Sender.FaxNumber = currentFax.HeaderFax;

                        IDDestinatario = dr["IDDestinatario"].ToString();
                        currentRecipient = provider.LoadRecipient(IDDestinatario);
                        // The stored number goes into Fax. When the loaded recipient has no name,
                        // that fax number becomes FirstName, where the other searches use the
                        // mobile number.
                        currentRecipient.Fax = dr["Destinatario"].ToString();
                        if (string.IsNullOrEmpty(currentRecipient.CompleteName))
                        {
                            currentRecipient.FirstName = currentRecipient.Fax;
                        }
                        if (currentFax.Recipients == null)
                        {
                            currentFax.Recipients = new RecipientCollection();
                        }
                        currentFax.Recipients.Add(currentRecipient);
                        currentFax.Attachments = new FileAttachmentCollection(dr["ElencoFile"].ToString());
                        currentFax.JobFinished = Convert.ToDateTime(dr["Inviato"]);
                        currentFax.DeliveryTime = Convert.ToDateTime(dr["DeliveryTime"]);
                        currentFax.FaxCode = dr["CodiceFAx"].ToString();
                        currentFax.LocalCode = dr["CodiceSpedizione"].ToString();
                        currentFax.JobCode = dr["CodiceSpedizioneSytaNor"].ToString();
                        currentFax.SpeditionResult = new Result(dr["Risultato"].ToString());

                        // Fax rows that fail IsValid() are dropped, and a failure anywhere else
                        // clears the whole list without logging.
                        if (currentFax.IsValid().Validated)
                        {
                            messageCollection.Add(currentFax);
                        }
                        currentFax = null;					
                    }
                }
                GC.Collect();
            } 
            catch (Exception) 
            {
                messageCollection.Clear();
            }
            return messageCollection;
        }

        /// <summary>
        /// Rubrica is joined only so that its name columns can match a search word. The recipient
        /// is rebuilt from the stored SentLetter columns, with no LoadRecipient call and no
        /// UserCode set.
        /// </summary>
        public LetterCollection FindSentLetter(string SearchString)
        {
            LetterCollection messageCollection = new LetterCollection();
            Letter currentLetter;
            Recipient currentRecipient;

            try 
            {
                string[] keys = SearchString.Split(new char[]{' '});
                SQLiteParameter[] parameters = new SQLiteParameter[keys.Length];

                string commandText = 
                    @"SELECT SentLetter.MittenteNome, SentLetter.MittenteCognome, SentLetter.MittenteRagioneSociale, " +
                    @"SentLetter.MittenteIndirizzo, SentLetter.MittenteCAP, SentLetter.MittenteComune, " +
                    @"SentLetter.MittenteProvincia, SentLetter.MittenteStato, SentLetter.TestoPrimaPagina, SentLetter.DestinatarioNome, " +
                    @"SentLetter.DestinatarioCognome, SentLetter.DestinatarioRagioneSociale, SentLetter.DestinatarioIndirizzo, " +
                    @"SentLetter.DestinatarioCAP, SentLetter.DestinatarioComune, SentLetter.DestinatarioProvincia, SentLetter.DestinatarioStato, " +
                    @"SentLetter.FronteRetro, SentLetter.Colori, SentLetter.Affrancatura, SentLetter.MailMerge, SentLetter.Inviato, " +
                    @"SentLetter.DeliveryTime, SentLetter.CodiceLettera, SentLetter.CodiceSpedizione, SentLetter.CodiceSpedizioneSytaNor, " +
                    @"SentLetter.Risultato, SentLetter.Allegati, " +
                    @"SentLetter.IDDestinatario, Rubrica.Nome, Rubrica.Cognome, Rubrica.RagioneSociale " +
                    @"FROM SentLetter LEFT JOIN Rubrica ON SentLetter.IDDestinatario = Rubrica.CodiceUtente WHERE (";

                // With twenty-five OR-ed columns per word, a search of n words adds 25 × n LIKE
                // tests. Two words give fifty, all bound to two parameters.
                for(int i=0;i<keys.Length;i++) 
                {
                    string key = "@key" + i;
                    parameters[i] = new SQLiteParameter(key, DbType.String);
                    parameters[i].Value = "%" + keys[i] + "%";
                    commandText += @"SentLetter.MittenteNome like " + key + @" OR SentLetter.MittenteCognome like " + key + @" OR ";
                    commandText += @"SentLetter.MittenteRagioneSociale like " + key + @" OR SentLetter.MittenteIndirizzo like " + key + @" OR ";
                    commandText += @"SentLetter.MittenteCAP like " + key + @" OR SentLetter.MittenteComune like " + key + @" OR ";
                    commandText += @"SentLetter.MittenteProvincia like " + key + @" OR SentLetter.MittenteStato like " + key + @" OR ";
                    commandText += @"SentLetter.TestoPrimaPagina like " + key + @" OR SentLetter.DestinatarioNome like " + key + @" OR ";
                    commandText += @"SentLetter.DestinatarioCognome like " + key + @" OR SentLetter.DestinatarioRagioneSociale like " + key + @" OR ";
                    commandText += @"SentLetter.DestinatarioIndirizzo like " + key + @" OR SentLetter.DestinatarioCAP like " + key + @" OR ";
                    commandText += @"SentLetter.DestinatarioComune like " + key + @" OR SentLetter.DestinatarioProvincia like " + key + @" OR ";
                    commandText += @"SentLetter.DestinatarioStato like " + key + @" OR SentLetter.FronteRetro like " + key + @" OR ";
                    commandText += @"SentLetter.Colori like " + key + @" OR SentLetter.Affrancatura like " + key + @" OR ";
                    commandText += @"SentLetter.MailMerge like " + key + @" OR SentLetter.Inviato like " + key + @" OR ";
                    commandText += @"SentLetter.DeliveryTime like " + key + @" OR SentLetter.CodiceLettera like " + key + @" OR ";
                    commandText += @"SentLetter.CodiceSpedizione like " + key + @" OR SentLetter.CodiceSpedizioneSytaNor like " + key + @" OR ";
                    commandText += @"SentLetter.Risultato like " + key + @" OR SentLetter.Allegati like " + key + @" OR ";
                    commandText += @"Rubrica.Nome like " + key + @" OR Rubrica.Cognome like " + key + @" OR ";
                    commandText += @"Rubrica.RagioneSociale like " + key;
                    if (i + 1 < keys.Length) 
                    {
                        commandText += ") AND (";
                    }
                }
				
                commandText += ") ORDER BY SentLetter.Inviato DESC";

                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
                {
                    while(dr.Read())
                    {
                        currentLetter = new Letter(true);
                        currentRecipient = new Recipient();		
						
                        currentLetter.Sender.FirstName = dr["MittenteNome"].ToString();
                        currentLetter.Sender.LastName = dr["MittenteCognome"].ToString();
                        currentLetter.Sender.Company = dr["MittenteRagioneSociale"].ToString();
                        currentLetter.Sender.Address = dr["MittenteIndirizzo"].ToString();
                        currentLetter.Sender.Zip = dr["MittenteCAP"].ToString();
                        currentLetter.Sender.City = dr["MittenteComune"].ToString();
                        currentLetter.Sender.State = dr["MittenteProvincia"].ToString();
                        currentLetter.Sender.Country = dr["MittenteStato"].ToString();
                        currentLetter.FirstPageText = dr["TestoPrimaPagina"].ToString();
                        // Name and address come from the Destinatario* columns stored with the
                        // letter, not from the joined Rubrica columns.
                        currentRecipient.FirstName = dr["DestinatarioNome"].ToString();
                        currentRecipient.LastName = dr["DestinatarioCognome"].ToString();
                        currentRecipient.CompanyName = dr["DestinatarioRagioneSociale"].ToString();
                        currentRecipient.Address = dr["DestinatarioIndirizzo"].ToString();
                        currentRecipient.Zip = dr["DestinatarioCAP"].ToString();
                        currentRecipient.City = dr["DestinatarioComune"].ToString();
                        currentRecipient.State = dr["DestinatarioProvincia"].ToString();
                        currentRecipient.Country = dr["DestinatarioStato"].ToString();
                        currentLetter.Recipients.Add(currentRecipient);
                        currentLetter.OnlyFrontPrint = Convert.ToBoolean(dr["FronteRetro"]);
                        currentLetter.ColorPrint = Convert.ToBoolean(dr["Colori"]);
                        switch(dr["Affrancatura"].ToString().ToLower()) 
                        {
                            case "prioritaria": currentLetter.StampType = LetterType.Priority; break;
                            case "raccomandata": currentLetter.StampType = LetterType.Registered; break;
                            case "raccomandataar": currentLetter.StampType = LetterType.RegisteredWithNotification; break;
                            default: currentLetter.StampType = LetterType.Priority; break;
                        }
                        currentLetter.MailMerge = Convert.ToBoolean(dr["MailMerge"]);
                        currentLetter.JobFinished = Convert.ToDateTime(dr["Inviato"]);
                        currentLetter.DeliveryTime = Convert.ToDateTime(dr["DeliveryTime"]);
                        currentLetter.LetterCode = dr["CodiceLettera"].ToString();
                        currentLetter.LocalCode = dr["CodiceSpedizione"].ToString();
                        currentLetter.JobCode = dr["CodiceSpedizioneSytaNor"].ToString();
                        currentLetter.SpeditionResult = new Result(dr["Risultato"].ToString());
                        currentLetter.Attachments = new FileAttachmentCollection(dr["Allegati"].ToString());

                        // Letters that fail IsValid() are left out of the result.
                        if (currentLetter.IsValid().Validated)
                        {
                            messageCollection.Add(currentLetter);
                        }
                        currentLetter = null;					
                    }
                }
                GC.Collect();
            } 
            catch (Exception) 
            {
                // As in GetSentLetter(), the partly filled collection is replaced by a new empty
                // one. This search does not log the failure.
                messageCollection = new LetterCollection();
            }

            return messageCollection;
        }

		#endregion
	}
}
