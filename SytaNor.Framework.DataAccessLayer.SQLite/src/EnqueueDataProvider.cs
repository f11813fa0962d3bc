using System;
using System.Collections.Generic;
using System.Data.SQLite;
using SytaNor.Framework.Utility.Database;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
	/// <summary>
	/// Outgoing queue over the tables QueueSMS, QueueMMS, QueueFAX, QueuePhone and QueueLetter, with
	/// the behaviour of the SQL Server provider. Each recipient is queued as its own row with
	/// its own code, and the rows of one message share CodiceSpedizione (its LocalCode).
	/// SendedDataProvider.InsertIntoSent deletes a row by that code once the message is sent.
	/// Reads join Rubrica on IDDestinatario to give the contact's name back, as the sent readers do.
	/// Lists return an empty collection on failure and leave out rows that fail IsValid; single
	/// reads return null when no row matches and an Empty* item on failure; writers return "KO"
	/// with the exception text; counters return 0.
	/// </summary>
	public class EnqueueDataProvider : ISytaNorEnqueueDataProvider
	{
		string _connectionString = string.Empty;

		// Columns written before the four that every queue table ends with: the code, then
		// CodiceSpedizione, DeliveryTime and IDDestinatario. The searches look in the same columns.
		static readonly string[] SmsColumns = { "Mittente", "Destinatario", "Messaggio", "Tipologia" };
		static readonly string[] MmsColumns = { "destinatario", "oggetto", "messaggio", "audiofiles", "imagefiles" };
		static readonly string[] FaxColumns = { "NomeMittente", "FaxMittente", "Destinatario", "ElencoFile" };
		static readonly string[] PhoneColumns = { "Destinatario", "ElencoFile", "Messaggio" };
		static readonly string[] LetterColumns = { "MittenteNome", "MittenteCognome", "MittenteRagioneSociale", "MittenteIndirizzo",
			"MittenteCAP", "MittenteComune", "MittenteProvincia", "MittenteStato", "TestoPrimaPagina", "DestinatarioNome",
			"DestinatarioCognome", "DestinatarioRagioneSociale", "DestinatarioIndirizzo", "DestinatarioCAP", "DestinatarioComune",
			"DestinatarioProvincia", "DestinatarioStato", "FronteRetro", "Colori", "Affrancatura", "MailMerge", "Allegati" };

		public EnqueueDataProvider()
		{
			_connectionString = ConnectionString.Get();
		}

		#region Send Queue

		/// <summary>
		/// Every row gets a fresh code, whatever code the item carries (MmsForm queues with
		/// Guid.Empty), as in the SQL Server provider.
		/// </summary>
		public Result SendToQueue(Sms item)
		{
			return Enqueue(item, Guid.NewGuid().ToString());
		}

		public Result SendToQueue(MMS item)
		{
			return Enqueue(item, Guid.NewGuid().ToString());
		}

		public Result SendToQueue(Fax item)
		{
			return Enqueue(item, Guid.NewGuid().ToString());
		}

		public Result SendToQueue(Voice item)
		{
			return Enqueue(item, Guid.NewGuid().ToString());
		}

		public Result SendToQueue(Letter item)
		{
			return Enqueue(item, Guid.NewGuid().ToString());
		}

		private Result Enqueue(Sms item, string code)
		{
			return Insert("QueueSMS", "CodiceSMS", SmsColumns, item.Recipients, code, item.LocalCode, item.DeliveryTime,
				delegate(Recipient r) { return new object[] { item.Sender.From, r.PhoneMobile, item.Message, item.Quality.ToString() }; });
		}

		private Result Enqueue(MMS item, string code)
		{
			string subject = string.IsNullOrEmpty(item.Subject) ? item.Sender.Subject : item.Subject;
			string audio = Files(item.AudioAttachments);
			string images = Files(item.ImageAttachments);
			return Insert("QueueMMS", "CodiceMMS", MmsColumns, item.Recipients, code, item.LocalCode, item.DeliveryTime,
				delegate(Recipient r) { return new object[] { r.PhoneMobile, subject, item.Message, audio, images }; });
		}

		private Result Enqueue(Fax item, string code)
		{
			// As in SendedDataProvider: the header, else the sender, names the fax.
			string name = string.IsNullOrEmpty(item.HeaderName) ? item.Sender.CompleteName : item.HeaderName;
			string number = string.IsNullOrEmpty(item.HeaderFax) ? item.Sender.FaxNumber : item.HeaderFax;
			string files = Files(item.Attachments);
			return Insert("QueueFAX", "CodiceFAX", FaxColumns, item.Recipients, code, item.LocalCode, item.DeliveryTime,
				delegate(Recipient r) { return new object[] { name, number, r.Fax, files }; });
		}

		private Result Enqueue(Voice item, string code)
		{
			string files = Files(item.Attachments);
			return Insert("QueuePhone", "CodicePhone", PhoneColumns, item.Recipients, code, item.LocalCode, item.DeliveryTime,
				delegate(Recipient r) { return new object[] { r.PhoneMobile, files, item.TextToSpeechMessage }; });
		}

		private Result Enqueue(Letter item, string code)
		{
			string files = Files(item.Attachments);
			LetterSender s = item.Sender;
			return Insert("QueueLetter", "CodiceLettera", LetterColumns, item.Recipients, code, item.LocalCode, item.DeliveryTime,
				delegate(Recipient r)
				{
					return new object[] { s.FirstName, s.LastName, s.Company, s.Address, s.Zip, s.City, s.State, s.Country,
						item.FirstPageText, r.FirstName, r.LastName, r.CompanyName, r.Address, r.Zip, r.City, r.State, r.Country,
						item.OnlyFrontPrint, item.ColorPrint, item.StampType.ToString(), item.MailMerge, files };
				});
		}

		/// <summary>
		/// Inserts one row per recipient: the first gets the given code (a new one when it is empty,
		/// as for a message for chosen contacts, which the forms save as an update), the others new ones. Each
		/// insert runs on its own, as in the SQL Server provider, so a failure part-way leaves the earlier rows queued.
		/// </summary>
		private Result Insert(string table, string codeColumn, string[] columns, RecipientCollection recipients, string code,
			string localCode, DateTime? deliveryTime, Converter<Recipient, object[]> values)
		{
			Result res = null;
			try
			{
				string[] names = All(columns, codeColumn);
				string commandText = "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (@" + string.Join(", @", names) + ")";
				if (string.IsNullOrEmpty(localCode))
					localCode = Guid.NewGuid().ToString();
				if (string.IsNullOrEmpty(code))
					code = Guid.NewGuid().ToString();

				foreach (Recipient r in recipients)
				{
					List<object> row = new List<object>(values(r));
					row.Add(code);
					row.Add(localCode);
					row.Add(deliveryTime);
					row.Add(string.IsNullOrEmpty(r.UserCode) ? "0" : r.UserCode);

					SQLiteParameter[] parameters = new SQLiteParameter[names.Length];
					for (int i = 0; i < names.Length; i++)
						parameters[i] = new SQLiteParameter("@" + names[i], row[i] ?? DBNull.Value);
					SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, parameters);

					code = Guid.NewGuid().ToString();
				}

				res = new Result("OK");
			}
			catch (Exception exc)
			{
				res = new Result("KO");
				res.Description = exc.ToString();
			}

			return res;
		}

		#endregion

		#region Get Queue

		public SmsCollection GetQueuedSMS()
		{
			SmsCollection c = new SmsCollection();
			Fill(c, () => Read("QueueSMS", string.Empty, null, MapSms));
			return c;
		}

		public Sms GetQueuedSMS(string SMSCode)
		{
			try { return First(ReadCode("QueueSMS", "CodiceSMS", SMSCode, MapSms)); }
			catch (Exception) { return new EmptySms(); }
		}

		public MMSCollection GetQueuedMMS()
		{
			MMSCollection c = new MMSCollection();
			Fill(c, () => Read("QueueMMS", string.Empty, null, MapMms));
			return c;
		}

		public MMS GetQueuedMMS(string MMSCode)
		{
			try { return First(ReadCode("QueueMMS", "CodiceMMS", MMSCode, MapMms)); }
			catch (Exception) { return new EmptyMMS(); }
		}

		public FaxCollection GetQueuedFAX()
		{
			FaxCollection c = new FaxCollection();
			Fill(c, () => Read("QueueFAX", string.Empty, null, MapFax));
			return c;
		}

		public Fax GetQueuedFAX(string FAXCode)
		{
			try { return First(ReadCode("QueueFAX", "CodiceFAX", FAXCode, MapFax)); }
			catch (Exception) { return new EmptyFax(); }
		}

		public LetterCollection GetQueuedLetter()
		{
			LetterCollection c = new LetterCollection();
			Fill(c, () => Read("QueueLetter", string.Empty, null, MapLetter));
			return c;
		}

		public Letter GetQueuedLetter(string LetterCode)
		{
			try { return First(ReadCode("QueueLetter", "CodiceLettera", LetterCode, MapLetter)); }
			catch (Exception) { return new EmptyLetter(); }
		}

		public VoiceCollection GetQueuedVoice()
		{
			VoiceCollection c = new VoiceCollection();
			Fill(c, () => Read("QueuePhone", string.Empty, null, MapVoice));
			return c;
		}

		public Voice GetQueuedVoice(string PhoneCode)
		{
			try { return First(ReadCode("QueuePhone", "CodicePhone", PhoneCode, MapVoice)); }
			catch (Exception) { return new EmptyVoice(); }
		}

		#endregion

		#region Queue Search

		/// <summary>
		/// As the sent searches: every space-separated word must match (LIKE, anywhere) one of the
		/// message's columns or the contact's name.
		/// </summary>
		public SmsCollection FindQueuedSMS(string SearchString)
		{
			SmsCollection c = new SmsCollection();
			Fill(c, () => Find("QueueSMS", "CodiceSMS", SmsColumns, SearchString, MapSms));
			return c;
		}

		public MMSCollection FindQueuedMMS(string SearchString)
		{
			MMSCollection c = new MMSCollection();
			Fill(c, () => Find("QueueMMS", "CodiceMMS", MmsColumns, SearchString, MapMms));
			return c;
		}

		public FaxCollection FindQueuedFax(string SearchString)
		{
			FaxCollection c = new FaxCollection();
			Fill(c, () => Find("QueueFAX", "CodiceFAX", FaxColumns, SearchString, MapFax));
			return c;
		}

		public LetterCollection FindQueuedLetter(string SearchString)
		{
			LetterCollection c = new LetterCollection();
			Fill(c, () => Find("QueueLetter", "CodiceLettera", LetterColumns, SearchString, MapLetter));
			return c;
		}

		public VoiceCollection FindQueuedVoice(string SearchString)
		{
			VoiceCollection c = new VoiceCollection();
			Fill(c, () => Find("QueuePhone", "CodicePhone", PhoneColumns, SearchString, MapVoice));
			return c;
		}

		private List<T> Find<T>(string table, string codeColumn, string[] columns, string search, Converter<SQLiteDataReader, T> map)
		{
			string[] words = search.Split(' ');
			string[] names = All(columns, codeColumn);
			SQLiteParameter[] parameters = new SQLiteParameter[words.Length];
			string where = string.Empty;

			for (int i = 0; i < words.Length; i++)
			{
				parameters[i] = new SQLiteParameter("@key" + i, "%" + words[i] + "%");
				where += (i == 0 ? "WHERE (" : ") AND (") + "Rubrica.Nome LIKE @key" + i + " OR Rubrica.Cognome LIKE @key" + i +
					" OR Rubrica.RagioneSociale LIKE @key" + i;
				foreach (string name in names)
					where += " OR q." + name + " LIKE @key" + i;
			}

			return Read(table, where + ")", parameters, map);
		}

		#endregion

		#region Read helpers

		private List<T> ReadCode<T>(string table, string codeColumn, string code, Converter<SQLiteDataReader, T> map)
		{
			SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter("@Code", code) };
			return Read(table, "WHERE q." + codeColumn + " = @Code", parameters, map);
		}

		private List<T> Read<T>(string table, string where, SQLiteParameter[] parameters, Converter<SQLiteDataReader, T> map)
		{
			List<T> items = new List<T>();
			string commandText = "SELECT q.*, Rubrica.Nome AS RubricaNome, Rubrica.Cognome AS RubricaCognome, " +
				"Rubrica.RagioneSociale AS RubricaRagioneSociale FROM " + table + " q LEFT JOIN Rubrica ON q.IDDestinatario = Rubrica.CodiceUtente " +
				where + " ORDER BY q.ID";

			using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
			{
				while (dr.Read())
					items.Add(map(dr));
			}

			return items;
		}

		/// <summary>
		/// Adds the items that pass IsValid. Any failure, in the query or in one row, leaves the
		/// collection empty, as in the SQL Server provider.
		/// </summary>
		private static void Fill<T>(ICollection<T> collection, Func<List<T>> read) where T : Message
		{
			try
			{
				foreach (T item in read())
					if (item.IsValid().Validated)
						collection.Add(item);
			}
			catch (Exception)
			{
				collection.Clear();
			}
		}

		private static T First<T>(List<T> items) where T : class
		{
			return items.Count > 0 ? items[0] : null;
		}

		private static Sms MapSms(SQLiteDataReader dr)
		{
			Sms item = new Sms(dr["CodiceSpedizione"].ToString());
			Recipient r = ReadRecipient(dr);
			r.PhoneMobile = dr["Destinatario"].ToString();
			item.Recipients.Add(r);
			item.Sender.From = dr["Mittente"].ToString();
			item.Message = dr["Messaggio"].ToString();
			item.Quality = ParseEnum(dr["Tipologia"], SMSType.Fast);
			item.SMSCode = dr["CodiceSMS"].ToString();
			item.DeliveryTime = ReadDate(dr);
			return item;
		}

		private static MMS MapMms(SQLiteDataReader dr)
		{
			MMS item = new MMS(dr["CodiceSpedizione"].ToString());
			Recipient r = ReadRecipient(dr);
			r.PhoneMobile = dr["destinatario"].ToString();
			item.Recipients.Add(r);
			item.Subject = item.Sender.Subject = dr["oggetto"].ToString();
			item.Message = dr["messaggio"].ToString();
			item.AudioAttachments = new FileAttachmentCollection(dr["audiofiles"].ToString());
			item.ImageAttachments = new FileAttachmentCollection(dr["imagefiles"].ToString());
			item.MmsCode = dr["CodiceMMS"].ToString();
			item.DeliveryTime = ReadDate(dr);
			return item;
		}

		private static Fax MapFax(SQLiteDataReader dr)
		{
			Fax item = new Fax(dr["CodiceSpedizione"].ToString());
			Recipient r = ReadRecipient(dr);
			r.Fax = dr["Destinatario"].ToString();
			item.Recipients.Add(r);
			item.HeaderName = item.Sender.FirstName = dr["NomeMittente"].ToString();
			item.HeaderFax = item.Sender.FaxNumber = dr["FaxMittente"].ToString();
			item.Attachments = new FileAttachmentCollection(dr["ElencoFile"].ToString());
			item.FaxCode = dr["CodiceFAX"].ToString();
			item.DeliveryTime = ReadDate(dr);
			return item;
		}

		private static Voice MapVoice(SQLiteDataReader dr)
		{
			Voice item = new Voice(dr["CodiceSpedizione"].ToString());
			Recipient r = ReadRecipient(dr);
			r.PhoneMobile = dr["Destinatario"].ToString();
			item.Recipients.Add(r);
			item.Attachments = new FileAttachmentCollection(dr["ElencoFile"].ToString());
			item.TextToSpeechMessage = dr["Messaggio"].ToString();
			item.VoiceCode = dr["CodicePhone"].ToString();
			item.DeliveryTime = ReadDate(dr);
			return item;
		}

		private static Letter MapLetter(SQLiteDataReader dr)
		{
			Letter item = new Letter(dr["CodiceSpedizione"].ToString());
			item.Sender.FirstName = dr["MittenteNome"].ToString();
			item.Sender.LastName = dr["MittenteCognome"].ToString();
			item.Sender.Company = dr["MittenteRagioneSociale"].ToString();
			item.Sender.Address = dr["MittenteIndirizzo"].ToString();
			item.Sender.Zip = dr["MittenteCAP"].ToString();
			item.Sender.City = dr["MittenteComune"].ToString();
			item.Sender.State = dr["MittenteProvincia"].ToString();
			item.Sender.Country = dr["MittenteStato"].ToString();
			item.FirstPageText = dr["TestoPrimaPagina"].ToString();

			// The letter keeps the address it was queued with, not the contact's current one.
			Recipient r = new Recipient(dr["IDDestinatario"].ToString());
			r.FirstName = dr["DestinatarioNome"].ToString();
			r.LastName = dr["DestinatarioCognome"].ToString();
			r.CompanyName = dr["DestinatarioRagioneSociale"].ToString();
			r.Address = dr["DestinatarioIndirizzo"].ToString();
			r.Zip = dr["DestinatarioCAP"].ToString();
			r.City = dr["DestinatarioComune"].ToString();
			r.State = dr["DestinatarioProvincia"].ToString();
			r.Country = dr["DestinatarioStato"].ToString();
			item.Recipients.Add(r);

			item.OnlyFrontPrint = Convert.ToBoolean(dr["FronteRetro"]);
			item.ColorPrint = Convert.ToBoolean(dr["Colori"]);
			item.StampType = ParseEnum(dr["Affrancatura"], LetterType.Prioritaria);
			item.MailMerge = Convert.ToBoolean(dr["MailMerge"]);
			item.Attachments = new FileAttachmentCollection(dr["Allegati"].ToString());
			item.LetterCode = dr["CodiceLettera"].ToString();
			item.DeliveryTime = ReadDate(dr);
			return item;
		}

		/// <summary>
		/// The recipient under its contact code, named as in the address book when the code is
		/// found there.
		/// </summary>
		private static Recipient ReadRecipient(SQLiteDataReader dr)
		{
			Recipient r = new Recipient(dr["IDDestinatario"].ToString());
			if (!(dr["RubricaNome"] is DBNull))
			{
				r.FirstName = dr["RubricaNome"].ToString();
				r.LastName = dr["RubricaCognome"].ToString();
				r.CompanyName = dr["RubricaRagioneSociale"].ToString();
			}
			return r;
		}

		private static DateTime? ReadDate(SQLiteDataReader dr)
		{
			object value = dr["DeliveryTime"];
			return value is DBNull ? (DateTime?)null : Convert.ToDateTime(value);
		}

		/// <summary>
		/// Reads back an enum stored under its name; unknown text gives the fallback.
		/// </summary>
		private static T ParseEnum<T>(object value, T fallback)
		{
			try
			{
				return (T)Enum.Parse(typeof(T), value.ToString(), true);
			}
			catch (ArgumentException)
			{
				return fallback;
			}
		}

		/// <summary>
		/// Attachment paths joined as "a.pdf|b.pdf|", the text FileAttachmentCollection reads back.
		/// </summary>
		private static string Files(FileAttachmentCollection files)
		{
			string text = string.Empty;
			if (files != null)
				foreach (FileAttachment file in files)
					text += file.CompletePath + "|";
			return text;
		}

		private static string[] All(string[] columns, string codeColumn)
		{
			List<string> names = new List<string>(columns);
			names.AddRange(new string[] { codeColumn, "CodiceSpedizione", "DeliveryTime", "IDDestinatario" });
			return names.ToArray();
		}

		#endregion

		#region Delete Queue

		/// <summary>
		/// An empty or null code deletes every row of that kind, the path DeleteAllQueuedMessages
		/// takes, as in the SQL Server provider.
		/// </summary>
		public Result DeleteQueuedMessage(Sms item)
		{
			return Delete("QueueSMS", "CodiceSMS", item.SMSCode);
		}

		public Result DeleteQueuedMessage(MMS item)
		{
			return Delete("QueueMMS", "CodiceMMS", item.MmsCode);
		}

		public Result DeleteQueuedMessage(Fax item)
		{
			return Delete("QueueFAX", "CodiceFAX", item.FaxCode);
		}

		public Result DeleteQueuedMessage(Letter item)
		{
			return Delete("QueueLetter", "CodiceLettera", item.LetterCode);
		}

		public Result DeleteQueuedMessage(Voice item)
		{
			return Delete("QueuePhone", "CodicePhone", item.VoiceCode);
		}

		/// <summary>
		/// A type with no queue table deletes nothing and returns an empty Result, as in the SQL Server provider.
		/// </summary>
		public Result DeleteAllQueuedMessages(MessageType MessageType)
		{
			string table = Table(MessageType);
			return table == null ? new Result() : Delete(table, null, null);
		}

		private Result Delete(string table, string codeColumn, string code)
		{
			Result res = null;
			try
			{
				if (string.IsNullOrEmpty(code))
					SQLiteHelper.ExecuteNonQuery(_connectionString, "DELETE FROM " + table, null);
				else
					SQLiteHelper.ExecuteNonQuery(_connectionString, "DELETE FROM " + table + " WHERE " + codeColumn + " = @Code",
						new SQLiteParameter[] { new SQLiteParameter("@Code", code) });

				res = new Result("OK");
			}
			catch (Exception exc)
			{
				res = new Result("KO");
				res.Description = exc.ToString();
			}

			return res;
		}

		private static string Table(MessageType type)
		{
			switch (type)
			{
				case MessageType.SMS: return "QueueSMS";
				case MessageType.MMS: return "QueueMMS";
				case MessageType.FAX: return "QueueFAX";
				case MessageType.Voice: return "QueuePhone";
				case MessageType.Letter: return "QueueLetter";
				default: return null;
			}
		}

		#endregion

		#region Update Queue

		/// <summary>
		/// Puts the item in place of the queued rows with its code: the first recipient keeps the
		/// code and the LocalCode, further recipients get rows of their own. A code that is not
		/// queued (SmsForm gives a sent message a new one) is queued anew.
		/// </summary>
		public Result UpdateQueuedMessage(Sms item)
		{
			Result res = Remove("QueueSMS", "CodiceSMS", item.SMSCode);
			return res ?? Enqueue(item, item.SMSCode);
		}

		public Result UpdateQueuedMessage(MMS item)
		{
			Result res = Remove("QueueMMS", "CodiceMMS", item.MmsCode);
			return res ?? Enqueue(item, item.MmsCode);
		}

		public Result UpdateQueuedMessage(Fax item)
		{
			Result res = Remove("QueueFAX", "CodiceFAX", item.FaxCode);
			return res ?? Enqueue(item, item.FaxCode);
		}

		public Result UpdateQueuedMessage(Letter item)
		{
			Result res = Remove("QueueLetter", "CodiceLettera", item.LetterCode);
			return res ?? Enqueue(item, item.LetterCode);
		}

		public Result UpdateQueuedMessage(Voice item)
		{
			Result res = Remove("QueuePhone", "CodicePhone", item.VoiceCode);
			return res ?? Enqueue(item, item.VoiceCode);
		}

		/// <summary>
		/// Deletes the rows with exactly this code (an empty code matches none); null when done,
		/// else the "KO" Result.
		/// </summary>
		private Result Remove(string table, string codeColumn, string code)
		{
			try
			{
				SQLiteHelper.ExecuteNonQuery(_connectionString, "DELETE FROM " + table + " WHERE " + codeColumn + " = @Code",
					new SQLiteParameter[] { new SQLiteParameter("@Code", code ?? string.Empty) });
				return null;
			}
			catch (Exception exc)
			{
				Result res = new Result("KO");
				res.Description = exc.ToString();
				return res;
			}
		}

		#endregion

		#region Count Queue

		public int CountAllQueuedMessages()
		{
			return Count("(SELECT COUNT(*) FROM QueueSMS) + (SELECT COUNT(*) FROM QueueMMS) + (SELECT COUNT(*) FROM QueueFAX) + " +
				"(SELECT COUNT(*) FROM QueuePhone) + (SELECT COUNT(*) FROM QueueLetter)");
		}

		/// <summary>
		/// A type with no queue table counts 0 without querying.
		/// </summary>
		public int CountQueuedMessages(MessageType MessageType)
		{
			string table = Table(MessageType);
			return table == null ? 0 : Count("COUNT(*) FROM " + table);
		}

		private int Count(string expression)
		{
			try
			{
				return Convert.ToInt32(SQLiteHelper.ExecuteScalar(_connectionString, "SELECT " + expression, null));
			}
			catch (Exception)
			{
				return 0;
			}
		}

		#endregion
	}
}
