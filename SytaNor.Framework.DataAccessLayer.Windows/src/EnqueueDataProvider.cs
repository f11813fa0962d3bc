/*
 * Keeps a SQL Server queue of outgoing SMS, fax, voice and letter messages through stored
 * procedures, and reads, searches, updates, counts and deletes those rows. Each database operation
 * opens its own SqlConnection from the string captured in the constructor, so calls share no
 * connection or transaction and need no particular order. Sends and updates write one row per
 * recipient. Reads turn each row back into an entity holding a single recipient. Write operations
 * report failure as a Result of "KO" carrying the exception text, while reads and counts fall back
 * to an empty collection, an Empty entity, null or zero.
 */
namespace SytaNor.Framework.DataAccessLayer.Windows
{
    using System;
    using System.Collections.Generic;

    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Data;
    using System.Web;
    using System.Web.Services;

    using System.Xml.Serialization;

    using SytaNor.Framework.Utility;
    using SytaNor.Framework.Utility.Database;

    using SytaNor.Framework.EntitiesAndCollections.Entities;
    using SytaNor.Framework.EntitiesAndCollections.Collections;

    /// <summary>
    /// Implements ISytaNorEnqueueDataProvider against SQL Server stored procedures. The only state
    /// is the connection string, and no method depends on an earlier call having run. The per-type
    /// methods follow one fixed shape: build a command, add named parameters, open, execute, and
    /// convert either the outcome or the exception into a return value.
    /// </summary>
    public class EnqueueDataProvider : ISytaNorEnqueueDataProvider
    {
        /// <summary>
        /// Set once by the constructor. Every method reads it unchanged to build a new
        /// SqlConnection for each database call, and nothing writes it afterwards.
        /// </summary>
        string _connectionString = string.Empty;

        public EnqueueDataProvider()
        {
            // The string is fetched once per instance and never again, so an instance keeps the
            // value it was built with for its whole life.
            _connectionString = ConnectionString.Get();
        }

        #region Send Queue

        /// <summary>
        /// Inserts one InsertQueueSMS row per recipient, each on its own connection and with no
        /// shared transaction. The sender, text, quality and delivery time are the same on every
        /// row; only the phone number and the per-row code differ. Returns "OK" once every insert
        /// has run, including when Recipients is empty and nothing is written. Any exception, such
        /// as a null Recipients or Sender, stops the loop and yields "KO", and rows already
        /// inserted for earlier recipients stay in the queue.
        /// </summary>
        public Result SendToQueue(Sms item)
        {
            Result res = null;

            try
            {
                // Seven slots, one for each procedure parameter. The array is reused across
                // recipients, but every slot gets a new SqlParameter on each pass.
                SqlParameter[] al_sql = new SqlParameter[7];
                SqlCommand cmd_sql = null;
                // One dispatch code for the whole call, written to @CodiceSpedizione on every row
                // so the rows can be tied back together. For example, three recipients give three
                // rows that share this value, and each row also has its own @CodiceSMS.
                string id = Guid.NewGuid().ToString();

                foreach (Recipient r in item.Recipients)
                {
                    // One connection per recipient. The using block disposes it even when the
                    // insert throws, so the exception reaches the catch with no connection left
                    // open.
                    using (SqlConnection oConn = new SqlConnection(_connectionString))
                    {
                        cmd_sql = new SqlCommand();
                        cmd_sql.Connection = oConn;
                        cmd_sql.CommandType = CommandType.StoredProcedure;
                        cmd_sql.CommandText = "InsertQueueSMS";
                        cmd_sql.Parameters.Clear();

                        // New parameter objects are needed on each pass because a SqlParameter
                        // that already belongs to one command's parameter collection cannot be
                        // added to another command. Reusing the previous objects would throw on
                        // the second recipient.
                        al_sql[0] = new SqlParameter("@Mittente", SqlDbType.VarChar, 20);
                        al_sql[0].Value = item.Sender.From;
                        al_sql[1] = new SqlParameter("@Destinatario", SqlDbType.VarChar, 20);
                        // The recipient must be a User. For any other Recipient the 'as' cast
                        // yields null, reading PhoneMobile throws, and the method returns KO with
                        // the earlier recipients already queued.
                        al_sql[1].Value = (r as User).PhoneMobile;
                        al_sql[2] = new SqlParameter("@Messaggio", SqlDbType.NText);
                        al_sql[2].Value = item.Message;
                        al_sql[3] = new SqlParameter("@Tipologia", SqlDbType.VarChar, 20);
                        // The enum is stored by name, so SMSType.NOTIFICATION is sent as
                        // "NOTIFICATION". The read methods lowercase this column before mapping it
                        // back.
                        al_sql[3].Value = item.Quality.ToString();
                        al_sql[4] = new SqlParameter("@CodiceSMS", SqlDbType.VarChar, 50);
                        // A new GUID for every row gives each recipient's copy its own code. That
                        // code later selects the single row in GetQueuedSMS(string),
                        // UpdateQueuedMessage and DeleteQueuedMessage.
                        al_sql[4].Value = Guid.NewGuid().ToString();
                        al_sql[5] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                        al_sql[5].Value = id;
                        al_sql[6] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                        // SqlDbType.DateTime holds only dates from the year 1753 onward. A
                        // DeliveryTime left at DateTime.MinValue therefore makes the first insert
                        // fail, and the method returns KO without queuing anything.
                        al_sql[6].Value = item.DeliveryTime;

                        cmd_sql.Parameters.Add(al_sql[0]);
                        cmd_sql.Parameters.Add(al_sql[1]);
                        cmd_sql.Parameters.Add(al_sql[2]);
                        cmd_sql.Parameters.Add(al_sql[3]);
                        cmd_sql.Parameters.Add(al_sql[4]);
                        cmd_sql.Parameters.Add(al_sql[5]);
                        cmd_sql.Parameters.Add(al_sql[6]);

                        // The command is bound to this connection while it is still closed, so
                        // Open must run before ExecuteNonQuery. Close followed by the using
                        // disposal returns the connection before the next recipient opens a new
                        // one.
                        oConn.Open();
                        cmd_sql.ExecuteNonQuery();
                        oConn.Close();
                    }
                }

                // Reached only when every recipient's insert ran without throwing. No affected-row
                // count is checked, so a procedure that inserts nothing still produces OK.
                res = new Result("OK");
            }
            catch (Exception exc)
            {
                // Description receives exc.ToString(), which includes the stack trace. Callers
                // must read the Result's status, because the exception itself is not rethrown.
                res = new Result("KO");
                res.Description = exc.ToString();
            }

            return res;
        }

        /// <summary>
        /// Works like the SMS send but goes through InsertQueueFAX. The sender's complete name and
        /// fax number head every row, and the destination is each recipient's Fax number. The
        /// attachment list is built once before the loop and the same string is written for every
        /// recipient. Failures stop the loop, return KO with the exception text and leave earlier
        /// rows in place.
        /// </summary>
        public Result SendToQueue(Fax item)
        {
            Result res = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[7];
                string id = Guid.NewGuid().ToString();
                // Starts empty, so a fax with no attachments stores an empty @ElencoFile.
                string strFiles = string.Empty;

                // Appends each attachment's full path followed by '|', leaving a trailing
                // separator. For example, paths A and B give "A|B|". A null Attachments collection
                // throws here, before any row is written, and the method returns KO.
                foreach (FileAttachment fa in item.Attachments)
                    strFiles += fa.CompletePath + "|";

                {
                    SqlCommand cmd_sql = null;

                    foreach (Recipient r in item.Recipients)
                    {
                        using (SqlConnection oConn = new SqlConnection(_connectionString))
                        {
                            cmd_sql = new SqlCommand();
                            cmd_sql.Connection = oConn;
                            cmd_sql.CommandType = CommandType.StoredProcedure;
                            cmd_sql.CommandText = "InsertQueueFAX";
                            cmd_sql.Parameters.Clear();

                            al_sql[0] = new SqlParameter("@NomeMittente", SqlDbType.VarChar, 50);
                            // CompleteName is sent as the header name. The fax read methods put
                            // this column into both HeaderName and Sender.FirstName.
                            al_sql[0].Value = item.Sender.CompleteName;
                            al_sql[1] = new SqlParameter("@FaxMittente", SqlDbType.VarChar, 50);
                            al_sql[1].Value = item.Sender.FaxNumber;
                            al_sql[2] = new SqlParameter("@Destinatario", SqlDbType.VarChar, 20);
                            // The destination comes from the recipient's Fax property. A recipient
                            // that is not a User makes the cast null, and the loop ends with KO.
                            al_sql[2].Value = (r as User).Fax;
                            al_sql[3] = new SqlParameter("@ElencoFile", SqlDbType.NText);
                            al_sql[3].Value = strFiles;
                            al_sql[4] = new SqlParameter("@CodiceFAX", SqlDbType.VarChar, 50);
                            // A distinct code for each recipient's row, alongside the dispatch
                            // code in id that every row of this call shares.
                            al_sql[4].Value = Guid.NewGuid().ToString();
                            al_sql[5] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                            al_sql[5].Value = id;
                            al_sql[6] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                            // The same DateTime range limit as the SMS send applies: a value
                            // before 1753 fails the insert.
                            al_sql[6].Value = item.DeliveryTime;

                            cmd_sql.Parameters.Add(al_sql[0]);
                            cmd_sql.Parameters.Add(al_sql[1]);
                            cmd_sql.Parameters.Add(al_sql[2]);
                            cmd_sql.Parameters.Add(al_sql[3]);
                            cmd_sql.Parameters.Add(al_sql[4]);
                            cmd_sql.Parameters.Add(al_sql[5]);
                            cmd_sql.Parameters.Add(al_sql[6]);

                            oConn.Open();
                            cmd_sql.ExecuteNonQuery();
                            oConn.Close();
                        }
                    }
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

        /// <summary>
        /// Queues one voice call per recipient through InsertQueuePhone with six parameters: the
        /// mobile number, the attachment list, the text-to-speech message, a new per-row code, the
        /// shared dispatch code and the delivery time. No sender data is written. Outcome reporting
        /// matches the other sends: OK after every recipient, or KO with the exception text at the
        /// first failure, with earlier rows kept.
        /// </summary>
        public Result SendToQueue(Voice item)
        {
            Result res = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[6];
                string id = Guid.NewGuid().ToString();
                // Empty when there are no attachments; otherwise it is built the same way as for
                // fax, each path followed by '|'.
                string strFiles = string.Empty;

                foreach (FileAttachment fa in item.Attachments)
                    strFiles += fa.CompletePath + "|";

                {
                    SqlCommand cmd_sql = null;

                    foreach (Recipient r in item.Recipients)
                    {
                        using (SqlConnection oConn = new SqlConnection(_connectionString))
                        {
                            cmd_sql = new SqlCommand();
                            cmd_sql.Connection = oConn;
                            cmd_sql.CommandType = CommandType.StoredProcedure;
                            cmd_sql.CommandText = "InsertQueuePhone";
                            cmd_sql.Parameters.Clear();

                            al_sql[0] = new SqlParameter("@Destinatario", SqlDbType.VarChar, 20);
                            // The call goes to the recipient's PhoneMobile, the same property the
                            // SMS send uses.
                            al_sql[0].Value = (r as User).PhoneMobile;
                            al_sql[1] = new SqlParameter("@ElencoFile", SqlDbType.NText);
                            al_sql[1].Value = strFiles;
                            // The spoken message is declared as VarChar of 2000 characters, not
                            // NText like the SMS text. The declared size bounds what is sent for
                            // this column.
                            al_sql[2] = new SqlParameter("@Messaggio", SqlDbType.VarChar, 2000);
                            al_sql[2].Value = item.TextToSpeechMessage;
                            al_sql[3] = new SqlParameter("@CodicePhone", SqlDbType.VarChar, 50);
                            // A new per-row code; GetQueuedVoice(string), UpdateQueuedMessage and
                            // DeleteQueuedMessage later find the row by it.
                            al_sql[3].Value = Guid.NewGuid().ToString();
                            al_sql[4] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                            al_sql[4].Value = id;
                            al_sql[5] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                            al_sql[5].Value = item.DeliveryTime;

                            cmd_sql.Parameters.Add(al_sql[0]);
                            cmd_sql.Parameters.Add(al_sql[1]);
                            cmd_sql.Parameters.Add(al_sql[2]);
                            cmd_sql.Parameters.Add(al_sql[3]);
                            cmd_sql.Parameters.Add(al_sql[4]);
                            cmd_sql.Parameters.Add(al_sql[5]);

                            oConn.Open();
                            cmd_sql.ExecuteNonQuery();
                            oConn.Close();
                        }
                    }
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

        /// <summary>
        /// Queues one postal letter per recipient through InsertQueueLetter, using 25 parameters:
        /// eight sender address fields, the first-page text, eight recipient address fields, four
        /// print and postage options, the two codes, the delivery time and the attachment list.
        /// Sender fields and options repeat on every row; only the recipient fields and the per-row
        /// code change. Outcome reporting matches the other sends.
        /// </summary>
        public Result SendToQueue(Letter item)
        {
            Result res = null;

            try
            {
                // Sized to the 25 parameters InsertQueueLetter takes. Adding a parameter means
                // growing this array, filling the new slot and adding the matching Parameters.Add
                // call below.
                SqlParameter[] al_sql = new SqlParameter[25];
                string id = Guid.NewGuid().ToString();
                // Filled by the loop below in the same "path|" format as fax and voice, and sent
                // last as @Allegati.
                string strFiles = string.Empty;

                foreach (FileAttachment fa in item.Attachments)
                    strFiles += fa.CompletePath + "|";

                {
                    SqlCommand cmd_sql = null;

                    foreach (Recipient r in item.Recipients)
                    {
                        using (SqlConnection oConn = new SqlConnection(_connectionString))
                        {
                            cmd_sql = new SqlCommand();
                            cmd_sql.Connection = oConn;
                            cmd_sql.CommandType = CommandType.StoredProcedure;
                            cmd_sql.CommandText = "InsertQueueLetter";
                            cmd_sql.Parameters.Clear();

                            al_sql[0] = new SqlParameter("@MittenteNome", SqlDbType.VarChar, 255);
                            al_sql[0].Value = item.Sender.FirstName;
                            al_sql[1] = new SqlParameter("@MittenteCognome", SqlDbType.VarChar, 255);
                            al_sql[1].Value = item.Sender.LastName;
                            al_sql[2] = new SqlParameter("@MittenteRagioneSociale", SqlDbType.VarChar, 255);
                            al_sql[2].Value = item.Sender.Company;
                            al_sql[3] = new SqlParameter("@MittenteIndirizzo", SqlDbType.VarChar, 255);
                            al_sql[3].Value = item.Sender.Address;
                            // The postal-code and province parameters are declared narrow, 5 and 2
                            // characters. The same sizes are used for the recipient's fields
                            // further down.
                            al_sql[4] = new SqlParameter("@MittenteCAP", SqlDbType.VarChar, 5);
                            al_sql[4].Value = item.Sender.Zip;
                            al_sql[5] = new SqlParameter("@MittenteComune", SqlDbType.VarChar, 100);
                            al_sql[5].Value = item.Sender.City;
                            al_sql[6] = new SqlParameter("@MittenteProvincia", SqlDbType.VarChar, 2);
                            al_sql[6].Value = item.Sender.State;
                            al_sql[7] = new SqlParameter("@MittenteStato", SqlDbType.VarChar, 100);
                            al_sql[7].Value = item.Sender.Country;
                            // The first-page text is declared as VarChar of 3200 characters, a
                            // fixed bound unlike the NText attachment list.
                            al_sql[8] = new SqlParameter("@TestoPrimaPagina", SqlDbType.VarChar, 3200);
                            al_sql[8].Value = item.FirstPageText;
                            al_sql[9] = new SqlParameter("@DestinatarioNome", SqlDbType.VarChar, 255);
                            // Every recipient field is read through the User cast. A recipient
                            // that is not a User throws on this first read, before any of its
                            // fields are sent.
                            al_sql[9].Value = (r as User).FirstName;
                            al_sql[10] = new SqlParameter("@DestinatarioCognome", SqlDbType.VarChar, 255);
                            al_sql[10].Value = (r as User).LastName;
                            al_sql[11] = new SqlParameter("@DestinatarioRagioneSociale", SqlDbType.VarChar, 255);
                            al_sql[11].Value = (r as User).CompanyName;
                            al_sql[12] = new SqlParameter("@DestinatarioIndirizzo", SqlDbType.VarChar, 255);
                            al_sql[12].Value = (r as User).Address;
                            al_sql[13] = new SqlParameter("@DestinatarioCAP", SqlDbType.VarChar, 5);
                            al_sql[13].Value = (r as User).Zip;
                            al_sql[14] = new SqlParameter("@DestinatarioComune", SqlDbType.VarChar, 100);
                            al_sql[14].Value = (r as User).City;
                            al_sql[15] = new SqlParameter("@DestinatarioProvincia", SqlDbType.VarChar, 2);
                            al_sql[15].Value = (r as User).State;
                            al_sql[16] = new SqlParameter("@DestinatarioStato", SqlDbType.VarChar, 100);
                            al_sql[16].Value = (r as User).Country;
                            al_sql[17] = new SqlParameter("@FronteRetro", SqlDbType.Bit);
                            // The OnlyFrontPrint flag travels in @FronteRetro, and the read
                            // methods take OnlyFrontPrint back from that same column.
                            al_sql[17].Value = item.OnlyFrontPrint;
                            al_sql[18] = new SqlParameter("@Colori", SqlDbType.Bit);
                            al_sql[18].Value = item.ColorPrint;
                            al_sql[19] = new SqlParameter("@Affrancatura", SqlDbType.VarChar, 20);
                            // The postage type is sent by enum name, so LetterType.PRIORITY is
                            // written as "PRIORITY".
                            al_sql[19].Value = item.StampType.ToString();
                            al_sql[20] = new SqlParameter("@MailMerge", SqlDbType.Bit);
                            al_sql[20].Value = item.MailMerge;
                            al_sql[21] = new SqlParameter("@CodiceLettera", SqlDbType.VarChar, 50);
                            // A new per-row code for each recipient's letter, used later to fetch,
                            // update or delete that single row.
                            al_sql[21].Value = Guid.NewGuid().ToString();
                            al_sql[22] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                            al_sql[22].Value = id;
                            al_sql[23] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                            al_sql[23].Value = item.DeliveryTime;
                            al_sql[24] = new SqlParameter("@Allegati", SqlDbType.NText);
                            // The attachment list goes last, in the same "path|" format used for
                            // fax and voice.
                            al_sql[24].Value = strFiles;

                            // SqlClient passes stored-procedure parameters by name, so the order
                            // of these Add calls does not matter. Each name must still match a
                            // parameter of the procedure.
                            cmd_sql.Parameters.Add(al_sql[0]);
                            cmd_sql.Parameters.Add(al_sql[1]);
                            cmd_sql.Parameters.Add(al_sql[2]);
                            cmd_sql.Parameters.Add(al_sql[3]);
                            cmd_sql.Parameters.Add(al_sql[4]);
                            cmd_sql.Parameters.Add(al_sql[5]);
                            cmd_sql.Parameters.Add(al_sql[6]);
                            cmd_sql.Parameters.Add(al_sql[7]);
                            cmd_sql.Parameters.Add(al_sql[8]);
                            cmd_sql.Parameters.Add(al_sql[9]);
                            cmd_sql.Parameters.Add(al_sql[10]);
                            cmd_sql.Parameters.Add(al_sql[11]);
                            cmd_sql.Parameters.Add(al_sql[12]);
                            cmd_sql.Parameters.Add(al_sql[13]);
                            cmd_sql.Parameters.Add(al_sql[14]);
                            cmd_sql.Parameters.Add(al_sql[15]);
                            cmd_sql.Parameters.Add(al_sql[16]);
                            cmd_sql.Parameters.Add(al_sql[17]);
                            cmd_sql.Parameters.Add(al_sql[18]);
                            cmd_sql.Parameters.Add(al_sql[19]);
                            cmd_sql.Parameters.Add(al_sql[20]);
                            cmd_sql.Parameters.Add(al_sql[21]);
                            cmd_sql.Parameters.Add(al_sql[22]);
                            cmd_sql.Parameters.Add(al_sql[23]);
                            cmd_sql.Parameters.Add(al_sql[24]);

                            oConn.Open();
                            cmd_sql.ExecuteNonQuery();
                            oConn.Close();
                        }
                    }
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

        /// <summary>
        /// Reads every row GetQueuedSMS returns and turns each into an Sms with one recipient. Rows
        /// that fail IsValid are dropped silently. Any exception empties the whole collection, so
        /// the caller gets either all valid rows or none. An example is a DBNull DeliveryTime,
        /// which Convert.ToDateTime cannot convert.
        /// </summary>
        public SmsCollection GetQueuedSMS()
        {
            // Created before the try so the catch can clear it and the method still returns a
            // non-null collection.
            SmsCollection smsc = new SmsCollection();

            try
            {
                Sms sms;
                Recipient r;

                // The reader is opened inside this connection's block and disposed before the
                // connection, which it needs while reading.
                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetQueuedSMS";
                    cmd_sql.Parameters.Clear();

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        while (objDR.Read())
                        {
                            // A new Sms and Recipient for each row. A send to three recipients
                            // therefore comes back as three Sms objects, each holding one
                            // recipient and all sharing the same LocalCode.
                            sms = new Sms();
                            r = new Recipient();

                            // Calling ToString on a DBNull column gives an empty string rather
                            // than throwing, so a missing sender leaves From empty.
                            sms.Sender.From = objDR["Mittente"].ToString();
                            (r as User).PhoneMobile = objDR["Destinatario"].ToString();

                            // Recipients is created only if the new Sms does not already provide
                            // one. The recipient is then added through the ICollection interface.
                            if (sms.Recipients == null)
                                sms.Recipients = new RecipientCollection();
                            (sms.Recipients as ICollection<Recipient>).Add(r);

                            sms.Message = objDR["Messaggio"].ToString();
                            // Lowercasing makes the match case-insensitive, so "NORMAL" as written
                            // by SendToQueue becomes "normal" and maps to SMSType.NORMAL. Any
                            // other value, including an empty column, falls back to FAST.
                            switch (objDR["Tipologia"].ToString().ToLower())
                            {
                                case "normal":
                                    sms.Quality = SMSType.NORMAL;
                                    break;
                                case "fast":
                                    sms.Quality = SMSType.FAST;
                                    break;
                                case "notification":
                                    sms.Quality = SMSType.NOTIFICATION;
                                    break;
                                default:
                                    sms.Quality = SMSType.FAST;
                                    break;
                            }
                            // SMSCode gets the per-row code and LocalCode gets the dispatch code
                            // shared by rows queued in the same send.
                            sms.SMSCode = objDR["CodiceSMS"].ToString();
                            sms.LocalCode = objDR["CodiceSpedizione"].ToString();
                            sms.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);

                            // Validation runs only after every field is set, so IsValid judges the
                            // complete entity. A failing row is skipped without being reported.
                            if (sms.IsValid().Validated)
                                (smsc as ICollection<Sms>).Add(sms);

                            sms = null;
                        }
                    }
                    oConn.Close();

                    GC.Collect();
                }
            }
            catch (Exception)
            {
                (smsc as ICollection<Sms>).Clear();
            }

            return smsc;
        }

        /// <summary>
        /// Follows the GetQueuedSMS pattern over GetQueuedFax: one Fax per row with a single
        /// recipient, invalid rows skipped, and the collection cleared on any exception.
        /// </summary>
        public FaxCollection GetQueuedFAX()
        {
            FaxCollection faxc = new FaxCollection();

            try
            {
                Fax fax;
                Recipient r;


                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetQueuedFax";
                    cmd_sql.Parameters.Clear();

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        while (objDR.Read())
                        {
                            fax = new Fax();
                            r = new Recipient();

                            // The stored sender name and fax number fill both the fax header and
                            // the Sender, so HeaderName and Sender.FirstName end up holding the
                            // same text.
                            fax.HeaderName = objDR["NomeMittente"].ToString();
                            fax.HeaderFax = objDR["FaxMittente"].ToString();
                            fax.Sender.FirstName = fax.HeaderName;
                            fax.Sender.FaxNumber = fax.HeaderFax;

                            (r as User).Fax = objDR["Destinatario"].ToString();
                            if (fax.Recipients == null)
                                fax.Recipients = new RecipientCollection();
                            (fax.Recipients as ICollection<Recipient>).Add(r);
                            // The pipe-joined list stored by the send is handed to
                            // FileAttachmentCollection as one string.
                            fax.Attachments = new FileAttachmentCollection(objDR["ElencoFile"].ToString());
                            // The per-row fax code; LocalCode below holds the dispatch code.
                            fax.FaxCode = objDR["CodiceFAx"].ToString();
                            fax.LocalCode = objDR["CodiceSpedizione"].ToString();
                            fax.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);

                            // Only rows that pass validation reach the result; the rest are
                            // dropped silently.
                            if (fax.IsValid().Validated)
                                (faxc as ICollection<Fax>).Add(fax);

                            fax = null;
                        }
                    }
                    oConn.Close();

                    GC.Collect();
                }
            }
            catch (Exception)
            {
                (faxc as ICollection<Fax>).Clear();
            }

            return faxc;
        }

        /// <summary>
        /// Rebuilds one Letter for each GetQueuedLetter row, copying the sender and recipient
        /// address fields column for column. Invalid rows are skipped. On an exception the method
        /// replaces the collection with a new empty one instead of clearing it; either way the
        /// caller sees no letters.
        /// </summary>
        public LetterCollection GetQueuedLetter()
        {
            LetterCollection lc = new LetterCollection();

            try
            {
                Letter letter;
                Recipient r;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetQueuedLetter";
                    cmd_sql.Parameters.Clear();

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        while (objDR.Read())
                        {
                            letter = new Letter();
                            r = new Recipient();

                            // Each sender column maps to the Sender property of the same meaning.
                            // DBNull columns become empty strings.
                            letter.Sender.FirstName = objDR["MittenteNome"].ToString();
                            letter.Sender.LastName = objDR["MittenteCognome"].ToString();
                            letter.Sender.Company = objDR["MittenteRagioneSociale"].ToString();
                            letter.Sender.Address = objDR["MittenteIndirizzo"].ToString();
                            letter.Sender.Zip = objDR["MittenteCAP"].ToString();
                            letter.Sender.City = objDR["MittenteComune"].ToString();
                            letter.Sender.State = objDR["MittenteProvincia"].ToString();
                            letter.Sender.Country = objDR["MittenteStato"].ToString();
                            letter.FirstPageText = objDR["TestoPrimaPagina"].ToString();

                            (r as User).FirstName = objDR["DestinatarioNome"].ToString();
                            (r as User).LastName = objDR["DestinatarioCognome"].ToString();
                            (r as User).CompanyName = objDR["DestinatarioRagioneSociale"].ToString();
                            (r as User).Address = objDR["DestinatarioIndirizzo"].ToString();
                            (r as User).Zip = objDR["DestinatarioCAP"].ToString();
                            (r as User).City = objDR["DestinatarioComune"].ToString();
                            (r as User).State = objDR["DestinatarioProvincia"].ToString();
                            (r as User).Country = objDR["DestinatarioStato"].ToString();

                            // Every row becomes its own Letter with exactly one recipient, even
                            // when several rows share a dispatch code.
                            if (letter.Recipients == null)
                                letter.Recipients = new RecipientCollection();
                            (letter.Recipients as ICollection<Recipient>).Add(r);

                            // Convert.ToBoolean throws on a DBNull bit column. That sends the
                            // whole read to the catch and returns no letters at all.
                            letter.OnlyFrontPrint = Convert.ToBoolean(objDR["FronteRetro"]);
                            letter.ColorPrint = Convert.ToBoolean(objDR["Colori"]);
                            // Only the three listed strings are told apart after lowercasing. Any
                            // other value, including an empty column, becomes PRIORITY.
                            switch (objDR["Affrancatura"].ToString().ToLower())
                            {
                                case "prioritaria":
                                    letter.StampType = LetterType.PRIORITY;
                                    break;
                                case "raccomandata":
                                    letter.StampType = LetterType.REGISTERED;
                                    break;
                                case "raccomandataar":
                                    letter.StampType = LetterType.REGISTEREDWITHRECEIPT;
                                    break;
                                default:
                                    letter.StampType = LetterType.PRIORITY;
                                    break;
                            }
                            letter.MailMerge = Convert.ToBoolean(objDR["MailMerge"]);
                            letter.LetterCode = objDR["CodiceLettera"].ToString();
                            letter.LocalCode = objDR["CodiceSpedizione"].ToString();
                            letter.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);
                            // The attachment string is read from @Allegati's column and handed to
                            // FileAttachmentCollection as a single string.
                            letter.Attachments = new FileAttachmentCollection(objDR["Allegati"].ToString());


                            if (letter.IsValid().Validated)
                                (lc as ICollection<Letter>).Add(letter);

                            letter = null;
                        }
                    }
                    oConn.Close();

                    GC.Collect();
                }
            }
            catch (Exception)
            {
                lc = new LetterCollection();
            }

            return lc;
        }

        /// <summary>
        /// Reads GetQueuedPhone rows into Voice objects with one recipient each, skips rows that
        /// fail IsValid, and clears the collection on any exception. A null spoken message is
        /// accepted and becomes an empty string.
        /// </summary>
        public VoiceCollection GetQueuedVoice()
        {
            VoiceCollection vc = new VoiceCollection();

            try
            {
                Voice voice;
                Recipient r;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetQueuedPhone";
                    cmd_sql.Parameters.Clear();

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        while (objDR.Read())
                        {
                            voice = new Voice();
                            r = new Recipient();

                            (r as User).PhoneMobile = objDR["Destinatario"].ToString();

                            if (voice.Recipients == null)
                                voice.Recipients = new RecipientCollection();
                            (voice.Recipients as ICollection<Recipient>).Add(r);
                            voice.Attachments = new FileAttachmentCollection(objDR["ElencoFile"].ToString());
                            // IsDBNull turns a null message into an empty string. GetOrdinal looks
                            // the column up by name and throws if it is missing, which empties the
                            // collection.
                            voice.TextToSpeechMessage = objDR.IsDBNull(objDR.GetOrdinal("Messaggio")) ? string.Empty : objDR["Messaggio"].ToString();
                            voice.VoiceCode = objDR["CodicePhone"].ToString();
                            voice.LocalCode = objDR["CodiceSpedizione"].ToString();
                            voice.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);

                            if (voice.IsValid().Validated)
                                (vc as ICollection<Voice>).Add(voice);

                            voice = null;
                        }
                    }
                    oConn.Close();

                    GC.Collect();
                }
            }
            catch (Exception)
            {
                (vc as ICollection<Voice>).Clear();
            }

            return vc;
        }

        public Sms GetQueuedSMS(string SmsCode)
        {
            // Stays null unless a row is read; this null is what the caller receives for an
            // unknown code.
            Sms sms = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[1];
                Recipient r;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetQueuedSMS";
                    cmd_sql.Parameters.Clear();

                    al_sql[0] = new SqlParameter("@CodiceSMS", SqlDbType.VarChar, 50);
                    al_sql[0].Value = SmsCode;

                    cmd_sql.Parameters.Add(al_sql[0]);

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        // 'if' rather than 'while', so any further rows for the same code are
                        // ignored.
                        if (objDR.Read())
                        {
                            sms = new Sms();
                            r = new Recipient();

                            sms.Sender.From = objDR["Mittente"].ToString();
                            (r as User).PhoneMobile = objDR["Destinatario"].ToString();

                            if (sms.Recipients == null)
                                sms.Recipients = new RecipientCollection();
                            (sms.Recipients as ICollection<Recipient>).Add(r);

                            sms.Message = objDR["Messaggio"].ToString();
                            // The same case-insensitive mapping as the collection read: the three
                            // known names, with FAST for anything else.
                            switch (objDR["Tipologia"].ToString().ToLower())
                            {
                                case "normal":
                                    sms.Quality = SMSType.NORMAL;
                                    break;
                                case "fast":
                                    sms.Quality = SMSType.FAST;
                                    break;
                                case "notification":
                                    sms.Quality = SMSType.NOTIFICATION;
                                    break;
                                default:
                                    sms.Quality = SMSType.FAST;
                                    break;
                            }
                            sms.SMSCode = objDR["CodiceSMS"].ToString();
                            sms.LocalCode = objDR["CodiceSpedizione"].ToString();
                            sms.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);
                        }
                    }
                    oConn.Close();
                }
            }
            catch (Exception)
            {
                // The catch replaces any partly filled Sms with an EmptySms, so a failure in the
                // middle of a row never returns a half-built object.
                sms = new EmptySms();
            }

            return sms;
        }

        public Fax GetQueuedFAX(string FAXCode)
        {
            Fax fax = null;

            Recipient r;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[1];

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetQueuedFax";
                    cmd_sql.Parameters.Clear();

                    al_sql[0] = new SqlParameter("@CodiceFAX", SqlDbType.VarChar, 50);
                    al_sql[0].Value = FAXCode;

                    cmd_sql.Parameters.Add(al_sql[0]);

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        if (objDR.Read())
                        {
                            fax = new Fax();
                            r = new Recipient();

                            fax.HeaderName = objDR["NomeMittente"].ToString();
                            fax.HeaderFax = objDR["FaxMittente"].ToString();
                            // As in the collection read, the header name and fax number are copied
                            // into the Sender.
                            fax.Sender.FirstName = fax.HeaderName;
                            fax.Sender.FaxNumber = fax.HeaderFax;

                            (r as User).Fax = objDR["Destinatario"].ToString();
                            if (fax.Recipients == null)
                                fax.Recipients = new RecipientCollection();
                            (fax.Recipients as ICollection<Recipient>).Add(r);
                            fax.Attachments = new FileAttachmentCollection(objDR["ElencoFile"].ToString());
                            fax.FaxCode = objDR["CodiceFAx"].ToString();
                            fax.LocalCode = objDR["CodiceSpedizione"].ToString();
                            fax.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);
                        }
                    }
                    oConn.Close();
                }
            }
            catch (Exception)
            {
                // EmptyFax is returned on an exception, whether it came from the database call or
                // from reading a column.
                fax = new EmptyFax();
            }

            return fax;
        }

        public Letter GetQueuedLetter(string LetterCode)
        {
            Letter letter = null;
            Recipient r;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[1];

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetQueuedLetter";
                    cmd_sql.Parameters.Clear();

                    al_sql[0] = new SqlParameter("@CodiceLettera", SqlDbType.VarChar, 50);
                    al_sql[0].Value = LetterCode;

                    cmd_sql.Parameters.Add(al_sql[0]);

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        if (objDR.Read())
                        {
                            letter = new Letter();
                            r = new Recipient();

                            letter.Sender.FirstName = objDR["MittenteNome"].ToString();
                            letter.Sender.LastName = objDR["MittenteCognome"].ToString();
                            letter.Sender.Company = objDR["MittenteRagioneSociale"].ToString();
                            letter.Sender.Address = objDR["MittenteIndirizzo"].ToString();
                            letter.Sender.Zip = objDR["MittenteCAP"].ToString();
                            letter.Sender.City = objDR["MittenteComune"].ToString();
                            letter.Sender.State = objDR["MittenteProvincia"].ToString();
                            letter.Sender.Country = objDR["MittenteStato"].ToString();
                            letter.FirstPageText = objDR["TestoPrimaPagina"].ToString();

                            (r as User).FirstName = objDR["DestinatarioNome"].ToString();
                            (r as User).LastName = objDR["DestinatarioCognome"].ToString();
                            (r as User).CompanyName = objDR["DestinatarioRagioneSociale"].ToString();
                            (r as User).Address = objDR["DestinatarioIndirizzo"].ToString();
                            (r as User).Zip = objDR["DestinatarioCAP"].ToString();
                            (r as User).City = objDR["DestinatarioComune"].ToString();
                            (r as User).State = objDR["DestinatarioProvincia"].ToString();
                            (r as User).Country = objDR["DestinatarioStato"].ToString();

                            if (letter.Recipients == null)
                                letter.Recipients = new RecipientCollection();
                            (letter.Recipients as ICollection<Recipient>).Add(r);

                            // A DBNull in any of the three bit columns makes Convert.ToBoolean
                            // throw, and the caller receives an EmptyLetter.
                            letter.OnlyFrontPrint = Convert.ToBoolean(objDR["FronteRetro"]);
                            letter.ColorPrint = Convert.ToBoolean(objDR["Colori"]);
                            // An unrecognised postage string falls back to PRIORITY, as in the
                            // collection read.
                            switch (objDR["Affrancatura"].ToString().ToLower())
                            {
                                case "prioritaria":
                                    letter.StampType = LetterType.PRIORITY;
                                    break;
                                case "raccomandata":
                                    letter.StampType = LetterType.REGISTERED;
                                    break;
                                case "raccomandataar":
                                    letter.StampType = LetterType.REGISTEREDWITHRECEIPT;
                                    break;
                                default:
                                    letter.StampType = LetterType.PRIORITY;
                                    break;
                            }
                            letter.MailMerge = Convert.ToBoolean(objDR["MailMerge"]);
                            letter.LetterCode = objDR["CodiceLettera"].ToString();
                            letter.LocalCode = objDR["CodiceSpedizione"].ToString();
                            letter.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);
                            letter.Attachments = new FileAttachmentCollection(objDR["Allegati"].ToString());

                        }
                    }
                    oConn.Close();
                }
            }
            catch (Exception)
            {
                letter = new EmptyLetter();
            }

            return letter;
        }

        public Voice GetQueuedVoice(string PhoneCode)
        {
            Voice voice = null;
            Recipient r;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[1];

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetQueuedPhone";
                    cmd_sql.Parameters.Clear();

                    al_sql[0] = new SqlParameter("@CodicePhone", SqlDbType.VarChar, 50);
                    al_sql[0].Value = PhoneCode;

                    cmd_sql.Parameters.Add(al_sql[0]);

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        if (objDR.Read())
                        {
                            voice = new Voice();
                            r = new Recipient();

                            (r as User).PhoneMobile = objDR["Destinatario"].ToString();

                            if (voice.Recipients == null)
                                voice.Recipients = new RecipientCollection();
                            (voice.Recipients as ICollection<Recipient>).Add(r);
                            voice.Attachments = new FileAttachmentCollection(objDR["ElencoFile"].ToString());
                            // A null message again becomes an empty string instead of throwing.
                            voice.TextToSpeechMessage = objDR.IsDBNull(objDR.GetOrdinal("Messaggio")) ? string.Empty : objDR["Messaggio"].ToString();
                            voice.VoiceCode = objDR["CodicePhone"].ToString();
                            voice.LocalCode = objDR["CodiceSpedizione"].ToString();
                            voice.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);
                        }
                    }
                    oConn.Close();
                }
            }
            catch (Exception)
            {
                voice = new EmptyVoice();
            }

            return voice;
        }

        #endregion

        #region Delete Queue

        public Result DeleteQueuedMessage(Sms item)
        {
            return DeleteSMS(item.SMSCode);
        }

        /// <summary>
        /// Deletes by FaxCode. An empty code takes the parameterless delete-all path in DeleteFAX.
        /// </summary>
        public Result DeleteQueuedMessage(Fax item)
        {
            return DeleteFAX(item.FaxCode);
        }

        /// <summary>
        /// Deletes by LetterCode. A null or empty code leads to the same parameterless call as
        /// DeleteAllQueuedLetter.
        /// </summary>
        public Result DeleteQueuedMessage(Letter item)
        {
            return DeleteLetter(item.LetterCode);
        }

        /// <summary>
        /// Deletes by VoiceCode. An empty code becomes the delete-all call in DeleteVoice.
        /// </summary>
        public Result DeleteQueuedMessage(Voice item)
        {
            return DeleteVoice(item.VoiceCode);
        }

        /// <summary>
        /// Sends each of the four queued types to its delete-all helper and returns that helper's
        /// Result. NONE, FOLDER, ALL and MMS delete nothing and return the Result built by its
        /// parameterless constructor.
        /// </summary>
        public Result DeleteAllQueuedMessages(MessageType MessageType)
        {
            Result res = new Result();

            switch (MessageType)
            {
                case MessageType.VOICE:
                    res = DeleteAllQueuedVoice();
                    break;
                case MessageType.LETTER:
                    res = DeleteAllQueuedLetter();
                    break;
                case MessageType.FAX:
                    res = DeleteAllQueuedFAX();
                    break;
                case MessageType.SMS:
                    res = DeleteAllQueuedSMS();
                    break;
                case MessageType.NONE:
                    break;
                case MessageType.FOLDER:
                    break;
                case MessageType.ALL:
                    break;
                case MessageType.MMS:
                    break;
            }

            return res;
        }

        #endregion

        #region Update Queue

        /// <summary>
        /// Mirrors SendToQueue(Sms) but calls UpdateQueuedSMS and passes the item's existing
        /// SMSCode and LocalCode instead of new GUIDs. One call runs per recipient, each with the
        /// same SMSCode and that recipient's number; which rows change is decided by the procedure.
        /// The result is OK after every call, or KO with the exception text at the first failure,
        /// with earlier updates kept.
        /// </summary>
        public Result UpdateQueuedMessage(Sms item)
        {
            Result res = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[7];
                SqlCommand cmd_sql = null;

                foreach (Recipient r in item.Recipients)
                {
                    using (SqlConnection oConn = new SqlConnection(_connectionString))
                    {
                        cmd_sql = new SqlCommand();
                        cmd_sql.Connection = oConn;
                        cmd_sql.CommandType = CommandType.StoredProcedure;
                        cmd_sql.CommandText = "UpdateQueuedSMS";
                        cmd_sql.Parameters.Clear();

                        al_sql[0] = new SqlParameter("@Mittente", SqlDbType.VarChar, 20);
                        al_sql[0].Value = item.Sender.From;
                        al_sql[1] = new SqlParameter("@Destinatario", SqlDbType.VarChar, 20);
                        al_sql[1].Value = (r as User).PhoneMobile;
                        al_sql[2] = new SqlParameter("@Messaggio", SqlDbType.NText);
                        al_sql[2].Value = item.Message;
                        al_sql[3] = new SqlParameter("@Tipologia", SqlDbType.VarChar, 20);
                        al_sql[3].Value = item.Quality.ToString();
                        al_sql[4] = new SqlParameter("@CodiceSMS", SqlDbType.VarChar, 50);
                        // The existing code identifies the queued row. An empty SMSCode is sent as
                        // that empty value; no new code is made here.
                        al_sql[4].Value = item.SMSCode;
                        al_sql[5] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                        // LocalCode is passed back unchanged, so the row keeps its dispatch code
                        // unless the caller changed it.
                        al_sql[5].Value = item.LocalCode;
                        al_sql[6] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                        al_sql[6].Value = item.DeliveryTime;

                        cmd_sql.Parameters.Add(al_sql[0]);
                        cmd_sql.Parameters.Add(al_sql[1]);
                        cmd_sql.Parameters.Add(al_sql[2]);
                        cmd_sql.Parameters.Add(al_sql[3]);
                        cmd_sql.Parameters.Add(al_sql[4]);
                        cmd_sql.Parameters.Add(al_sql[5]);
                        cmd_sql.Parameters.Add(al_sql[6]);

                        oConn.Open();
                        cmd_sql.ExecuteNonQuery();
                        oConn.Close();
                    }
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

        /// <summary>
        /// Like the fax send but calls UpdateQueuedFAX and passes the item's FaxCode and LocalCode.
        /// The attachment list is rebuilt from the current Attachments, so the stored list is
        /// replaced by what the item holds now.
        /// </summary>
        public Result UpdateQueuedMessage(Fax item)
        {
            Result res = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[7];
                string strFiles = string.Empty;

                // The same "path|" joining as the send. An item with no attachments therefore
                // sends an empty list.
                foreach (FileAttachment fa in item.Attachments)
                    strFiles += fa.CompletePath + "|";

                {
                    SqlCommand cmd_sql = null;

                    foreach (Recipient r in item.Recipients)
                    {
                        using (SqlConnection oConn = new SqlConnection(_connectionString))
                        {
                            cmd_sql = new SqlCommand();
                            cmd_sql.Connection = oConn;
                            cmd_sql.CommandType = CommandType.StoredProcedure;
                            cmd_sql.CommandText = "UpdateQueuedFAX";
                            cmd_sql.Parameters.Clear();

                            al_sql[0] = new SqlParameter("@NomeMittente", SqlDbType.VarChar, 50);
                            al_sql[0].Value = item.Sender.CompleteName;
                            al_sql[1] = new SqlParameter("@FaxMittente", SqlDbType.VarChar, 50);
                            al_sql[1].Value = item.Sender.FaxNumber;
                            al_sql[2] = new SqlParameter("@Destinatario", SqlDbType.VarChar, 20);
                            al_sql[2].Value = (r as User).Fax;
                            al_sql[3] = new SqlParameter("@ElencoFile", SqlDbType.NText);
                            al_sql[3].Value = strFiles;
                            al_sql[4] = new SqlParameter("@CodiceFAX", SqlDbType.VarChar, 50);
                            // Every recipient's call carries the same FaxCode.
                            al_sql[4].Value = item.FaxCode;
                            al_sql[5] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                            al_sql[5].Value = item.LocalCode;
                            al_sql[6] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                            al_sql[6].Value = item.DeliveryTime;

                            cmd_sql.Parameters.Add(al_sql[0]);
                            cmd_sql.Parameters.Add(al_sql[1]);
                            cmd_sql.Parameters.Add(al_sql[2]);
                            cmd_sql.Parameters.Add(al_sql[3]);
                            cmd_sql.Parameters.Add(al_sql[4]);
                            cmd_sql.Parameters.Add(al_sql[5]);
                            cmd_sql.Parameters.Add(al_sql[6]);

                            oConn.Open();
                            cmd_sql.ExecuteNonQuery();
                            oConn.Close();
                        }
                    }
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

        /// <summary>
        /// Updates a queued letter through UpdateQueueLetter with the same 25 parameters as the
        /// insert, but uses the item's LetterCode and LocalCode. One call runs per recipient, and
        /// the sender, options and attachment list are repeated on each.
        /// </summary>
        public Result UpdateQueuedMessage(Letter item)
        {
            Result res = null;

            try
            {
                // The same 25 parameters as InsertQueueLetter. Changing either procedure's
                // parameter list means changing both methods.
                SqlParameter[] al_sql = new SqlParameter[25];
                string strFiles = string.Empty;

                foreach (FileAttachment fa in item.Attachments)
                    strFiles += fa.CompletePath + "|";

                {
                    SqlCommand cmd_sql = null;

                    foreach (Recipient r in item.Recipients)
                    {
                        using (SqlConnection oConn = new SqlConnection(_connectionString))
                        {
                            cmd_sql = new SqlCommand();
                            cmd_sql.Connection = oConn;
                            cmd_sql.CommandType = CommandType.StoredProcedure;
                            cmd_sql.CommandText = "UpdateQueueLetter";
                            cmd_sql.Parameters.Clear();

                            al_sql[0] = new SqlParameter("@MittenteNome", SqlDbType.VarChar, 255);
                            al_sql[0].Value = item.Sender.FirstName;
                            al_sql[1] = new SqlParameter("@MittenteCognome", SqlDbType.VarChar, 255);
                            al_sql[1].Value = item.Sender.LastName;
                            al_sql[2] = new SqlParameter("@MittenteRagioneSociale", SqlDbType.VarChar, 255);
                            al_sql[2].Value = item.Sender.Company;
                            al_sql[3] = new SqlParameter("@MittenteIndirizzo", SqlDbType.VarChar, 255);
                            al_sql[3].Value = item.Sender.Address;
                            al_sql[4] = new SqlParameter("@MittenteCAP", SqlDbType.VarChar, 5);
                            al_sql[4].Value = item.Sender.Zip;
                            al_sql[5] = new SqlParameter("@MittenteComune", SqlDbType.VarChar, 100);
                            al_sql[5].Value = item.Sender.City;
                            al_sql[6] = new SqlParameter("@MittenteProvincia", SqlDbType.VarChar, 2);
                            al_sql[6].Value = item.Sender.State;
                            al_sql[7] = new SqlParameter("@MittenteStato", SqlDbType.VarChar, 100);
                            al_sql[7].Value = item.Sender.Country;
                            al_sql[8] = new SqlParameter("@TestoPrimaPagina", SqlDbType.VarChar, 3200);
                            al_sql[8].Value = item.FirstPageText;
                            al_sql[9] = new SqlParameter("@DestinatarioNome", SqlDbType.VarChar, 255);
                            al_sql[9].Value = (r as User).FirstName;
                            al_sql[10] = new SqlParameter("@DestinatarioCognome", SqlDbType.VarChar, 255);
                            al_sql[10].Value = (r as User).LastName;
                            al_sql[11] = new SqlParameter("@DestinatarioRagioneSociale", SqlDbType.VarChar, 255);
                            al_sql[11].Value = (r as User).CompanyName;
                            al_sql[12] = new SqlParameter("@DestinatarioIndirizzo", SqlDbType.VarChar, 255);
                            al_sql[12].Value = (r as User).Address;
                            al_sql[13] = new SqlParameter("@DestinatarioCAP", SqlDbType.VarChar, 5);
                            al_sql[13].Value = (r as User).Zip;
                            al_sql[14] = new SqlParameter("@DestinatarioComune", SqlDbType.VarChar, 100);
                            al_sql[14].Value = (r as User).City;
                            al_sql[15] = new SqlParameter("@DestinatarioProvincia", SqlDbType.VarChar, 2);
                            al_sql[15].Value = (r as User).State;
                            al_sql[16] = new SqlParameter("@DestinatarioStato", SqlDbType.VarChar, 100);
                            al_sql[16].Value = (r as User).Country;
                            al_sql[17] = new SqlParameter("@FronteRetro", SqlDbType.Bit);
                            al_sql[17].Value = item.OnlyFrontPrint;
                            al_sql[18] = new SqlParameter("@Colori", SqlDbType.Bit);
                            al_sql[18].Value = item.ColorPrint;
                            al_sql[19] = new SqlParameter("@Affrancatura", SqlDbType.VarChar, 20);
                            al_sql[19].Value = item.StampType.ToString();
                            al_sql[20] = new SqlParameter("@MailMerge", SqlDbType.Bit);
                            al_sql[20].Value = item.MailMerge;
                            al_sql[21] = new SqlParameter("@CodiceLettera", SqlDbType.VarChar, 50);
                            // Each recipient's call sends this same LetterCode.
                            al_sql[21].Value = item.LetterCode;
                            al_sql[22] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                            al_sql[22].Value = item.LocalCode;
                            al_sql[23] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                            al_sql[23].Value = item.DeliveryTime;
                            al_sql[24] = new SqlParameter("@Allegati", SqlDbType.NText);
                            al_sql[24].Value = strFiles;

                            cmd_sql.Parameters.Add(al_sql[0]);
                            cmd_sql.Parameters.Add(al_sql[1]);
                            cmd_sql.Parameters.Add(al_sql[2]);
                            cmd_sql.Parameters.Add(al_sql[3]);
                            cmd_sql.Parameters.Add(al_sql[4]);
                            cmd_sql.Parameters.Add(al_sql[5]);
                            cmd_sql.Parameters.Add(al_sql[6]);
                            cmd_sql.Parameters.Add(al_sql[7]);
                            cmd_sql.Parameters.Add(al_sql[8]);
                            cmd_sql.Parameters.Add(al_sql[9]);
                            cmd_sql.Parameters.Add(al_sql[10]);
                            cmd_sql.Parameters.Add(al_sql[11]);
                            cmd_sql.Parameters.Add(al_sql[12]);
                            cmd_sql.Parameters.Add(al_sql[13]);
                            cmd_sql.Parameters.Add(al_sql[14]);
                            cmd_sql.Parameters.Add(al_sql[15]);
                            cmd_sql.Parameters.Add(al_sql[16]);
                            cmd_sql.Parameters.Add(al_sql[17]);
                            cmd_sql.Parameters.Add(al_sql[18]);
                            cmd_sql.Parameters.Add(al_sql[19]);
                            cmd_sql.Parameters.Add(al_sql[20]);
                            cmd_sql.Parameters.Add(al_sql[21]);
                            cmd_sql.Parameters.Add(al_sql[22]);
                            cmd_sql.Parameters.Add(al_sql[23]);
                            cmd_sql.Parameters.Add(al_sql[24]);

                            oConn.Open();
                            cmd_sql.ExecuteNonQuery();
                            oConn.Close();
                        }
                    }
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

        /// <summary>
        /// Updates a queued voice call through UpdateQueuePhone with the item's VoiceCode and
        /// LocalCode. Each recipient's number is sent in its own call, along with the rebuilt
        /// attachment list and the current spoken message.
        /// </summary>
        public Result UpdateQueuedMessage(Voice item)
        {
            Result res = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[6];
                string strFiles = string.Empty;

                foreach (FileAttachment fa in item.Attachments)
                    strFiles += fa.CompletePath + "|";

                {
                    SqlCommand cmd_sql = null;

                    foreach (Recipient r in item.Recipients)
                    {
                        using (SqlConnection oConn = new SqlConnection(_connectionString))
                        {
                            cmd_sql = new SqlCommand();
                            cmd_sql.Connection = oConn;
                            cmd_sql.CommandType = CommandType.StoredProcedure;
                            cmd_sql.CommandText = "UpdateQueuePhone";
                            cmd_sql.Parameters.Clear();

                            al_sql[0] = new SqlParameter("@Destinatario", SqlDbType.VarChar, 20);
                            al_sql[0].Value = (r as User).PhoneMobile;
                            al_sql[1] = new SqlParameter("@ElencoFile", SqlDbType.NText);
                            al_sql[1].Value = strFiles;
                            al_sql[2] = new SqlParameter("@Messaggio", SqlDbType.VarChar, 2000);
                            al_sql[2].Value = item.TextToSpeechMessage;
                            al_sql[3] = new SqlParameter("@CodicePhone", SqlDbType.VarChar, 50);
                            // Every recipient's call carries the same VoiceCode.
                            al_sql[3].Value = item.VoiceCode;
                            al_sql[4] = new SqlParameter("@CodiceSpedizione", SqlDbType.VarChar, 50);
                            al_sql[4].Value = item.LocalCode;
                            al_sql[5] = new SqlParameter("@DeliveryTime", SqlDbType.DateTime);
                            al_sql[5].Value = item.DeliveryTime;

                            cmd_sql.Parameters.Add(al_sql[0]);
                            cmd_sql.Parameters.Add(al_sql[1]);
                            cmd_sql.Parameters.Add(al_sql[2]);
                            cmd_sql.Parameters.Add(al_sql[3]);
                            cmd_sql.Parameters.Add(al_sql[4]);
                            cmd_sql.Parameters.Add(al_sql[5]);

                            oConn.Open();
                            cmd_sql.ExecuteNonQuery();
                            oConn.Close();
                        }
                    }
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

        #region Count Queue

        /// <summary>
        /// Returns the scalar from GetQueuedNumberOfMessages as an int. Any exception returns 0, so
        /// zero can mean either an empty queue or a failed query. Convert.ToInt32 turns a null
        /// scalar, which ExecuteScalar returns when there are no rows, into 0. It throws on DBNull,
        /// which also ends in 0 through the catch.
        /// </summary>
        public int CountAllQueuedMessages()
        {
            int count;

            try
            {
                SqlCommand cmd_sql = null;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetQueuedNumberOfMessages";
                    cmd_sql.Parameters.Clear();

                    oConn.Open();
                    count = Convert.ToInt32(cmd_sql.ExecuteScalar());
                    oConn.Close();
                }
            }
            catch (Exception)
            {
                count = 0;
            }

            return count;
        }

        /// <summary>
        /// Only VOICE, LETTER, FAX and SMS have counters. Every other MessageType returns 0 without
        /// touching the database.
        /// </summary>
        public int CountQueuedMessages(MessageType MessageType)
        {
            int numbermessages = 0;

            switch (MessageType)
            {
                case MessageType.VOICE:
                    numbermessages = CountVoice();
                    break;
                case MessageType.LETTER:
                    numbermessages = CountLetter();
                    break;
                case MessageType.FAX:
                    numbermessages = CountFAX();
                    break;
                case MessageType.SMS:
                    numbermessages = CountSMS();
                    break;
            }

            return numbermessages;
        }

        #endregion

        #region Delete

        /// <summary>
        /// Passing an empty code makes DeleteSMS call DeleteQueuedSMS with no parameter at all. How
        /// many rows that removes is decided by the procedure.
        /// </summary>
        private Result DeleteAllQueuedSMS()
        {
            return DeleteSMS(string.Empty);
        }

        private Result DeleteAllQueuedFAX()
        {
            return DeleteFAX(string.Empty);
        }

        /// <summary>
        /// Calls DeleteLetter with an empty code, the parameterless call to DeleteQueuedLetter.
        /// </summary>
        private Result DeleteAllQueuedLetter()
        {
            return DeleteLetter(string.Empty);
        }

        /// <summary>
        /// Calls DeleteVoice with an empty code, the parameterless call to DeleteQueuedPhone.
        /// </summary>
        private Result DeleteAllQueuedVoice()
        {
            return DeleteVoice(string.Empty);
        }

        private Result DeleteVoice(string VoiceCode)
        {
            Result res = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[1];
                SqlCommand cmd_sql = null;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "DeleteQueuedPhone";
                    cmd_sql.Parameters.Clear();

                    // IsNullOrEmpty sends both null and "" down the parameterless path. A code of
                    // only spaces is still sent as a value.
                    if (!string.IsNullOrEmpty(VoiceCode))
                    {
                        al_sql[0] = new SqlParameter("@CodicePhone", SqlDbType.VarChar, 50);
                        al_sql[0].Value = VoiceCode;

                        cmd_sql.Parameters.Add(al_sql[0]);
                    }

                    oConn.Open();
                    cmd_sql.ExecuteNonQuery();
                    oConn.Close();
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

        private Result DeleteFAX(string FAXCode)
        {
            Result res = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[1];
                SqlCommand cmd_sql = null;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "DeleteQueuedFAX";
                    cmd_sql.Parameters.Clear();

                    if (!string.IsNullOrEmpty(FAXCode))
                    {
                        al_sql[0] = new SqlParameter("@CodiceFAX", SqlDbType.VarChar, 50);
                        al_sql[0].Value = FAXCode;

                        cmd_sql.Parameters.Add(al_sql[0]);
                    }

                    oConn.Open();
                    cmd_sql.ExecuteNonQuery();
                    oConn.Close();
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

        private Result DeleteLetter(string LetterCode)
        {
            Result res = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[1];
                SqlCommand cmd_sql = null;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "DeleteQueuedLetter";
                    cmd_sql.Parameters.Clear();

                    if (!string.IsNullOrEmpty(LetterCode))
                    {
                        al_sql[0] = new SqlParameter("@CodiceLettera", SqlDbType.VarChar, 50);
                        al_sql[0].Value = LetterCode;

                        cmd_sql.Parameters.Add(al_sql[0]);
                    }

                    oConn.Open();
                    cmd_sql.ExecuteNonQuery();
                    oConn.Close();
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

        private Result DeleteSMS(string SMSCode)
        {
            Result res = null;

            try
            {
                SqlParameter[] al_sql = new SqlParameter[1];
                SqlCommand cmd_sql = null;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "DeleteQueuedSMS";
                    cmd_sql.Parameters.Clear();

                    // Without this check, an empty code would be sent as a value instead of taking
                    // the parameterless path that delete-all relies on.
                    if (!string.IsNullOrEmpty(SMSCode))
                    {
                        al_sql[0] = new SqlParameter("@CodiceSMS", SqlDbType.VarChar, 50);
                        al_sql[0].Value = SMSCode;

                        cmd_sql.Parameters.Add(al_sql[0]);
                    }

                    oConn.Open();
                    cmd_sql.ExecuteNonQuery();
                    oConn.Close();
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

        #region Count

        /// <summary>
        /// Returns the scalar of GetNumberOfQueuedPhones. As with the total count, a null scalar or
        /// any exception gives 0.
        /// </summary>
        private int CountVoice()
        {
            int count;

            try
            {
                SqlCommand cmd_sql = null;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetNumberOfQueuedPhones";
                    cmd_sql.Parameters.Clear();

                    oConn.Open();
                    count = Convert.ToInt32(cmd_sql.ExecuteScalar());
                    oConn.Close();
                }
            }
            catch (Exception)
            {
                count = 0;
            }

            return count;
        }

        /// <summary>
        /// Counts queued SMS through GetNumberOfQueuedSMS; a failure reads as 0.
        /// </summary>
        private int CountSMS()
        {
            int count;

            try
            {
                SqlCommand cmd_sql = null;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetNumberOfQueuedSMS";
                    cmd_sql.Parameters.Clear();

                    oConn.Open();
                    count = Convert.ToInt32(cmd_sql.ExecuteScalar());
                    oConn.Close();
                }
            }
            catch (Exception)
            {
                count = 0;
            }

            return count;
        }

        /// <summary>
        /// Counts queued faxes through GetNumberOfQueuedFAX; a failure reads as 0.
        /// </summary>
        private int CountFAX()
        {
            int count;

            try
            {
                SqlCommand cmd_sql = null;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetNumberOfQueuedFAX";
                    cmd_sql.Parameters.Clear();

                    oConn.Open();
                    count = Convert.ToInt32(cmd_sql.ExecuteScalar());
                    oConn.Close();
                }
            }
            catch (Exception)
            {
                count = 0;
            }

            return count;
        }

        /// <summary>
        /// Counts queued letters through GetNumberOfQueuedLetters; a failure reads as 0.
        /// </summary>
        private int CountLetter()
        {
            int count;

            try
            {
                SqlCommand cmd_sql = null;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "GetNumberOfQueuedLetters";
                    cmd_sql.Parameters.Clear();

                    oConn.Open();
                    count = Convert.ToInt32(cmd_sql.ExecuteScalar());
                    oConn.Close();
                }
            }
            catch (Exception)
            {
                count = 0;
            }

            return count;
        }

        #endregion

        #region Queue Search

        public SmsCollection FindQueuedSMS(string SearchString)
        {
            SmsCollection smsc = new SmsCollection();
            SqlParameter[] al_sql = new SqlParameter[1];

            try
            {
                Sms sms;
                Recipient r;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "FindQueueSMS";
                    cmd_sql.Parameters.Clear();

                    // @Word is declared as VarChar of 50 characters. A null SearchString leaves
                    // the parameter without a value, which SqlClient treats as not supplied.
                    al_sql[0] = new SqlParameter("@Word", SqlDbType.VarChar, 50);
                    al_sql[0].Value = SearchString;

                    cmd_sql.Parameters.Add(al_sql[0]);

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        while (objDR.Read())
                        {
                            sms = new Sms();
                            r = new Recipient();

                            sms.Sender.From = objDR["Mittente"].ToString();
                            (r as User).PhoneMobile = objDR["Destinatario"].ToString();

                            if (sms.Recipients == null)
                                sms.Recipients = new RecipientCollection();
                            (sms.Recipients as ICollection<Recipient>).Add(r);

                            sms.Message = objDR["Messaggio"].ToString();
                            switch (objDR["Tipologia"].ToString().ToLower())
                            {
                                case "normal":
                                    sms.Quality = SMSType.NORMAL;
                                    break;
                                case "fast":
                                    sms.Quality = SMSType.FAST;
                                    break;
                                case "notification":
                                    sms.Quality = SMSType.NOTIFICATION;
                                    break;
                                default:
                                    sms.Quality = SMSType.FAST;
                                    break;
                            }
                            sms.SMSCode = objDR["CodiceSMS"].ToString();
                            sms.LocalCode = objDR["CodiceSpedizione"].ToString();
                            sms.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);

                            // Rows that fail validation are left out, so a match can exist in the
                            // queue yet not be returned.
                            if (sms.IsValid().Validated)
                                (smsc as ICollection<Sms>).Add(sms);

                            sms = null;
                        }
                    }
                    oConn.Close();

                    GC.Collect();
                }
            }
            catch (Exception)
            {
                (smsc as ICollection<Sms>).Clear();
            }

            return smsc;
        }

        public VoiceCollection FindQueuedVoice(string SearchString)
        {
            VoiceCollection vc = new VoiceCollection();
            SqlParameter[] al_sql = new SqlParameter[1];

            try
            {
                Voice voice;
                Recipient r;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "FindQueuePhone";
                    cmd_sql.Parameters.Clear();

                    al_sql[0] = new SqlParameter("@Word", SqlDbType.VarChar, 50);
                    al_sql[0].Value = SearchString;

                    cmd_sql.Parameters.Add(al_sql[0]);

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        while (objDR.Read())
                        {
                            voice = new Voice();
                            r = new Recipient();

                            (r as User).PhoneMobile = objDR["Destinatario"].ToString();

                            if (voice.Recipients == null)
                                voice.Recipients = new RecipientCollection();
                            (voice.Recipients as ICollection<Recipient>).Add(r);
                            voice.Attachments = new FileAttachmentCollection(objDR["ElencoFile"].ToString());
                            // A null message becomes an empty string, as in the other voice reads.
                            voice.TextToSpeechMessage = objDR.IsDBNull(objDR.GetOrdinal("Messaggio")) ? string.Empty : objDR["Messaggio"].ToString();
                            voice.VoiceCode = objDR["CodicePhone"].ToString();
                            voice.LocalCode = objDR["CodiceSpedizione"].ToString();
                            voice.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);

                            if (voice.IsValid().Validated)
                                (vc as ICollection<Voice>).Add(voice);

                            voice = null;
                        }
                    }
                    oConn.Close();

                    GC.Collect();
                }
            }
            catch (Exception)
            {
                (vc as ICollection<Voice>).Clear();
            }

            return vc;
        }

        public FaxCollection FindQueuedFax(string SearchString)
        {
            FaxCollection fc = new FaxCollection();
            SqlParameter[] al_sql = new SqlParameter[1];

            try
            {
                Fax fax;
                Recipient r;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "FindQueueFAX";
                    cmd_sql.Parameters.Clear();

                    al_sql[0] = new SqlParameter("@Word", SqlDbType.VarChar, 50);
                    al_sql[0].Value = SearchString;

                    cmd_sql.Parameters.Add(al_sql[0]);

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        while (objDR.Read())
                        {
                            fax = new Fax();
                            r = new Recipient();
                            fax.HeaderName = objDR["NomeMittente"].ToString();
                            fax.HeaderFax = objDR["FaxMittente"].ToString();
                            fax.Sender.FirstName = fax.HeaderName;
                            fax.Sender.FaxNumber = fax.HeaderFax;

                            (r as User).Fax = objDR["Destinatario"].ToString();
                            if (fax.Recipients == null)
                                fax.Recipients = new RecipientCollection();
                            (fax.Recipients as ICollection<Recipient>).Add(r);
                            // The stored attachment string is passed unchanged to
                            // FileAttachmentCollection.
                            fax.Attachments = new FileAttachmentCollection(objDR["ElencoFile"].ToString());
                            fax.FaxCode = objDR["CodiceFAx"].ToString();
                            fax.LocalCode = objDR["CodiceSpedizione"].ToString();
                            fax.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);

                            if (fax.IsValid().Validated)
                                (fc as ICollection<Fax>).Add(fax);

                            fax = null;
                        }
                    }
                    oConn.Close();

                    GC.Collect();
                }
            }
            catch (Exception)
            {
                (fc as ICollection<Fax>).Clear();
            }

            return fc;
        }

        public LetterCollection FindQueuedLetter(string SearchString)
        {
            LetterCollection lc = new LetterCollection();
            SqlParameter[] al_sql = new SqlParameter[1];

            try
            {
                Letter letter;
                Recipient r;

                using (SqlConnection oConn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd_sql = new SqlCommand();
                    cmd_sql.Connection = oConn;
                    cmd_sql.CommandType = CommandType.StoredProcedure;
                    cmd_sql.CommandText = "FindQueueLetter";
                    cmd_sql.Parameters.Clear();

                    al_sql[0] = new SqlParameter("@Word", SqlDbType.VarChar, 50);
                    al_sql[0].Value = SearchString;

                    cmd_sql.Parameters.Add(al_sql[0]);

                    oConn.Open();
                    using (SqlDataReader objDR = cmd_sql.ExecuteReader())
                    {
                        while (objDR.Read())
                        {
                            letter = new Letter();
                            r = new Recipient();

                            letter.Sender.FirstName = objDR["MittenteNome"].ToString();
                            letter.Sender.LastName = objDR["MittenteCognome"].ToString();
                            letter.Sender.Company = objDR["MittenteRagioneSociale"].ToString();
                            letter.Sender.Address = objDR["MittenteIndirizzo"].ToString();
                            letter.Sender.Zip = objDR["MittenteCAP"].ToString();
                            letter.Sender.City = objDR["MittenteComune"].ToString();
                            letter.Sender.State = objDR["MittenteProvincia"].ToString();
                            letter.Sender.Country = objDR["MittenteStato"].ToString();
                            letter.FirstPageText = objDR["TestoPrimaPagina"].ToString();

                            (r as User).FirstName = objDR["DestinatarioNome"].ToString();
                            (r as User).LastName = objDR["DestinatarioCognome"].ToString();
                            (r as User).CompanyName = objDR["DestinatarioRagioneSociale"].ToString();
                            (r as User).Address = objDR["DestinatarioIndirizzo"].ToString();
                            (r as User).Zip = objDR["DestinatarioCAP"].ToString();
                            (r as User).City = objDR["DestinatarioComune"].ToString();
                            (r as User).State = objDR["DestinatarioProvincia"].ToString();
                            (r as User).Country = objDR["DestinatarioStato"].ToString();

                            if (letter.Recipients == null)
                                letter.Recipients = new RecipientCollection();
                            (letter.Recipients as ICollection<Recipient>).Add(r);

                            letter.OnlyFrontPrint = Convert.ToBoolean(objDR["FronteRetro"]);
                            letter.ColorPrint = Convert.ToBoolean(objDR["Colori"]);
                            // Postage mapping as in the other letter reads: three known strings,
                            // with PRIORITY for anything else.
                            switch (objDR["Affrancatura"].ToString().ToLower())
                            {
                                case "prioritaria":
                                    letter.StampType = LetterType.PRIORITY;
                                    break;
                                case "raccomandata":
                                    letter.StampType = LetterType.REGISTERED;
                                    break;
                                case "raccomandataar":
                                    letter.StampType = LetterType.REGISTEREDWITHRECEIPT;
                                    break;
                                default:
                                    letter.StampType = LetterType.PRIORITY;
                                    break;
                            }
                            letter.MailMerge = Convert.ToBoolean(objDR["MailMerge"]);
                            letter.LetterCode = objDR["CodiceLettera"].ToString();
                            letter.LocalCode = objDR["CodiceSpedizione"].ToString();
                            letter.DeliveryTime = Convert.ToDateTime(objDR["DeliveryTime"]);
                            letter.Attachments = new FileAttachmentCollection(objDR["Allegati"].ToString());

                            // Only letters that pass IsValid are added; the others are skipped
                            // without notice.
                            if (letter.IsValid().Validated)
                                (lc as ICollection<Letter>).Add(letter);

                            letter = null;
                        }
                    }
                    oConn.Close();

                    GC.Collect();
                }
            }
            catch (Exception)
            {
                lc = new LetterCollection();
            }

            return lc;
        }

        #endregion

        #region MMS

        public Result SendToQueue(MMS item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public MMSCollection GetQueuedMMS()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public MMS GetQueuedMMS(string MMSCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Result DeleteQueuedMessage(MMS item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Result UpdateQueuedMessage(MMS item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public MMSCollection FindQueuedMMS(string SearchString)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
