/*
 * Gives the data classes three helpers: Query, QueryList and Execute. QueryList builds on Query
 * and hands each row to a mapper the caller supplies, through a DataRowReader. Execute returns the
 * count of affected rows. No fields are kept between calls, so subclasses need no setup and
 * Dispose has nothing to release, which lets callers wrap them in using blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Model;
using MySqlConnector;

namespace Dao
{
    /// <summary>
    /// Runs SQL against the database of Config; values go in as @p0, @p1, … in their order.
    /// Each call opens and closes its own pooled connection.
    /// </summary>
    public abstract class DaoBase : IDisposable
    {
        private static MySqlConnection Open()
        {
            ConfigEntity config = Config.GetConfigInfoSingle();
            // The connection string is rebuilt from the appSettings values that
            // GetConfigInfoSingle reads on each call.
            MySqlConnection connection = new MySqlConnection("Server=" + config.DbHosts + ";Database=" + config.DbName + ";User ID=" + config.DbUserName + ";Password=" + config.DbPassWord + ";Charset=utf8;");
            connection.Open();
            return connection;
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, object[] args)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
            {
                // A C# null is bound as DBNull, so the SQL sees NULL; the index i gives the
                // parameter its @pN name, so argument order must follow the placeholders.
                command.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            }
            return command;
        }

        protected DataTable Query(string sql, params object[] args)
        {
            using (MySqlConnection connection = Open())
            using (MySqlDataReader reader = Command(connection, sql, args).ExecuteReader())
            {
                DataTable table = new DataTable();
                // Load reads the whole result before the reader and connection are disposed, so
                // the returned table stays usable after the connection closes.
                table.Load(reader);
                return table;
            }
        }

        /// <summary>Each row of the query, as read makes it.</summary>
        protected List<T> QueryList<T>(Func<DataRowReader, T> read, string sql, params object[] args)
        {
            List<T> list = new List<T>();
            foreach (DataRow row in Query(sql, args).Rows)
            {
                // Rows are mapped after Query has closed its connection; each row gets its own
                // DataRowReader, where NULL columns read as empty values.
                list.Add(read(new DataRowReader(row)));
            }
            return list;
        }

        protected int Execute(string sql, params object[] args)
        {
            using (MySqlConnection connection = Open())
            {
                // The affected row count is returned; callers treat a value above zero as success.
                return Command(connection, sql, args).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Empty because no connection outlives a single call.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
