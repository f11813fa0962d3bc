/*
 * Wraps the three ADO.NET execute calls so that each opens its own SQLiteConnection from the given
 * string, attaches the optional parameters and releases the connection when done. ExecuteNonQuery
 * and ExecuteScalar dispose the command and connection before returning or throwing. ExecuteReader
 * instead leaves the connection open inside the returned reader, so the caller must dispose the
 * reader. No state is kept between calls, so no two statements share a transaction.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
    /// <summary>
    /// Runs one statement on a connection of its own, opened from the given connection string.
    /// Parameters may be null when the statement takes none.
    /// </summary>
    public static class SQLiteHelper
    {
        /// <summary>
        /// The reader owns its connection: disposing the reader closes it.
        /// </summary>
        public static SQLiteDataReader ExecuteReader(string connectionString, string commandText, SQLiteParameter[] parameters)
        {
            SQLiteConnection connection = Open(connectionString);
            try
            {
                // CloseConnection ties the connection's lifetime to the reader's. This is the only
                // member that returns with its connection still open.
                return CreateCommand(connection, commandText, parameters).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // Reached when building or running the command fails. No reader exists then to
                // close the connection, so it is closed here before the exception is rethrown.
                connection.Close();
                throw;
            }
        }

        public static int ExecuteNonQuery(string connectionString, string commandText, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = Open(connectionString))
            using (SQLiteCommand command = CreateCommand(connection, commandText, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string connectionString, string commandText, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = Open(connectionString))
            using (SQLiteCommand command = CreateCommand(connection, commandText, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        private static SQLiteConnection Open(string connectionString)
        {
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            connection.Open();
            return connection;
        }

        private static SQLiteCommand CreateCommand(SQLiteConnection connection, string commandText, SQLiteParameter[] parameters)
        {
            SQLiteCommand command = new SQLiteCommand(commandText, connection);
            if (parameters != null)
            {
                // Null means the statement has no placeholders; otherwise the caller's parameter
                // objects are attached to this command as they are.
                command.Parameters.AddRange(parameters);
            }
            return command;
        }
    }
}
