/*
 * Reads and writes address-book contacts held in SQL Server, always through named stored
 * procedures. Writes copy a Recipient's properties into typed, size-capped parameters. Reads walk
 * a SqlDataReader by column position into new Recipient objects, trim phone or address text,
 * derive the Has channel flags through IsValidFor or IsValidAddress, and may drop rows that fail a
 * validity check. Three kinds of row layout are in use: the full GetRecipient layout, the shorter
 * lazy layout shared by the lazy loaders and the searches, and the small per-channel layouts
 * behind LoadRecipientsLazy(string, MessageType). The connection string captured by the
 * constructor is the only state the methods share, so the calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.Database;

namespace SytaNor.Framework.DataAccessLayer.Windows
{
    /// <summary>
    /// Address-book data access over SQL Server stored procedures. Each call opens its own
    /// connection from the stored connection string and closes it before returning, so one instance
    /// holds no open connection between calls.
    /// </summary>
    public class WindowsDataProvider : ISytaNorWindowsDataProvider
    {
        #region Fields
        /// <summary>
        /// Set once by the constructor and only read afterwards. Each method hands it to a new
        /// SqlConnection, so an empty or wrong value shows up as an exception at Open in every
        /// call. Most methods log that exception and rethrow it wrapped, while CountRecipients
        /// returns 0 instead.
        /// </summary>
        private string _connectionString = String.Empty;

        #endregion

        #region Constructors
        /// <summary>
        /// If ConnectionString.Get throws, the exception leaves the constructor unlogged, because
        /// the try and catch blocks exist only inside the data methods.
        /// </summary>
        public WindowsDataProvider()
        {
            // The connection string is read once, here. Later changes to the configured value need
            // a new provider instance.
            _connectionString = ConnectionString.Get();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Adds one contact through InsertRecipient. Returns true only after the procedure ran; any
        /// failure is logged and rethrown wrapped, so callers never see a false return.
        /// </summary>
        public bool InsertRecipient(Recipient recipient)
        {                        
            // Only success reaches the return below, and it sets ret to true just before that.
            // Every failure leaves through the throw in the catch.
            bool ret = false;

            try
            {
                // One slot per procedure parameter: 19 values, indexes 0 to 18. Adding a field
                // means growing this array and adding one more Parameters.Add call.
                SqlParameter[] arParam = new SqlParameter[19];


                // The using block disposes the connection even when a parameter assignment or
                // ExecuteNonQuery throws. The explicit Close below therefore matters only on the
                // success path, and no failure leaves the connection open.
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                  
                    // Built with no arguments and wired up property by property. Nothing reaches
                    // the server until Open and ExecuteNonQuery below.
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    // With CommandType.StoredProcedure, SqlClient passes each parameter by its
                    // name. The Add order below therefore need not follow the procedure's
                    // declaration order, but every name must match one the procedure declares, or
                    // the call fails.
                    comm.CommandText = "InsertRecipient";

                    // A new SqlCommand starts with no parameters, so Clear leaves the parameter
                    // list as it was.
                    comm.Parameters.Clear();

                    // Each Value is the raw property. A null property leaves Value null rather
                    // than DBNull.Value, and SqlClient then treats the parameter as not supplied.
                    // The procedure's default applies in that case, or the call fails if there is
                    // none. The size 255 caps first name, last name and company alike.
                    arParam[0] = new SqlParameter("@Nome", SqlDbType.VarChar, 255);

                    arParam[0].Value = recipient.FirstName;

                    arParam[1] = new SqlParameter("@Cognome", SqlDbType.VarChar, 255);

                    arParam[1].Value = recipient.LastName;

                    arParam[2] = new SqlParameter("@RagioneSociale", SqlDbType.VarChar, 255);

                    arParam[2].Value = recipient.CompanyName;

                    // Notes are capped at 100 characters, far fewer than the 255 allowed for the
                    // name fields, so longer notes do not reach the server whole.
                    arParam[3] = new SqlParameter("@Note", SqlDbType.VarChar, 100);

                    arParam[3].Value = recipient.Notes;

                    // Phone, mobile and fax are sent exactly as held on the Recipient, with no
                    // trimming and no NormalizeNumber pass. The 20-character cap applies to that
                    // raw text, spaces and separators included.
                    arParam[4] = new SqlParameter("@NumeroFisso", SqlDbType.VarChar, 20);

                    arParam[4].Value = recipient.PhoneHome;

                    arParam[5] = new SqlParameter("@Cellulare", SqlDbType.VarChar, 20);

                    arParam[5].Value = recipient.PhoneMobile;

                    arParam[6] = new SqlParameter("@Fax", SqlDbType.VarChar, 20);

                    arParam[6].Value = recipient.Fax;

                    // Address gets 50 characters, the tightest text cap after the postal and
                    // province codes.
                    arParam[7] = new SqlParameter("@Indirizzo", SqlDbType.VarChar, 50);

                    arParam[7].Value = recipient.Address;

                    // Five-character postal code. A longer value is cut to the declared size or
                    // rejected, depending on how the provider treats oversized VarChar values.
                    arParam[8] = new SqlParameter("@CAP", SqlDbType.VarChar, 5);

                    arParam[8].Value = recipient.Zip;

                    arParam[9] = new SqlParameter("@Comune", SqlDbType.VarChar, 100);

                    arParam[9].Value = recipient.City;

                    // Two-character province code, sized the same way as the column the procedure
                    // expects.
                    arParam[10] = new SqlParameter("@Provincia", SqlDbType.VarChar, 2);

                    arParam[10].Value = recipient.State;

                    arParam[11] = new SqlParameter("@Stato", SqlDbType.VarChar, 100);

                    arParam[11].Value = recipient.Country;

                    arParam[12] = new SqlParameter("@Email", SqlDbType.VarChar, 255);

                    arParam[12].Value = recipient.EmailHome;

                    arParam[13] = new SqlParameter("@PartitaIVA", SqlDbType.VarChar, 20);

                    arParam[13].Value = recipient.VatIdentificationNumber;

                    arParam[14] = new SqlParameter("@CodiceFiscale", SqlDbType.VarChar, 20);

                    arParam[14].Value = recipient.TaxIdentificationNumber;

                    // ContactsCode fills @CodiceRubrica, the same parameter that the folder
                    // loaders, the searches and DeleteRubrica filter on. This value therefore
                    // decides which folder the new contact belongs to.
                    arParam[15] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[15].Value = recipient.ContactsCode;

                    arParam[16] = new SqlParameter("@NumeroVoip", SqlDbType.VarChar, 50);

                    arParam[16].Value = recipient.VoipNumber;

                    // UserCode fills @CodiceUtente. LoadRecipient uses that parameter to fetch one
                    // contact, and DeleteContact uses it to remove one.
                    arParam[17] = new SqlParameter("@CodiceUtente", SqlDbType.VarChar, 50);

                    arParam[17].Value = recipient.UserCode;

                    // Bit parameter filled from Private0OrCompany1. As the name states, false
                    // marks a private person and true a company.
                    arParam[18] = new SqlParameter("@Privato", SqlDbType.Bit);

                    arParam[18].Value = recipient.Private0OrCompany1;

                    // A SqlParameter can belong to only one parameter collection, and adding one
                    // already owned by another collection throws. These objects are therefore not
                    // shared between commands, and each method here builds its own array.
                    comm.Parameters.Add(arParam[0]);
                    comm.Parameters.Add(arParam[1]);
                    comm.Parameters.Add(arParam[2]);
                    comm.Parameters.Add(arParam[3]);
                    comm.Parameters.Add(arParam[4]);
                    comm.Parameters.Add(arParam[5]);
                    comm.Parameters.Add(arParam[6]);
                    comm.Parameters.Add(arParam[7]);
                    comm.Parameters.Add(arParam[8]);
                    comm.Parameters.Add(arParam[9]);
                    comm.Parameters.Add(arParam[10]);
                    comm.Parameters.Add(arParam[11]);
                    comm.Parameters.Add(arParam[12]);
                    comm.Parameters.Add(arParam[13]);
                    comm.Parameters.Add(arParam[14]);
                    comm.Parameters.Add(arParam[15]);
                    comm.Parameters.Add(arParam[16]);
                    comm.Parameters.Add(arParam[17]);
                    comm.Parameters.Add(arParam[18]);

                    // The connection is opened only after every parameter is built, so a bad field
                    // value fails before any round trip to the server.
                    conn.Open();

                    // The affected-row count returned here is discarded. An insert that the
                    // procedure skips without raising an error still makes the method return true.
                    comm.ExecuteNonQuery();

                    conn.Close();
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Log.Write("InsertRecipient", ex.ToString());
                // Every public method here logs the full exception text, then rethrows it wrapped
                // with the method name. Callers must catch Exception and read InnerException for
                // the SQL cause.
                throw new Exception("Errore in InsertRecipient", ex);
            }

            // Reached only after a successful insert, so the value returned here is true.
            return ret;
        }

        /// <summary>
        /// Loads every contact through GetRecipient with no filter. A row is kept only when the
        /// Recipient reports itself as valid.
        /// </summary>
        public RecipientCollection LoadRecipients()
        {
            // Created before the try, so a result set with no rows, or with only invalid rows,
            // returns an empty collection rather than null.
            RecipientCollection recipientCollection = new RecipientCollection();

            try
            {
                // Reused for each row and set to null after use, so nothing outlives the loop
                // except what was added to the collection.
                Recipient p;

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {                    
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    // GetRecipient serves three readers: with no parameter here, with
                    // @CodiceRubrica in the folder overload, and with @CodiceUtente in
                    // LoadRecipient. Sending no parameter leaves both filters to the procedure's
                    // defaults.
                    comm.CommandText = "GetRecipient";

                    comm.Parameters.Clear();

                    conn.Open();

                    // The reader holds the connection until it is disposed, and the using disposes
                    // it before conn.Close runs. Every row is copied into a Recipient inside the
                    // loop, so nothing reads from the reader afterwards.
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        // Columns are read by position 0 to 18. The order must match the result
                        // set of GetRecipient exactly, or fields land in the wrong properties or
                        // GetString throws on a type mismatch.
                        while (dr.Read())
                        {
                            p = new Recipient();
                            // SqlDataReader.GetString throws on a database NULL. One NULL in any
                            // text column therefore aborts the whole load through the catch, and
                            // no partial collection is returned. The mapping depends on
                            // GetRecipient returning empty strings instead of NULL.
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            p.Notes = dr.GetString(3);
                            // Phone and fax columns are trimmed, because the channel checks below
                            // run on the trimmed value and padded text would change their outcome.
                            p.PhoneHome = dr.GetString(4).Trim();
                            p.PhoneMobile = dr.GetString(5).Trim();
                            p.Fax = dr.GetString(6).Trim();
                            p.Address = dr.GetString(7);
                            p.Zip = dr.GetString(8);
                            p.City = dr.GetString(9);
                            p.State = dr.GetString(10);
                            p.Country = dr.GetString(11);
                            // EmailHome and the identification numbers are stored untrimmed. In
                            // this mapper only the three phone fields are trimmed.
                            p.EmailHome = dr.GetString(12);
                            p.VatIdentificationNumber = dr.GetString(13);
                            p.TaxIdentificationNumber = dr.GetString(14);
                            p.ContactsCode = dr.GetString(15);
                            p.VoipNumber = dr.GetString(16);
                            p.UserCode = dr.GetString(17);
                            // GetBoolean expects a bit column. An integer column here makes it
                            // throw InvalidCastException, which also aborts the load.
                            p.Private0OrCompany1 = dr.GetBoolean(18);

                            // The channel flags are computed only after every column is assigned,
                            // because IsValidFor reads the fields set above. Moving these lines up
                            // would test empty values.
                            p.HasHomePhone = p.IsValidFor(MessageType.Phone);
                            // Each Has flag receives the IsValidFor result at load time. SMS sets
                            // the mobile flag and Letter sets the address flag, so the flag names
                            // and the MessageType names do not line up one to one.
                            p.HasMobilePhone = p.IsValidFor(MessageType.SMS);
                            p.HasValidAddress = p.IsValidFor(MessageType.Letter);
                            p.HasFaxNumber = p.IsValidFor(MessageType.Fax);

                            // Invalid rows are dropped silently, so the collection count can be
                            // lower than the number of rows returned.
                            if (p.IsValid().Validated)
                            {
                                recipientCollection.Add(p);
                            }

                            p = null;
                        }
                    }

                    conn.Close();
                    // A full collection runs after each load, so on large address books the call
                    // also pays for a garbage collection pass.
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                Log.Write("LoadRecipients", ex.ToString());
                throw new Exception("Errore in LoadRecipients", ex);
            }

            // Non-null on success. On failure the method throws, so a caller never receives a
            // partly filled collection.
            return recipientCollection;
        }

        public RecipientCollection LoadRecipients(string ContactsFolderName)
        {
            RecipientCollection recipientCollection = new RecipientCollection();

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];

                Recipient p;

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.CommandText = "GetRecipient";

                    comm.Parameters.Clear();

                    // Capped at 50 characters, like every @CodiceRubrica parameter in this class,
                    // so a longer folder name is not sent whole.
                    arParam[0] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[0].Value = ContactsFolderName;

                    comm.Parameters.Add(arParam[0]);

                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        // Column positions are the same as in the parameterless overload and in
                        // LoadRecipient. A change to GetRecipient's result set has to be applied
                        // to all three mappers together.
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            p.Notes = dr.GetString(3);
                            p.PhoneHome = dr.GetString(4).Trim();
                            p.PhoneMobile = dr.GetString(5).Trim();
                            p.Fax = dr.GetString(6).Trim();
                            p.Address = dr.GetString(7);
                            p.Zip = dr.GetString(8);
                            p.City = dr.GetString(9);
                            p.State = dr.GetString(10);
                            p.Country = dr.GetString(11);
                            p.EmailHome = dr.GetString(12);
                            p.VatIdentificationNumber = dr.GetString(13);
                            p.TaxIdentificationNumber = dr.GetString(14);
                            p.ContactsCode = dr.GetString(15);
                            p.VoipNumber = dr.GetString(16);
                            p.UserCode = dr.GetString(17);

                            p.Private0OrCompany1 = dr.GetBoolean(18);

                            p.HasHomePhone = p.IsValidFor(MessageType.Phone);
                            p.HasMobilePhone = p.IsValidFor(MessageType.SMS);
                            p.HasValidAddress = p.IsValidFor(MessageType.Letter);
                            p.HasFaxNumber = p.IsValidFor(MessageType.Fax);

                            if (p.IsValid().Validated)
                            {
                                recipientCollection.Add(p);
                            }

                            p = null;
                        }
                    }

                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                // Both LoadRecipients overloads log and wrap under the same name, so the message
                // alone does not tell which overload failed.
                Log.Write("LoadRecipients", ex.ToString());
                throw new Exception("Errore in LoadRecipients", ex);
            }

            return recipientCollection;
        }

        /// <summary>
        /// Returns true when the contact can be named and located. It needs a company or a last
        /// name, and also a non-empty address, city, state and country. The zip code is not
        /// checked. Example: company empty, last name present and all four location fields present
        /// gives true. Any empty location field gives false.
        /// </summary>
        private bool IsValidAddress(string CompanyName, string LastName, string Address, string City, string State, string Country)
        {
            // Example: CompanyName "" and LastName "" make the first group true, so false comes
            // back whatever the location fields hold. Example: last name, Address and City set but
            // State "" returns false at the State test. IsNullOrEmpty treats "  " as present, and
            // the lazy callers pass address columns untrimmed, so a column padded with spaces
            // counts as filled.
            if ((String.IsNullOrEmpty(CompanyName) && (String.IsNullOrEmpty(LastName))) || 
                (String.IsNullOrEmpty(Address) || (String.IsNullOrEmpty(City)) || 
                (String.IsNullOrEmpty(State)) || (String.IsNullOrEmpty(Country))))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Light load through GetRecipientLazy for one folder. Every row is added with no validity
        /// filter, and only names, phones, fax, user code and the channel flags are filled.
        /// </summary>
        public List<Recipient> LoadRacipientListForSorting(string ContactsFolderName, bool Ascending)
        {
            // Filled in reader order, one entry per row.
            List<Recipient> recipientList = new List<Recipient>(); 
            
            try
            {
                SqlParameter[] arParam = new SqlParameter[1];
                // Starts as null, unlike in the full loaders, but every row reassigns it before
                // use.
                Recipient p = null;

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    // Lazy layout, as read below: columns 0 to 2 hold first name, last name and
                    // company. Columns 3 to 5 hold home phone, mobile and fax. Column 6 holds the
                    // address, and columns 8 to 10 hold city, state and country for
                    // IsValidAddress. Column 11 holds the user code, and column 7 is not read.
                    comm.CommandText = "GetRecipientLazy";

                    comm.Parameters.Clear();

                    arParam[0] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[0].Value = ContactsFolderName;

                    comm.Parameters.Add(arParam[0]);

                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            // The address fields come from columns 6, 8, 9 and 10. They are
                            // checked here but not stored on the Recipient, so HasValidAddress is
                            // the only trace of them.
                            p.HasValidAddress = IsValidAddress(p.CompanyName, p.LastName, dr.GetString(6), dr.GetString(8), dr.GetString(9), dr.GetString(10));
                            // Each phone is assigned right before its IsValidFor call, so every
                            // flag sees its own number already set.
                            p.PhoneHome = dr.GetString(3).Trim();
                            p.HasHomePhone = p.IsValidFor(MessageType.Phone);
                            p.PhoneMobile = dr.GetString(4).Trim();
                            p.HasMobilePhone = p.IsValidFor(MessageType.SMS);
                            p.Fax = dr.GetString(5).Trim();
                            p.HasFaxNumber = p.IsValidFor(MessageType.Fax);
                            // Column 11 carries the user code in the lazy result set. This layout
                            // differs from GetRecipient, where the user code is column 17.
                            p.UserCode = dr.GetString(11);

                            // This loader applies no IsValid filter, so every row comes back, and
                            // the Has flags are the only per-row sign of which channels a contact
                            // can use. Notes, email, the identification numbers and the address
                            // text stay as a new Recipient leaves them.
                            recipientList.Add(p);
                            p = null;                           
                        }
                    }
                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                // Logged and wrapped under LoadRacipientForSorting, the same name the SortableList
                // variant uses.
                Log.Write("LoadRacipientForSorting", ex.ToString());
                throw new Exception("Errore in LoadRacipientForSorting", ex);
            }

            return recipientList;
        }


        /// <summary>
        /// Same row mapping as LoadRacipientListForSorting, but the results go into a SortableList.
        /// </summary>
        public SortableList<Recipient> LoadRacipientForSorting(string ContactsFolderName, bool Ascending)
        {
            // Only the container differs from LoadRacipientListForSorting. The same row mapping is
            // repeated in LoadRecipientsLazy and FindRecipients, so a change to the lazy column
            // layout has to be made in all four places.
            SortableList<Recipient> recipientList = new SortableList<Recipient>();

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];
                Recipient p = null;
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.CommandText = "GetRecipientLazy";

                    comm.Parameters.Clear();

                    arParam[0] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[0].Value = ContactsFolderName;

                    comm.Parameters.Add(arParam[0]);

                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            // IsValidAddress takes the company and last name from p, so this line
                            // has to stay after the three name assignments above. Moved higher, it
                            // would judge the address against names not yet read.
                            p.HasValidAddress = IsValidAddress(p.CompanyName, p.LastName, dr.GetString(6), dr.GetString(8), dr.GetString(9), dr.GetString(10));

                            p.PhoneHome = dr.GetString(3).Trim();
                            p.HasHomePhone = p.IsValidFor(MessageType.Phone);
                            p.PhoneMobile = dr.GetString(4).Trim();
                            p.HasMobilePhone = p.IsValidFor(MessageType.SMS);
                            p.Fax = dr.GetString(5).Trim();
                            p.HasFaxNumber = p.IsValidFor(MessageType.Fax);
                            p.UserCode = dr.GetString(11);
                            recipientList.Add(p);
                            p = null;
                        }
                    }
                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                Log.Write("LoadRacipientForSorting", ex.ToString());
                throw new Exception("Errore in LoadRacipientForSorting", ex);
            }

            return recipientList;
        }

        /// <summary>
        /// Same lazy mapping again, returned as a RecipientCollection. Rows are not filtered by
        /// validity.
        /// </summary>
        public RecipientCollection LoadRecipientsLazy(string ContactsFolderName)
        {
            // This single-argument form always calls GetRecipientLazy. The overload with a
            // MessageType further down dispatches to per-channel procedures that have different
            // layouts and filters.
            RecipientCollection recipientCollection = new RecipientCollection();

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];
                Recipient p = null;
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.CommandText = "GetRecipientLazy";

                    comm.Parameters.Clear();

                    arParam[0] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[0].Value = ContactsFolderName;

                    comm.Parameters.Add(arParam[0]);

                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            p.HasValidAddress = IsValidAddress(p.CompanyName, p.LastName, dr.GetString(6), dr.GetString(8), dr.GetString(9), dr.GetString(10));
                            p.PhoneHome = dr.GetString(3).Trim();
                            p.HasHomePhone = p.IsValidFor(MessageType.Phone);
                            p.PhoneMobile = dr.GetString(4).Trim();
                            p.HasMobilePhone = p.IsValidFor(MessageType.SMS);
                            p.Fax = dr.GetString(5).Trim();
                            p.HasFaxNumber = p.IsValidFor(MessageType.Fax);
                            p.UserCode = dr.GetString(11);
                            // Added without an IsValid test, so on success the count equals the
                            // number of rows GetRecipientLazy produced.
                            recipientCollection.Add(p);
                            p = null;
                        }
                    }
                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                Log.Write("LoadRecipientsLazy", ex.ToString());
                throw new Exception("Errore in LoadRecipientsLazy", ex);
            }

            return recipientCollection;
        }

        /// <summary>
        /// Fetches one contact by user code, using the full GetRecipient layout. There are three
        /// outcomes: null when no row comes back, a filled Recipient when the last row read is
        /// valid, and a blank Recipient when it is not.
        /// </summary>
        public Recipient LoadRecipient(string userCode)
        {
            Recipient p = null;

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.CommandText = "GetRecipient";

                    comm.Parameters.Clear();

                    // @CodiceUtente is the only parameter, so any folder filter is left to the
                    // procedure's default. A null userCode leaves Value null and is sent as not
                    // supplied.
                    arParam[0] = new SqlParameter("@CodiceUtente", SqlDbType.VarChar, 50);

                    arParam[0].Value = userCode;

                    comm.Parameters.Add(arParam[0]);

                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {

                        // If several rows share the code, each overwrites the previous one and
                        // only the last row is returned.
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            p.Notes = dr.GetString(3);
                            p.PhoneHome = dr.GetString(4).Trim();
                            p.PhoneMobile = dr.GetString(5).Trim();
                            p.Fax = dr.GetString(6).Trim();
                            p.Address = dr.GetString(7);
                            p.Zip = dr.GetString(8);
                            p.City = dr.GetString(9);
                            p.State = dr.GetString(10);
                            p.Country = dr.GetString(11);
                            p.EmailHome = dr.GetString(12);
                            p.VatIdentificationNumber = dr.GetString(13);
                            p.TaxIdentificationNumber = dr.GetString(14);
                            p.ContactsCode = dr.GetString(15);
                            p.VoipNumber = dr.GetString(16);
                            p.UserCode = dr.GetString(17);
                            p.Private0OrCompany1 = dr.GetBoolean(18);

                            p.HasHomePhone = p.IsValidFor(MessageType.Phone);
                            p.HasMobilePhone = p.IsValidFor(MessageType.SMS);
                            p.HasValidAddress = p.IsValidFor(MessageType.Letter);
                            // The same flag rules as in LoadRecipients run before the validity
                            // test, so a valid result comes back with its channel flags already
                            // set.
                            p.HasFaxNumber = p.IsValidFor(MessageType.Fax);                            

                            // An invalid record is replaced by a blank Recipient rather than null.
                            // Callers can then tell "not found" (null) from "found but invalid"
                            // (empty object).
                            if (!p.IsValid().Validated)
                            {
                                p = new Recipient();
                            }
                        }
                    }

                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                Log.Write("LoadRecipient", ex.ToString());
                throw new Exception("Errore in LoadRecipient", ex);
            }

            // Null means no row matched, so callers must check for it before reading properties.
            return p;
        }

        public Result UpdateRecipient(Recipient recipient)
        {
            // Stays null until the procedure returns. The catch always throws, so the method never
            // returns null.
            Result r = null;

            try
            {
                // Kept in step with InsertRecipient. A field added there needs the same slot, name
                // and size here, or updates will send a different parameter set than inserts.
                SqlParameter[] arParam = new SqlParameter[19];

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.CommandText = "UpdateRecipient";

                    comm.Parameters.Clear();

                    arParam[0] = new SqlParameter("@Nome", SqlDbType.VarChar, 255);

                    arParam[0].Value = recipient.FirstName;

                    arParam[1] = new SqlParameter("@Cognome", SqlDbType.VarChar, 255);

                    arParam[1].Value = recipient.LastName;

                    arParam[2] = new SqlParameter("@RagioneSociale", SqlDbType.VarChar, 255);

                    arParam[2].Value = recipient.CompanyName;

                    arParam[3] = new SqlParameter("@Note", SqlDbType.VarChar, 100);

                    arParam[3].Value = recipient.Notes;

                    arParam[4] = new SqlParameter("@NumeroFisso", SqlDbType.VarChar, 20);

                    arParam[4].Value = recipient.PhoneHome;

                    arParam[5] = new SqlParameter("@Cellulare", SqlDbType.VarChar, 20);

                    arParam[5].Value = recipient.PhoneMobile;

                    arParam[6] = new SqlParameter("@Fax", SqlDbType.VarChar, 20);

                    arParam[6].Value = recipient.Fax;

                    arParam[7] = new SqlParameter("@Indirizzo", SqlDbType.VarChar, 50);

                    arParam[7].Value = recipient.Address;

                    arParam[8] = new SqlParameter("@CAP", SqlDbType.VarChar, 5);

                    arParam[8].Value = recipient.Zip;

                    arParam[9] = new SqlParameter("@Comune", SqlDbType.VarChar, 100);

                    arParam[9].Value = recipient.City;

                    arParam[10] = new SqlParameter("@Provincia", SqlDbType.VarChar, 2);

                    arParam[10].Value = recipient.State;

                    arParam[11] = new SqlParameter("@Stato", SqlDbType.VarChar, 100);

                    arParam[11].Value = recipient.Country;

                    arParam[12] = new SqlParameter("@Email", SqlDbType.VarChar, 255);

                    arParam[12].Value = recipient.EmailHome;

                    arParam[13] = new SqlParameter("@PartitaIVA", SqlDbType.VarChar, 20);

                    arParam[13].Value = recipient.VatIdentificationNumber;

                    arParam[14] = new SqlParameter("@CodiceFiscale", SqlDbType.VarChar, 20);

                    arParam[14].Value = recipient.TaxIdentificationNumber;

                    arParam[15] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[15].Value = recipient.ContactsCode;

                    arParam[16] = new SqlParameter("@NumeroVoip", SqlDbType.VarChar, 50);

                    arParam[16].Value = recipient.VoipNumber;

                    arParam[17] = new SqlParameter("@CodiceUtente", SqlDbType.VarChar, 50);

                    arParam[17].Value = recipient.UserCode;

                    arParam[18] = new SqlParameter("@Privato", SqlDbType.Bit);

                    arParam[18].Value = recipient.Private0OrCompany1;

                    comm.Parameters.Add(arParam[0]);
                    comm.Parameters.Add(arParam[1]);
                    comm.Parameters.Add(arParam[2]);
                    comm.Parameters.Add(arParam[3]);
                    comm.Parameters.Add(arParam[4]);
                    comm.Parameters.Add(arParam[5]);
                    comm.Parameters.Add(arParam[6]);
                    comm.Parameters.Add(arParam[7]);
                    comm.Parameters.Add(arParam[8]);
                    comm.Parameters.Add(arParam[9]);
                    comm.Parameters.Add(arParam[10]);
                    comm.Parameters.Add(arParam[11]);
                    comm.Parameters.Add(arParam[12]);
                    comm.Parameters.Add(arParam[13]);
                    comm.Parameters.Add(arParam[14]);
                    comm.Parameters.Add(arParam[15]);
                    comm.Parameters.Add(arParam[16]);
                    comm.Parameters.Add(arParam[17]);
                    comm.Parameters.Add(arParam[18]);

                    conn.Open();

                    // The affected-row count is discarded here as well. A user code that matches
                    // no row still ends in OK, unless the procedure itself raises an error.
                    comm.ExecuteNonQuery();

                    conn.Close();
                }

                // Result "OK" is created only after the procedure returns. On any failure the
                // method throws instead of returning a non-OK Result.
                r = new Result("OK");
            }
            catch (Exception ex)
            {
                Log.Write("UpdateRecipient", ex.ToString());
                throw new Exception("Errore in UpdateRecipient", ex);
            }

            return r;
        }

        public Result DeleteRecipient(string userCode)
        {
            return DeleteContact(userCode);
        }

        public Result DeleteRecipients()
        {
            return DeleteContact(String.Empty);
        }

        /// <summary>
        /// Removes a whole contacts folder through DeleteRubrica.
        /// </summary>
        public Result DeleteRecipients(string ContactsFolderName)
        {
            return DeleteContacFoldert(ContactsFolderName);
        }

        /// <summary>
        /// Unlike the other methods, any failure here, including an unreachable server, returns 0
        /// and is not logged. A zero count therefore does not prove the address book is empty.
        /// </summary>
        public int CountRecipients()
        {
            int count = 0;
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();
                    comm.Connection = conn;
                    comm.CommandType = CommandType.StoredProcedure;
                    // No parameter is sent, so the count covers whatever GetNumberOfRecipients
                    // counts by default, not a single folder.
                    comm.CommandText = "GetNumberOfRecipients";
                    comm.Parameters.Clear();
                    conn.Open();
                    // Convert.ToInt32 turns a DBNull scalar into 0. A null scalar, when there is
                    // no result row, also gives 0.
                    count = Convert.ToInt32(comm.ExecuteScalar());
                    conn.Close();
                }
            }
            catch (Exception)
            {
                // Covers connection, procedure and conversion failures alike. For example, a
                // scalar of "abc" makes Convert.ToInt32 throw FormatException, and the method
                // returns 0.
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Searches one folder for SearchString and returns the lazy column layout with no validity
        /// filter. The Advanced flag picks which procedure runs.
        /// </summary>
        public RecipientCollection FindRecipients(string ContactsFolderName, string SearchString, bool Advanced)
        {
            // Created before the try, so a search with no matches gives an empty collection rather
            // than null.
            RecipientCollection recipientsCollection = new RecipientCollection();

            try
            {
                SqlParameter[] arParam = new SqlParameter[2];

                Recipient p;

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    // Advanced true runs FindContacts, and false runs FindContactsAdvanced. Both
                    // receive the same @Word and @CodiceRubrica and are read with the same lazy
                    // layout below, so both procedures must return their columns in that order.
                    if (Advanced)
                    {
                        comm.CommandText = "FindContacts";
                    }
                    else
                    {
                        comm.CommandText = "FindContactsAdvanced";
                    }
                    
                    comm.Parameters.Clear();

                    // The search word is sized to 50 characters, so a longer search string does
                    // not reach the procedure whole.
                    arParam[0] = new SqlParameter("@Word", SqlDbType.VarChar, 50);

                    arParam[0].Value = SearchString;

                    arParam[1] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[1].Value = ContactsFolderName;

                    comm.Parameters.Add(arParam[0]);

                    comm.Parameters.Add(arParam[1]);

                    // A timeout of 0 lets the search run with no client-side limit, so a slow
                    // search blocks the caller indefinitely.
                    comm.CommandTimeout = 0;

                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            p.HasValidAddress = IsValidAddress(p.CompanyName, p.LastName, dr.GetString(6), dr.GetString(8), dr.GetString(9), dr.GetString(10));
                            p.PhoneHome = dr.GetString(3).Trim();
                            p.HasHomePhone = p.IsValidFor(MessageType.Phone);
                            p.PhoneMobile = dr.GetString(4).Trim();
                            p.HasMobilePhone = p.IsValidFor(MessageType.SMS);
                            p.Fax = dr.GetString(5).Trim();
                            p.HasFaxNumber = p.IsValidFor(MessageType.Fax);
                            // The user code comes from column 11, which gives callers the key that
                            // LoadRecipient needs to fetch the full record.
                            p.UserCode = dr.GetString(11);

                            recipientsCollection.Add(p);

                            p = null;
                        }
                    }

                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                Log.Write("FindRecipients", ex.ToString());
                throw new Exception("Errore in FindRecipients", ex);
            }

            return recipientsCollection;
        }

        #endregion

        #region Private methods

        private Result DeleteContact(string Code)
        {
            Result r = null;

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];

                // Declared outside the using block but used only inside it. It keeps no state
                // after the method returns.
                SqlCommand comm = null;

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.CommandText = "DeleteRecipient";

                    comm.Parameters.Clear();

                    if (!String.IsNullOrEmpty(Code))
                    {
                        arParam[0] = new SqlParameter("@CodiceUtente", SqlDbType.VarChar, 50);

                        arParam[0].Value = Code;

                        comm.Parameters.Add(arParam[0]);
                    }

                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                }
                // Created only after ExecuteNonQuery returns. No affected-row count is checked, so
                // an unknown code still gives OK.
                r = new Result("OK");
            }
            catch (Exception ex)
            {
                Log.Write("DeleteContact", ex.ToString());
                throw new Exception("Errore in DeleteContact", ex);
            }

            return r;
        }

        /// <summary>
        /// Calls DeleteRubrica for one folder code. The folder value is passed through as given,
        /// with no empty check.
        /// </summary>
        private Result DeleteContacFoldert(string ContactsFolderName)
        {
            Result r = null;

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];

                SqlCommand comm = null;

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.CommandText = "DeleteRubrica";

                    comm.Parameters.Clear();

                    arParam[0] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[0].Value = ContactsFolderName;

                    comm.Parameters.Add(arParam[0]);

                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                }
                // As in DeleteContact, OK only says that the call completed. How many folders or
                // contacts were removed is not reported.
                r = new Result("OK");
            }
            catch (Exception ex)
            {
                Log.Write("DeleteContacFoldert", ex.ToString());
                throw new Exception("Errore in DeleteContacFoldert", ex);
            }

            return r;
        }

        /// <summary>
        /// Strips ten separator characters: space, dot, slash, backslash, comma, both parentheses,
        /// double quote, hyphen and underscore. It then turns a leading 00 into +, and puts +39 in
        /// front of anything still lacking a plus. Letters, tabs and other characters are kept. A
        /// null number throws NullReferenceException on the first Replace.
        /// </summary>
        private string NormalizeNumber(string number)
        {
            number = number.Replace(" ", "");
            number = number.Replace(".", "");
            number = number.Replace("/", "");
            number = number.Replace(@"\", "");
            number = number.Replace(",", "");
            number = number.Replace("(", "");
            number = number.Replace(")", "");
            number = number.Replace(@"""", "");
            number = number.Replace("-", "");
            number = number.Replace("_", "");
            // Runs on the stripped text. Example: "00 44 20-7946" becomes "0044207946" after
            // stripping, and then "+44207946" here.
            if (number.StartsWith("00"))
            {
                number = "+" + number.Substring(2);
            }

            // Checked after the 00 rewrite, so a number that began with 00 is not prefixed twice.
            // Example: "02/123.456" becomes "02123456" after stripping, and then "+3902123456".
            // Its leading 0 is kept.
            if (!number.StartsWith("+"))
            {
                number = "+39" + number;
            }

            return number;
        }

        #endregion

        #region ISytaNorWindowsDataProvider Members

        /// <summary>
        /// Loads the contacts usable for one channel. MobilePhone and Phone share the phone loader.
        /// Any other message type throws NotImplementedException, and that exception is not logged
        /// or wrapped.
        /// </summary>
        public RecipientCollection LoadRecipientsLazy(string ContactsFolderName, MessageType Type)
        {
            // Left null only on the default branch, which throws, so every value returned comes
            // from one of the four loaders.
            RecipientCollection recipientCollection = null;
            switch (Type)
            {
                // MobilePhone falls through to Phone, so both run LoadContactsForPhone. Its filter
                // uses the MobilePhone rule even when Phone was requested.
                case MessageType.MobilePhone:
                case MessageType.Phone:
                    recipientCollection = LoadRecipientForPhone(ContactsFolderName);
                    break;
                case MessageType.Letter:
                    recipientCollection = LoadRecipientForLetter(ContactsFolderName);
                    break;
                case MessageType.Fax:
                    recipientCollection = LoadRecipientForFAX(ContactsFolderName);
                    break;
                // SMS has its own procedure and filter, separate from the MobilePhone path above.
                case MessageType.SMS:
                    recipientCollection = LoadRecipientForSMS(ContactsFolderName);
                    break;
                default:
                    throw new NotImplementedException("Not implemented on LoadRecipientsLazy");
            }
            return recipientCollection;
        }

        /// <summary>
        /// SMS candidates for one folder. The procedure returns a five-column layout, and a row is
        /// kept only if the trimmed mobile number passes the SMS check.
        /// </summary>
        private RecipientCollection LoadRecipientForSMS(string ContactsFolderName)
        {
            // Created before the try, so an empty result set, or one where every mobile number
            // fails the check, gives an empty collection.
            RecipientCollection recipientCollection = new RecipientCollection();

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];
                Recipient p = null;
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    // Layout read below: columns 0 to 2 hold the names, column 3 the mobile number
                    // and column 4 the user code.
                    comm.CommandText = "LoadContactsForSMS";

                    comm.Parameters.Clear();

                    arParam[0] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[0].Value = ContactsFolderName;

                    comm.Parameters.Add(arParam[0]);

                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            // Trimmed before IsValidFor(SMS) reads it, so padding from the column
                            // does not change the outcome.
                            p.PhoneMobile = dr.GetString(3).Trim();
                            // Set before the filter, but only rows that pass IsValidFor(SMS) are
                            // kept, so every returned contact has this flag set.
                            p.HasMobilePhone = true;
                            p.UserCode = dr.GetString(4);

                            // Rows rejected here are dropped without logging, so the collection
                            // can be shorter than the result set.
                            if (p.IsValidFor(MessageType.SMS))
                            {
                                recipientCollection.Add(p);
                            }
                            p = null;
                        }
                    }
                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                Log.Write("LoadRecipientForSMS", ex.ToString());
                throw new Exception("Errore in LoadRecipientForSMS", ex);
            }

            return recipientCollection;
        }

        /// <summary>
        /// Fax candidates for one folder. The fax number is trimmed, and only rows that pass the
        /// fax check are kept. HasFaxNumber is not set on these objects.
        /// </summary>
        private RecipientCollection LoadRecipientForFAX(string ContactsFolderName)
        {
            RecipientCollection recipientCollection = new RecipientCollection();

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];
                Recipient p = null;
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.CommandText = "LoadContactsForFax";

                    comm.Parameters.Clear();

                    arParam[0] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[0].Value = ContactsFolderName;

                    comm.Parameters.Add(arParam[0]);

                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            // Layout: names at 0 to 2, fax at 3 and user code at 4. Only the fax
                            // is trimmed.
                            p.Fax = dr.GetString(3).Trim();
                            p.UserCode = dr.GetString(4);

                            // Kept objects carry only names, fax and user code. Every other
                            // property stays as a new Recipient leaves it.
                            if (p.IsValidFor(MessageType.Fax))
                            {
                                recipientCollection.Add(p);
                            }
                            p = null;
                        }
                    }
                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                // This loader logs and wraps under the procedure name LoadContactsForFax rather
                // than under the method name.
                Log.Write("LoadContactsForFax", ex.ToString());
                throw new Exception("Errore in LoadContactsForFax", ex);
            }

            return recipientCollection;
        }

        /// <summary>
        /// Phone candidates for one folder. Both numbers are loaded, and the filter uses the
        /// MobilePhone rule. Column 5 holds the user code in this layout.
        /// </summary>
        private RecipientCollection LoadRecipientForPhone(string ContactsFolderName)
        {
            RecipientCollection recipientCollection = new RecipientCollection();

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];
                Recipient p = null;
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();

                    comm.Connection = conn;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.CommandText = "LoadContactsForPhone";

                    comm.Parameters.Clear();

                    arParam[0] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);

                    arParam[0].Value = ContactsFolderName;

                    comm.Parameters.Add(arParam[0]);

                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            // Both numbers are trimmed before the check. Neither HasHomePhone nor
                            // HasMobilePhone is set, so those flags keep their initial values on
                            // the returned objects.
                            p.PhoneHome = dr.GetString(3).Trim();
                            p.PhoneMobile = dr.GetString(4).Trim();
                            // The user code sits at column 5 because this layout carries one more
                            // phone column than the SMS and fax layouts.
                            p.UserCode = dr.GetString(5);

                            if (p.IsValidFor(MessageType.MobilePhone))
                            {
                                recipientCollection.Add(p);
                            }
                            p = null;
                        }
                    }
                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                Log.Write("LoadRecipientForSMS", ex.ToString());
                throw new Exception("Errore in LoadRecipientForSMS", ex);
            }

            return recipientCollection;
        }

        /// <summary>
        /// Letter candidates for one folder. All five address parts are trimmed before the Letter
        /// check, so a value made only of spaces counts as empty there. Column 8 holds the user
        /// code.
        /// </summary>
        private RecipientCollection LoadRecipientForLetter(string ContactsFolderName)
        {
            RecipientCollection recipientCollection = new RecipientCollection();

            try
            {
                SqlParameter[] arParam = new SqlParameter[1];
                Recipient p = null;
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = new SqlCommand();
                    comm.Connection = conn;
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.CommandText = "LoadContactsForLetter";
                    comm.Parameters.Clear();
                    arParam[0] = new SqlParameter("@CodiceRubrica", SqlDbType.VarChar, 50);
                    arParam[0].Value = ContactsFolderName;
                    comm.Parameters.Add(arParam[0]);
                    conn.Open();

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            p = new Recipient();
                            p.FirstName = dr.GetString(0);
                            p.LastName = dr.GetString(1);
                            p.CompanyName = dr.GetString(2);
                            p.Address = dr.GetString(3).Trim();
                            p.Zip = dr.GetString(4).Trim();
                            p.City = dr.GetString(5).Trim();
                            p.State = dr.GetString(6).Trim();
                            p.Country = dr.GetString(7).Trim();
                            p.UserCode = dr.GetString(8);
                            // This path uses Recipient's own Letter rule, while the lazy loaders
                            // and the searches judge addresses with IsValidAddress. These are
                            // separate checks, and IsValidAddress ignores the zip. HasValidAddress
                            // is not set on these objects.
                            if (p.IsValidFor(MessageType.Letter))
                            {
                                recipientCollection.Add(p);
                            }

                            p = null;
                        }
                    }
                    conn.Close();
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                Log.Write("LoadRecipientForSMS", ex.ToString());
                throw new Exception("Errore in LoadRecipientForSMS", ex);
            }

            return recipientCollection;
        }

        #endregion
    }
}
