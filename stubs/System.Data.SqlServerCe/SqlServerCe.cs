// Stand-in for System.Data.SqlServerCe: SQL Server Compact runs only on Windows. The members that
// SQLCEConnection calls hand on to SQLite through Mono.Data.Sqlite; only the SQL Server Compact forms that
// the project's SQL uses are rewritten: TOP(n), OFFSET n ROWS FETCH NEXT m ROWS ONLY, IDENTITY(1,1) and
// @@IDENTITY. Text columns (NVARCHAR(n)) get COLLATE NOCASE, so that text compares as SQL Server Compact's
// default collation does: case-insensitively ('admin' = 'Admin').
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : Exception
    {
        public SqlCeException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class SqlCeEngine : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            var file = new SqliteConnectionStringBuilder(_connectionString).DataSource;
            if (File.Exists(file))
                throw new SqlCeException("The database file already exists: " + file, null);
            SqliteConnection.CreateFile(file);
        }

        public void Dispose()
        {
        }
    }

    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteCommand _command;

        internal SqlCeParameterCollection(SqliteCommand command)
        {
            _command = command;
        }

        public void AddWithValue(string name, object value)
        {
            _command.Parameters.AddWithValue(name, value ?? DBNull.Value);
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SqliteCommand _command;

        public SqlCeCommand(string sql, SqlCeConnection connection)
        {
            _command = new SqliteCommand(Rewrite(sql), connection.Inner);
            Parameters = new SqlCeParameterCollection(_command);
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return Run(() => _command.ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            return Run(() => _command.ExecuteScalar());
        }

        public DbDataReader ExecuteReader()
        {
            return Run(() => _command.ExecuteReader());
        }

        public void Dispose()
        {
            _command.Dispose();
        }

        private static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        /// <summary>
        /// "select top(1) a from t order by a" becomes "select a from t order by a LIMIT 1"; "... OFFSET 10 ROWS
        /// FETCH NEXT 5 ROWS ONLY" becomes "... LIMIT 5 OFFSET 10"; "INT IDENTITY(1,1) PRIMARY KEY" becomes
        /// "INTEGER PRIMARY KEY"; @@IDENTITY becomes last_insert_rowid(); "NVARCHAR(100)" becomes
        /// "NVARCHAR(100) COLLATE NOCASE".
        /// </summary>
        internal static string Rewrite(string sql)
        {
            const RegexOptions ci = RegexOptions.IgnoreCase;
            var top = Regex.Match(sql, @"\bTOP\s*\(?\s*(\d+)\s*\)?", ci);
            if (top.Success)
                sql = sql.Remove(top.Index, top.Length).TrimEnd(' ', ';') + " LIMIT " + top.Groups[1].Value;
            sql = Regex.Replace(sql, @"\bOFFSET\s+(\S+)\s+ROWS\s+FETCH\s+NEXT\s+(\S+)\s+ROWS\s+ONLY", "LIMIT $2 OFFSET $1", ci);
            sql = Regex.Replace(sql, @"\b\w+\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", ci);
            sql = Regex.Replace(sql, @"\bNVARCHAR\s*\(\s*\d+\s*\)", "$0 COLLATE NOCASE", ci);
            return Regex.Replace(sql, "@@IDENTITY", "last_insert_rowid()", ci);
        }
    }
}
