/*
 * Opens a connection to the database file and keeps it open for the object's lifetime. When the
 * file did not exist, it creates the file and runs the embedded schema script through the same
 * connection. Each public query method locks the connection object, so only one command runs at a
 * time. Each of them builds its command through Command, which binds the arguments by position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;

namespace SmsService.DBControl.Connection
{
    /// <summary>
    /// One open connection to a SQL Server Compact file, shared by the service's threads. The file is created
    /// with the schema (Schema.sql) when it does not exist yet. Parameters are named @p0, @p1, ... in the order
    /// given.
    /// </summary>
    public class SQLCEConnection : IDisposable
    {
        private readonly SqlCeConnection _conn;

        public SQLCEConnection(string file)
        {
            string connectionString = "Data Source=" + file;
            // Checked before CreateDatabase, because afterwards the file exists; the result also
            // decides, after Open, whether the schema runs.
            bool create = !File.Exists(file);
            if (create)
            {
                using (var engine = new SqlCeEngine(connectionString))
                {
                    engine.CreateDatabase();
                }
            }
            _conn = new SqlCeConnection(connectionString);
            _conn.Open();
            if (create)
            {
                using (var schema = new StreamReader(typeof(SQLCEConnection).Assembly.GetManifestResourceStream("Schema.sql")))
                {
                    foreach (var statement in schema.ReadToEnd().Split(';'))
                    {
                        // Each piece between semicolons runs as its own statement; blank pieces,
                        // such as the one after the final ';', are skipped.
                        if (statement.Trim().Length > 0)
                            ExecQuery(statement);
                    }
                }
            }
        }

        public bool IsConnected()
        {
            return _conn.State == ConnectionState.Open;
        }

        /// <summary>
        /// Every row as text; dates in the invariant culture, NULL as null.
        /// </summary>
        public List<string[]> ExecReader(string sql, params object[] parameters)
        {
            lock (_conn)
            {
                using (var cmd = Command(sql, parameters))
                using (var reader = cmd.ExecuteReader())
                {
                    var rows = new List<string[]>();
                    while (reader.Read())
                    {
                        var row = new string[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                        rows.Add(row);
                    }
                    return rows;
                }
            }
        }

        public int ExecQuery(string sql, params object[] parameters)
        {
            lock (_conn)
            {
                using (var cmd = Command(sql, parameters))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs an INSERT and returns the identity it created.
        /// </summary>
        public int ExecInsert(string sql, params object[] parameters)
        {
            // The lock covers both the insert and the identity query, so another thread's insert
            // cannot change the identity in between. Monitor locks are reentrant, so the lock
            // taken again inside ExecQuery does not block.
            lock (_conn)
            {
                ExecQuery(sql, parameters);
                using (var cmd = Command("SELECT @@IDENTITY", new object[0]))
                {
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }

        private SqlCeCommand Command(string sql, object[] parameters)
        {
            var cmd = new SqlCeCommand(sql, _conn);
            // For example, ExecQuery("UPDATE t SET a=@p0 WHERE id=@p1", x, 7) binds x to @p0 and 7
            // to @p1.
            for (int i = 0; i < parameters.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, parameters[i]);
            return cmd;
        }

        public void Dispose()
        {
            _conn.Dispose();
        }
    }
}
