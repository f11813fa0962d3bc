/*
 * Maps Recipient objects to and from rows of the Rubrica table through SQLiteHelper, which opens a
 * new connection for every statement, so no two statements share a connection or a transaction.
 * Every statement is built from the Columns array, and RecipientParameters pairs values with it by
 * index, so the two must change together. Load reads each row back by column name and then sets
 * the Has* flags from the loaded fields. The public loaders differ only in their WHERE text and in
 * whether ToCollection drops contacts that fail IsValid. UpgradeDataBase builds the shipped schema
 * in memory, adds the columns that existing tables lack, and then runs the script on the real
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.Database;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
    /// <summary>
    /// Address book over the Rubrica table, one row per contact, CodiceRubrica holding its folder;
    /// and the upgrade of the database to the schema shipped in Database/Enterprise.sql. As in the
    /// SQL Server back-end, failures are logged and thrown wrapped, except CountRecipients, which
    /// returns 0.
    /// </summary>
    public class SQLiteDataProvider : ISytaNorSQLiteDataProvider
    {
        /// <summary>
        /// Passed to GetManifestResourceStream, which returns null when the assembly has no
        /// resource with exactly this name. The StreamReader then throws, and UpgradeDataBase
        /// reports that failure as KO.
        /// </summary>
        private const string SCHEMA_RESOURCE = "Enterprise.sql";

        // Column order of the INSERT, UPDATE and SELECT statements and of RecipientParameters.
        private static readonly string[] Columns = { "Nome", "Cognome", "RagioneSociale", "Note", "Numerofisso",
            "Cellulare", "Fax", "Indirizzo", "CAP", "Comune", "Provincia", "Stato", "Email", "PartitaIVA",
            "CodiceFiscale", "CodiceRubrica", "NumeroVoip", "CodiceUtente", "Privato" };

        /// <summary>
        /// Read once, when the instance is built; every statement of this instance opens a new
        /// connection with it.
        /// </summary>
        private string _connectionString = string.Empty;

        public SQLiteDataProvider()
        {
            _connectionString = ConnectionString.Get();
        }

        #region ISytaNorSQLiteDataProvider Members

        public bool InsertRecipient(Recipient recipient)
        {
            try
            {
                // With the 19 names this yields INSERT INTO Rubrica (Nome, Cognome, ..., Privato)
                // VALUES (@Nome, @Cognome, ..., @Privato). Each placeholder matches a parameter
                // built by RecipientParameters; ID is not among the columns.
                string commandText = "INSERT INTO Rubrica (" + string.Join(", ", Columns) + ") VALUES (@" + string.Join(", @", Columns) + ")";
                SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, RecipientParameters(recipient));
            }
            catch (Exception ex)
            {
                Log.Write("InsertRecipient", ex.ToString());
                throw new Exception("Errore in InsertRecipient", ex);
            }
            // Any failure has already thrown, so the method can only return true.
            return true;
        }

        /// <summary>
        /// Every contact of every folder that passes its own IsValid check.
        /// </summary>
        public RecipientCollection LoadRecipients()
        {
            // An empty WHERE selects the rows of every folder; true drops the contacts whose
            // IsValid check fails.
            return ToCollection(Load(string.Empty, null, "LoadRecipients"), true);
        }

        public RecipientCollection LoadRecipients(string ContactsFolderName)
        {
            return ToCollection(LoadFolder(ContactsFolderName, "LoadRecipients"), true);
        }

        /// <summary>
        /// Returns an empty Recipient with this code when no contact has it (sent messages store
        /// "0" for a number typed by hand), and a blank one when the stored contact is not valid.
        /// </summary>
        public Recipient LoadRecipient(string userCode)
        {
            SQLiteParameter[] parameters = { new SQLiteParameter("@CodiceUtente", userCode) };
            // Matches the code exactly. If several rows share it, only the first row SQLite
            // returns is used.
            List<Recipient> found = Load(" WHERE CodiceUtente = @CodiceUtente", parameters, "LoadRecipient");
            if (found.Count == 0)
            {
                // Only the code is set here; no other field comes from the table.
                return new Recipient(userCode);
            }
            return found[0].IsValid().Validated ? found[0] : new Recipient();
        }

        /// <summary>
        /// Rewrites every field, the folder included, of the contact with the same UserCode.
        /// </summary>
        public Result UpdateRecipient(Recipient recipient)
        {
            try
            {
                // Builds Nome = @Nome, ..., Privato = @Privato. @CodiceUtente is both written and
                // matched, so a contact's code can never be changed this way. When no row matches,
                // nothing changes and OK is still returned.
                string commandText = "UPDATE Rubrica SET " + string.Join(", ", Array.ConvertAll(Columns, c => c + " = @" + c)) + " WHERE CodiceUtente = @CodiceUtente";
                SQLiteHelper.ExecuteNonQuery(_connectionString, commandText, RecipientParameters(recipient));
            }
            catch (Exception ex)
            {
                Log.Write("UpdateRecipient", ex.ToString());
                throw new Exception("Errore in UpdateRecipient", ex);
            }
            return new Result("OK");
        }

        public Result DeleteRecipient(string userCode)
        {
            // Removes every row with this code, not only the first, and returns OK even when none
            // matched.
            return Delete(" WHERE CodiceUtente = @CodiceUtente", new SQLiteParameter("@CodiceUtente", userCode), "DeleteRecipient");
        }

        public Result DeleteRecipients()
        {
            // An empty WHERE with no parameter empties the whole Rubrica table, every folder
            // included.
            return Delete(string.Empty, null, "DeleteRecipients");
        }

        public int CountRecipients()
        {
            try
            {
                // COUNT(ID) counts the rows whose ID is not NULL; Convert.ToInt32 narrows SQLite's
                // 64-bit count to an int.
                return Convert.ToInt32(SQLiteHelper.ExecuteScalar(_connectionString, "SELECT COUNT(ID) FROM Rubrica", null));
            }
            catch (Exception)
            {
                // Any failure, such as a missing table or file, reads as 0, the same answer as an
                // empty address book, and nothing is logged.
                return 0;
            }
        }

        /// <summary>
        /// Runs the schema script on the database: a missing table is created, and a table that
        /// exists gets first the columns it lacks. The script is also run on an in-memory database
        /// to read the columns each table must have.
        /// </summary>
        public Result UpgradeDataBase()
        {
            Result result = null;
            try
            {
                string script;
                using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(SCHEMA_RESOURCE)))
                {
                    script = reader.ReadToEnd();
                }

                // A fresh in-memory database starts empty, so running the script there gives
                // exactly the shipped schema to compare against, without touching the real file.
                using (SQLiteConnection schema = new SQLiteConnection("Data Source=:memory:"))
                {
                    schema.Open();
                    new SQLiteCommand(script, schema).ExecuteNonQuery();

                    List<string> tables = new List<string>();
                    // Names starting with sqlite_ are SQLite's own internal tables and are left
                    // out of the comparison.
                    using (SQLiteDataReader dr = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'", schema).ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            tables.Add(dr.GetString(0));
                        }
                    }

                    foreach (string table in tables)
                    {
                        List<string> existing = new List<string>();
                        using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, "SELECT name FROM pragma_table_info(@table)", new SQLiteParameter[] { new SQLiteParameter("@table", table) }))
                        {
                            while (dr.Read())
                            {
                                // Lowercased because SQLite column names are case-insensitive, so
                                // a stored column nome counts as present for Nome.
                                existing.Add(dr.GetString(0).ToLowerInvariant());
                            }
                        }
                        // A table not there yet is made whole by the script below.
                        if (existing.Count == 0)
                        {
                            continue;
                        }

                        // notnull is quoted because SQLite also reads NOTNULL as an operator. The
                        // four fields are read below by index 0 to 3.
                        SQLiteCommand columns = new SQLiteCommand("SELECT name, type, \"notnull\", dflt_value FROM pragma_table_info(@table)", schema);
                        columns.Parameters.Add(new SQLiteParameter("@table", table));
                        using (SQLiteDataReader dr = columns.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (existing.Contains(dr.GetString(0).ToLowerInvariant()))
                                {
                                    continue;
                                }
                                // Names and defaults come from the shipped schema, not from user input.
                                string column = dr.GetString(0) + " " + dr.GetString(1);
                                // SQLite refuses ADD COLUMN with NOT NULL unless a non-NULL
                                // default is given, so NOT NULL is kept only when the schema has a
                                // default. Example: column X of type INTEGER with notnull 1 and
                                // default 0 becomes X INTEGER NOT NULL DEFAULT 0. With no default
                                // it becomes X INTEGER, and its rows may hold NULL.
                                if (!dr.IsDBNull(3))
                                {
                                    column += (Convert.ToInt32(dr[2]) == 1 ? " NOT NULL" : string.Empty) + " DEFAULT " + dr.GetString(3);
                                }
                                // Each column is added by its own statement on its own connection.
                                // If one of them fails, the columns already added stay, and the
                                // whole upgrade reports KO.
                                SQLiteHelper.ExecuteNonQuery(_connectionString, "ALTER TABLE " + table + " ADD COLUMN " + column, null);
                            }
                        }
                    }
                }

                // Runs only after every existing table has gained its missing columns, so
                // statements in the script find those columns already present.
                SQLiteHelper.ExecuteNonQuery(_connectionString, script, null);
                result = new Result("OK");
            }
            catch (Exception ex)
            {
                Log.Write("UpgradeDataBase", ex.ToString());
                // Unlike the other members, a failure here does not throw: the caller gets KO,
                // with the full exception text in Description.
                result = new Result("KO");
                result.Description = ex.ToString();
            }
            return result;
        }

        #endregion

        #region Members handed on by RecipientDataProvider

        /// <summary>
        /// All the contacts of one folder, valid or not.
        /// </summary>
        public RecipientCollection LoadRecipientsLazy(string ContactsFolderName)
        {
            // false keeps the contacts that fail IsValid, unlike LoadRecipients(string).
            return ToCollection(LoadFolder(ContactsFolderName, "LoadRecipientsLazy"), false);
        }

        /// <summary>
        /// The contacts of one folder that can receive this type of message.
        /// </summary>
        public RecipientCollection LoadRecipientsLazy(string ContactsFolderName, MessageType Type)
        {
            RecipientCollection recipientCollection = new RecipientCollection();
            // Loads the whole folder and then filters it in memory, one IsValidFor check per
            // contact.
            foreach (Recipient p in LoadFolder(ContactsFolderName, "LoadRecipientsLazy"))
            {
                if (p.IsValidFor(Type))
                {
                    recipientCollection.Add(p);
                }
            }
            return recipientCollection;
        }

        /// <summary>
        /// The folder's contacts for the caller to sort; Ascending is not used here, as in the SQL
        /// Server back-end.
        /// </summary>
        public SortableList<Recipient> LoadRacipientForSorting(string ContactsFolderName, bool Ascending)
        {
            SortableList<Recipient> recipientList = new SortableList<Recipient>();
            // Rows arrive in whatever order SQLite returns them; nothing here orders them.
            recipientList.AddRange(LoadFolder(ContactsFolderName, "LoadRacipientForSorting"));
            return recipientList;
        }

        public List<Recipient> LoadRacipientListForSorting(string ContactsFolderName, bool Ascending)
        {
            return LoadFolder(ContactsFolderName, "LoadRacipientListForSorting");
        }

        /// <summary>
        /// Searches one folder. Callers pass true for the standard search (see SearchHelper), as
        /// the SQL Server back-end reads the flag: the whole text is looked for in the names. The
        /// advanced search wants each space-separated word somewhere in the contact's fields.
        /// </summary>
        public RecipientCollection FindRecipients(string ContactsFolderName, string SearchString, bool Advanced)
        {
            // Example with Advanced false and "Mario Rossi": the keys are Mario and Rossi, giving
            // AND (Nome LIKE @key0 OR ... OR Privato LIKE @key0) AND (... @key1), with the values
            // %Mario% and %Rossi%. With Advanced true the same text is a single key, %Mario
            // Rossi%, tried only on the three name columns.
            string[] keys = Advanced ? new string[] { SearchString } : SearchString.Split(' ');
            string[] searched = Advanced ? new string[] { "Nome", "Cognome", "RagioneSociale" } : Columns;
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@CodiceRubrica", ContactsFolderName));
            string where = " WHERE CodiceRubrica = @CodiceRubrica";
            for (int i = 0; i < keys.Length; i++)
            {
                string key = "@key" + i;
                // A double space yields an empty word, whose pattern %% matches any non-NULL
                // value. CodiceRubrica is in Columns and already equals the folder, so that group
                // filters nothing. A null SearchString throws on Split when Advanced is false;
                // when Advanced is true it becomes %%. SQLite's LIKE ignores case for ASCII
                // letters.
                parameters.Add(new SQLiteParameter(key, "%" + keys[i] + "%"));
                where += " AND (" + string.Join(" OR ", Array.ConvertAll(searched, c => c + " LIKE " + key)) + ")";
            }
            return ToCollection(Load(where, parameters.ToArray(), "FindRecipients"), false);
        }

        /// <summary>
        /// Removes the contacts of one folder.
        /// </summary>
        public Result DeleteRecipients(string ContactsFolderName)
        {
            // Filters by folder instead of by code. An unknown folder deletes nothing and still
            // returns OK.
            return Delete(" WHERE CodiceRubrica = @CodiceRubrica", new SQLiteParameter("@CodiceRubrica", ContactsFolderName), "DeleteRecipients");
        }

        #endregion

        #region Private methods

        private List<Recipient> LoadFolder(string ContactsFolderName, string caller)
        {
            SQLiteParameter[] parameters = { new SQLiteParameter("@CodiceRubrica", ContactsFolderName) };
            return Load(" WHERE CodiceRubrica = @CodiceRubrica", parameters, caller);
        }

        /// <summary>
        /// The WHERE text is appended straight after FROM Rubrica, so it must be empty or start
        /// with a space; parameters may be null when it has no placeholders. caller names the
        /// public method in the log and in the wrapped exception message.
        /// </summary>
        private List<Recipient> Load(string where, SQLiteParameter[] parameters, string caller)
        {
            List<Recipient> recipients = new List<Recipient>();
            try
            {
                string commandText = "SELECT " + string.Join(", ", Columns) + " FROM Rubrica" + where;
                // Disposing the reader at the end of this block closes the connection SQLiteHelper
                // opened for it.
                using (SQLiteDataReader dr = SQLiteHelper.ExecuteReader(_connectionString, commandText, parameters))
                {
                    while (dr.Read())
                    {
                        Recipient p = new Recipient(dr["CodiceUtente"].ToString());
                        p.FirstName = dr["Nome"].ToString();
                        p.LastName = dr["Cognome"].ToString();
                        p.CompanyName = dr["RagioneSociale"].ToString();
                        p.Notes = dr["Note"].ToString();
                        // Only the phone and fax numbers are trimmed, before the validity checks
                        // below run.
                        p.PhoneHome = dr["Numerofisso"].ToString().Trim();
                        p.PhoneMobile = dr["Cellulare"].ToString().Trim();
                        p.Fax = dr["Fax"].ToString().Trim();
                        p.Address = dr["Indirizzo"].ToString();
                        p.Zip = dr["CAP"].ToString();
                        p.City = dr["Comune"].ToString();
                        p.State = dr["Provincia"].ToString();
                        p.Country = dr["Stato"].ToString();
                        p.EmailHome = dr["Email"].ToString();
                        p.VatIdentificationNumber = dr["PartitaIVA"].ToString();
                        p.TaxIdentificationNumber = dr["CodiceFiscale"].ToString();
                        p.ContactsCode = dr["CodiceRubrica"].ToString();
                        p.VoipNumber = dr["NumeroVoip"].ToString();
                        // Convert.ToBoolean throws on a NULL Privato, which aborts the whole load
                        // with the wrapped exception.
                        p.Private0OrCompany1 = Convert.ToBoolean(dr["Privato"]);

                        // Set last, so each check sees the fully loaded contact.
                        p.HasHomePhone = p.IsValidFor(MessageType.Voice);
                        p.HasMobilePhone = p.IsValidFor(MessageType.SMS);
                        p.HasMmsPhone = p.IsValidFor(MessageType.MMS);
                        p.HasFaxNumber = p.IsValidFor(MessageType.FAX);
                        p.HasValidAddress = p.IsValidForLetter();
                        recipients.Add(p);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(caller, ex.ToString());
                // The cause is kept as InnerException; the message itself carries only the
                // caller's name.
                throw new Exception("Errore in " + caller, ex);
            }
            return recipients;
        }

        private static RecipientCollection ToCollection(List<Recipient> recipients, bool validOnly)
        {
            RecipientCollection recipientCollection = new RecipientCollection();
            foreach (Recipient p in recipients)
            {
                if (!validOnly || p.IsValid().Validated)
                {
                    recipientCollection.Add(p);
                }
            }
            return recipientCollection;
        }

        private Result Delete(string where, SQLiteParameter parameter, string caller)
        {
            try
            {
                // A null parameter means the WHERE has no placeholder, so null is passed on
                // instead of a one-element array holding null.
                SQLiteHelper.ExecuteNonQuery(_connectionString, "DELETE FROM Rubrica" + where, parameter == null ? null : new SQLiteParameter[] { parameter });
            }
            catch (Exception ex)
            {
                Log.Write(caller, ex.ToString());
                throw new Exception("Errore in " + caller, ex);
            }
            return new Result("OK");
        }

        private static SQLiteParameter[] RecipientParameters(Recipient r)
        {
            // Must follow the order of Columns, because parameters are paired by index. The 18th
            // value, UserCode, becomes @CodiceUtente, which UPDATE also uses in its WHERE.
            object[] values = { r.FirstName, r.LastName, r.CompanyName, r.Notes, r.PhoneHome, r.PhoneMobile, r.Fax,
                r.Address, r.Zip, r.City, r.State, r.Country, r.EmailHome, r.VatIdentificationNumber,
                r.TaxIdentificationNumber, r.ContactsCode, r.VoipNumber, r.UserCode, r.Private0OrCompany1 };
            SQLiteParameter[] parameters = new SQLiteParameter[Columns.Length];
            for (int i = 0; i < Columns.Length; i++)
            {
                parameters[i] = new SQLiteParameter("@" + Columns[i], values[i]);
            }
            return parameters;
        }

        #endregion
    }
}
