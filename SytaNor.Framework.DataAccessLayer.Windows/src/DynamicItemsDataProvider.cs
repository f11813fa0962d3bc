/*
 * Reads and writes per-user dynamic field values through stored procedures. Each call opens its
 * own SQL connection from the connection string fetched once at construction. Update and Insert
 * send the same three values (user code, field name, value) and differ only in the procedure they
 * run. The two Get overloads read rows back, let DynamicContacsDataProvider build each item from
 * its field name, and then copy the row's user code and value onto it. Every method catches all
 * exceptions, so a caller learns of a failure only through a "KO" Result, an EmptyDynamicItem or
 * an empty collection.
 */
namespace SytaNor.Framework.DataAccessLayer.Windows
{
    #region Using Directives

    using System;

    using System.Data;
    using System.Data.SqlClient;

    using SytaNor.Framework.EntitiesAndCollections.Collections;
    using SytaNor.Framework.EntitiesAndCollections.Entities;
    using SytaNor.Framework.Utility;
    using SytaNor.Framework.Utility.Database;


    #endregion

    public class DynamicItemsDataProvider : ISytaNorDynamicItemsDataProvider
    {
        #region Private Members

        /// <summary>
        /// Read once in the constructor and reused by every method. Each call builds a new
        /// SqlConnection from it, so no connection stays open between calls.
        /// </summary>
        private string _connectionString = string.Empty;

        #endregion

        #region Constructors

        public DynamicItemsDataProvider()
        {
            _connectionString = ConnectionString.Get();
        }

        #endregion

        #region ISytaNorDynamicItemsDataProvider implementation

        /// <summary>
        /// Runs UpdateRubricaDinamica with the item's user code, field name and value. The result
        /// is "OK" whenever the procedure runs without an exception, because the row count from
        /// ExecuteNonQuery is not read. Any exception, including one from a null item, becomes a
        /// "KO" Result whose Description holds the full exception text.
        /// </summary>
        public Result Update(DynamicItem item)
        {
            Result result = null;
            try
            {
                SqlParameter[] prm = new SqlParameter[3];
                SqlCommand cmdDH = null;
                using (SqlConnection connectionDH = new SqlConnection(_connectionString))
                {
                    cmdDH = new SqlCommand();
                    cmdDH.Connection = connectionDH;
                    cmdDH.CommandType = CommandType.StoredProcedure;
                    // Verbo da eseguire.
                    cmdDH.CommandText = "UpdateRubricaDinamica";
                    cmdDH.Parameters.Clear();
                    // The declared sizes are 50 for the user code and 100 each for the field name
                    // and value, and they are sent with the parameters.
                    prm[0] = new SqlParameter("@CodiceUtente", SqlDbType.VarChar, 50);
                    prm[0].Value = item.UserCode;
                    prm[1] = new SqlParameter("@NomeCampo", SqlDbType.VarChar, 100);
                    prm[1].Value = item.FieldName;
                    prm[2] = new SqlParameter("@Valore", SqlDbType.VarChar, 100);
                    prm[2].Value = item.Value;
                    cmdDH.Parameters.Add(prm[0]);
                    cmdDH.Parameters.Add(prm[1]);
                    cmdDH.Parameters.Add(prm[2]);
                    // Opened only once all parameters are set. If Open or the call throws, the
                    // using block still disposes the connection before the catch runs.
                    connectionDH.Open();
                    cmdDH.ExecuteNonQuery();
                    connectionDH.Close();
                }
                result = new Result("OK");
                return result;
            }

            catch (Exception ex)
            {
                result = new Result("KO");
                result.Description = ex.ToString();
                return result;
            }
        }

        /// <summary>
        /// Same steps and error handling as Update, but it runs InsertRubricaDinamica. Any database
        /// error raised by the procedure comes back as "KO" rather than as an exception.
        /// </summary>
        public Result Insert(DynamicItem item)
        {
            Result result = null;
            try
            {
                SqlParameter[] prm = new SqlParameter[3];
                SqlCommand cmdDH = null;
                using (SqlConnection connectionDH = new SqlConnection(_connectionString))
                {
                    cmdDH = new SqlCommand();
                    cmdDH.Connection = connectionDH;
                    cmdDH.CommandType = CommandType.StoredProcedure;
                    // Verbo da eseguire.
                    cmdDH.CommandText = "InsertRubricaDinamica";
                    cmdDH.Parameters.Clear();
                    prm[0] = new SqlParameter("@CodiceUtente", SqlDbType.VarChar, 50);
                    prm[0].Value = item.UserCode;
                    prm[1] = new SqlParameter("@NomeCampo", SqlDbType.VarChar, 100);
                    prm[1].Value = item.FieldName;
                    prm[2] = new SqlParameter("@Valore", SqlDbType.VarChar, 100);
                    prm[2].Value = item.Value;
                    cmdDH.Parameters.Add(prm[0]);
                    cmdDH.Parameters.Add(prm[1]);
                    cmdDH.Parameters.Add(prm[2]);
                    connectionDH.Open();
                    cmdDH.ExecuteNonQuery();
                    connectionDH.Close();
                }
                result = new Result("OK");
                return result;
            }

            catch (Exception ex)
            {
                result = new Result("KO");
                result.Description = ex.ToString();
                return result;
            }
        }

        /// <summary>
        /// Looks up a field by name and uses only the first row returned. With no row, the caller
        /// gets the plain DynamicItem created at the top. On any exception, it gets an
        /// EmptyDynamicItem instead, so the two cases differ by type.
        /// </summary>
        public DynamicItem Get(string FieldName)
        {
            DynamicItem item = new DynamicItem();
            DynamicContacsDataProvider DynamicProvider = new DynamicContacsDataProvider();
            try
            {
                SqlCommand cmdDH = null;
                SqlParameter[] parameters = new SqlParameter[1];
                using (SqlConnection connectionDH = new SqlConnection(_connectionString))
                {
                    cmdDH = new SqlCommand();
                    cmdDH.Connection = connectionDH;
                    cmdDH.CommandType = CommandType.StoredProcedure;
                    // Verbo da eseguire.
                    cmdDH.CommandText = "GetRubricaDinamicaFromNomeCampo";
                    cmdDH.Parameters.Clear();
                    parameters[0] = new SqlParameter("@NomeCampo", SqlDbType.VarChar, 100);
                    parameters[0].Value = FieldName;
                    cmdDH.Parameters.Add(parameters[0]);
                    connectionDH.Open();
                    using (SqlDataReader dr = cmdDH.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // The item built by GetFromDynamicContacts replaces the default one,
                            // and its UserCode and Value are then overwritten from this row. A
                            // DBNull column becomes an empty string through ToString.
                            item = DynamicProvider.GetFromDynamicContacts(dr["NomeCampo"].ToString());
                            item.UserCode = dr["CodiceUtente"].ToString();
                            item.Value = dr["Valore"].ToString();
                        }
                    }
                    connectionDH.Close();

                }
                return item;
            }
            catch(Exception)
            {
                item = new EmptyDynamicItem();
                return item;
            }
        }

        /// <summary>
        /// Returns the valid dynamic items stored for the user's code. The Recipient is cast to
        /// User to reach UserCode, so a Recipient of another type throws inside the try and yields
        /// an empty collection.
        /// </summary>
        public DynamicItemCollection Get(Recipient User)
        {
            DynamicItemCollection collection = new DynamicItemCollection();
            DynamicContacsDataProvider DynamicProvider=new DynamicContacsDataProvider();
            try
            {
                DynamicItem item = null;
                SqlCommand cmdDH = null;
                SqlParameter[] parameters = new SqlParameter[1];
                using (SqlConnection connectionDH = new SqlConnection(_connectionString))
                {
                    cmdDH = new SqlCommand();
                    cmdDH.Connection = connectionDH;
                    cmdDH.CommandType = CommandType.StoredProcedure;
                    // Verbo da eseguire.
                    cmdDH.CommandText = "GetRubricaDinamicaFromCodiceUtente";
                    cmdDH.Parameters.Clear();
                    parameters[0] = new SqlParameter("@CodiceUtente", SqlDbType.VarChar, 50);
                    parameters[0].Value = ((global::SytaNor.Framework.EntitiesAndCollections.Entities.User)User).UserCode;
                    cmdDH.Parameters.Add(parameters[0]);
                    connectionDH.Open();
                    using (SqlDataReader dr = cmdDH.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            item = DynamicProvider.GetFromDynamicContacts(dr["NomeCampo"].ToString());
                            item.UserCode = dr["CodiceUtente"].ToString();
                            item.Value = dr["Valore"].ToString();
                            // Rows whose item fails IsValid are dropped, so the collection can
                            // hold fewer items than the procedure returned.
                            if (item.IsValid().Validated)
                            {
                                collection.Add(item);
                            }
                            item = null;
                        }
                    }
                    connectionDH.Close();
                }
                return collection;
            }
            catch(Exception)
            {
                // Cleared so that items read before the failure are not handed back. A failure
                // therefore looks the same to the caller as a user with no valid fields.
                collection.Clear();
                return collection;
            }
        }
        #endregion
    }
}
