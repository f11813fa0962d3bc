/*
 * Stores and reads per-user field/value pairs in the SQLite table RubricaDinamica, keyed by user
 * code and field name. Update works as an upsert: it first looks for a matching row, then either
 * rewrites its Valore or hands the item to Insert. Both Get overloads read rows and rebuild each
 * item from a DynamicContacsDataProvider template looked up by field name, then overwrite its user
 * code and value from the row. Every method uses the connection string read once by the
 * constructor. Errors raised inside the try blocks are not thrown on: writes report them as a "KO"
 * Result, and reads return an EmptyDynamicItem or an empty collection.
 */
using System;
using System.Data;
using System.Data.SQLite;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility.Database;
using DynamicContacsDataProvider = SytaNor.Framework.DataAccessLayer.Windows.DynamicContacsDataProvider;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
  public class DynamicItemsDataProvider : ISytaNorDynamicItemsDataProvider
  {
    /// <summary>
    /// Set once by the constructor from ConnectionString.Get and passed to every SQLiteHelper call
    /// in this class.
    /// </summary>
    private string _connectionString = string.Empty;

    public DynamicItemsDataProvider()
    {
      _connectionString = ConnectionString.Get();
    }

    #region IDynamicItemsDataProvider Members

    public Result Update(DynamicItem item)
    {
      Result result = null;

      try
      {
        // Only whether a row exists matters here: the scalar is the NomeCampo of a matching row,
        // or null when none matches.
        string sql = "SELECT NomeCampo FROM RubricaDinamica WHERE CodiceUtente =  @CodiceUtente AND  NomeCampo = @NomeCampo";

        SQLiteParameter[] sqlParameters = new SQLiteParameter[2];
        sqlParameters[0] = new SQLiteParameter("@CodiceUtente", DbType.String, 50);
        sqlParameters[0].Value = item.UserCode;
        sqlParameters[1] = new SQLiteParameter("@NomeCampo", DbType.String, 100);
        sqlParameters[1].Value = item.FieldName;

        Object objField = SQLiteHelper.ExecuteScalar(_connectionString, sql, sqlParameters);

        // A matching row yields a string, so the row is updated; null (no row) or DBNull fails
        // both tests, and the item is inserted as a new field.
        if(objField is String || !String.IsNullOrEmpty(objField as String))
        {
          // Esiste...
          sql = "UPDATE  RubricaDinamica";
          sql += "	SET Valore = @Valore";
          sql += " WHERE CodiceUtente =  @CodiceUtente";
          sql += " AND  NomeCampo = @NomeCampo";

          sqlParameters = new SQLiteParameter[3];
          sqlParameters[0] = new SQLiteParameter("@CodiceUtente", DbType.String, 50);
          sqlParameters[0].Value = item.UserCode;
          sqlParameters[1] = new SQLiteParameter("@NomeCampo", DbType.String, 100);
          sqlParameters[1].Value = item.FieldName;
          sqlParameters[2] = new SQLiteParameter("@Valore", DbType.String, 100);
          sqlParameters[2].Value = item.Value;

          SQLiteHelper.ExecuteNonQuery(_connectionString, sql, sqlParameters);

          result = new Result("OK");
        }
        else
        {
          //Nuovo campo
          result = Insert(item);
        }

      }
      catch(Exception ex)
      {
        // Catches failures of the lookup or the update; errors in the Insert branch are already
        // caught inside Insert and come back as its own KO Result.
        result = new Result("KO");
        result.Description = ex.ToString();
      }

      return result;
    }

    /// <summary>
    /// Makes no existence check of its own; Update performs that check before delegating here.
    /// </summary>
    public Result Insert(DynamicItem item)
    {
      Result result = null;

      try
      {
        String sql = "INSERT INTO RubricaDinamica(CodiceUtente, NomeCampo, Valore)";
        sql += " VALUES(@CodiceUtente, @NomeCampo, @Valore)";

        SQLiteParameter[] sqlParameters = new SQLiteParameter[3];
        sqlParameters[0] = new SQLiteParameter("@CodiceUtente", DbType.String, 50);
        sqlParameters[0].Value = item.UserCode;
        sqlParameters[1] = new SQLiteParameter("@NomeCampo", DbType.String, 100);
        sqlParameters[1].Value = item.FieldName;
        sqlParameters[2] = new SQLiteParameter("@Valore", DbType.String, 100);
        sqlParameters[2].Value = item.Value;

        SQLiteHelper.ExecuteNonQuery(_connectionString, sql, sqlParameters);

        result = new Result("OK");
      }
      catch(Exception ex)
      {
        result = new Result("KO");
        result.Description = ex.ToString();
      }
      return result;
    }

    #endregion

    #region IItemsDataProvider Members

    /// <summary>
    /// Filters only by field name, so rows of every user match and only the first row read is
    /// returned; with no match the plain DynamicItem created first is returned, not an
    /// EmptyDynamicItem.
    /// </summary>
    public DynamicItem Get(string FieldName)
    {
      DynamicItem item = new DynamicItem();
      DynamicContacsDataProvider dp = new DynamicContacsDataProvider();

      try
      {
        string sql = "SELECT CodiceUtente, NomeCampo, Valore";
        sql += " FROM RubricaDinamica";
        sql += " WHERE NomeCampo = @NomeCampo";

        SQLiteParameter[] sqlPars = new SQLiteParameter[1];
        sqlPars[0] = new SQLiteParameter("@NomeCampo", DbType.String, 100);
        sqlPars[0].Value = FieldName;

        using(SQLiteDataReader sqlDR = SQLiteHelper.ExecuteReader(_connectionString, sql, sqlPars))
        {
          if(sqlDR.Read())
          {
            // The template for the field name supplies the item's other properties; user code and
            // value then come from the row.
            item = dp.GetFromDynamicContacts(sqlDR["NomeCampo"].ToString());
            item.UserCode = sqlDR["CodiceUtente"].ToString();
            item.Value = sqlDR["Valore"].ToString();
          }
        }
      }
      catch(Exception)
      {
        item = new EmptyDynamicItem();
      }

      return item;
    }

    /// <summary>
    /// Carica gli Items dell'utente
    /// </summary>
    /// <param name="User">Utente di cui caricare gli Items</param>
    /// <returns>DynamiItem Collection estratti </returns>
    public DynamicItemCollection Get(Recipient User)
    {
      DynamicItemCollection items = new DynamicItemCollection();
      DynamicContacsDataProvider dp = new DynamicContacsDataProvider();

      try
      {
        String sql = "SELECT CodiceUtente, NomeCampo, Valore";
        sql += "	FROM RubricaDinamica";
        sql += " WHERE CodiceUtente = @CodiceUtente";

        DynamicItem item = null;

        SQLiteParameter[] sqlPars = new SQLiteParameter[1];
        sqlPars[0] = new SQLiteParameter("@CodiceUtente", DbType.String, 50);

        ((SQLiteParameter)sqlPars[0]).Value = User.UserCode;
        using(SQLiteDataReader sqlDR = SQLiteHelper.ExecuteReader(_connectionString, sql, sqlPars))
        {
          while(sqlDR.Read())
          {
            item = dp.GetFromDynamicContacts(sqlDR["NomeCampo"].ToString());
            item.UserCode = sqlDR["CodiceUtente"].ToString();
            item.Value = sqlDR["Valore"].ToString();

            // Rows whose rebuilt item fails IsValid are skipped without any error.
            if(item.IsValid().Validated)
              items.Add(item);

            item = null;
          }
        }
      }
      catch(Exception)
      {
        // A failure mid-read discards the items already added, so the caller gets either every
        // valid row or an empty collection.
        items.Clear();
      }

      return items;
    }

    #endregion
  }
}
