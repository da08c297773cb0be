// Replacement for SQL Server LocalDB (can't be had here): the System.Data.SqlClient classes that
// POSRest calls, compiled into the program, handing on to SQLite through Mono.Data.Sqlite. The
// AttachDbFilename file of the connection string is the SQLite file. Only the T-SQL that the
// program sends is translated: dbo.sysobjects/object_id, sys.Tables and a trailing comma before ')'.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        /// <summary>
        /// Only AttachDbFilename is read, and every other setting in the connection string is
        /// ignored. SqlConnection uses those settings to reach the server.
        /// </summary>
        public SqlConnection(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"AttachDbFilename\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
            Inner = new SqliteConnection("Data Source=" + m.Groups[1].Value.Trim());
        }

        public ConnectionState State => Inner.State;

        /// <summary>
        /// A failure to open becomes a SqlException that carries only SQLite's message. The real
        /// exception also gives the server's error number and details.
        /// </summary>
        public void Open()
        {
            try { Inner.Open(); }
            catch (SqliteException e) { throw new SqlException(e.Message); }
        }

        public void Close() => Inner.Close();
        public void Dispose() => Inner.Dispose();
    }

    public class SqlException : Exception
    {
        public SqlException(string message) : base(message) { }
    }

    public class SqlParameterCollection
    {
        internal readonly SqliteParameterCollection Inner;
        internal SqlParameterCollection(SqliteParameterCollection inner) { Inner = inner; }

        public SqliteParameter AddWithValue(string parameterName, object value) => Inner.AddWithValue(parameterName, value);
    }

    public class SqlCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;

        /// <summary>T-SQL's "IF @@TRANCOUNT > 0 ROLLBACK": SQLite refuses a rollback with no transaction open.</summary>
        readonly bool rollbackIfOpen;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            rollbackIfOpen = Regex.IsMatch(cmdText, @"^IF\s+@@TRANCOUNT\s*>\s*0\s+ROLLBACK", RegexOptions.IgnoreCase);
            Inner = new SqliteCommand(Translate(cmdText), connection?.Inner);
            Parameters = new SqlParameterCollection(Inner.Parameters);
        }

        public SqlParameterCollection Parameters { get; }

        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"FROM\s+dbo\.sysobjects\s+where\s+id\s*=\s*object_id\((@\w+)\)",
                "FROM sqlite_master WHERE type = 'table' AND lower('[dbo].[' || name || ']') = lower($1)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^IF\s+@@TRANCOUNT\s*>\s*0\s+", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bsys\.Tables\b", "(SELECT name FROM sqlite_master WHERE type = 'table')", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @",\s*\)\s*$", ")");
        }

        T Run<T>(Func<T> call)
        {
            try { return call(); }
            catch (SqliteException e) { throw new SqlException(e.Message); }
        }

        public int ExecuteNonQuery() => Run(() =>
        {
            try { return Inner.ExecuteNonQuery(); }
            catch (SqliteException) when (rollbackIfOpen) { return 0; }
        });

        /// <summary>COUNT(*) comes back from SQLite as long; SQL Server gives int, which the callers cast to.</summary>
        public object ExecuteScalar() => Run(() => Inner.ExecuteScalar() is long n && n <= int.MaxValue && n >= int.MinValue ? (object)(int)n : Inner.ExecuteScalar());

        public SqlDataReader ExecuteReader() => Run(() => new SqlDataReader(Inner.ExecuteReader()));

        public void Dispose() => Inner.Dispose();
    }

    public class SqlDataReader : IDisposable
    {
        readonly SqliteDataReader inner;
        internal SqlDataReader(SqliteDataReader inner) { this.inner = inner; }

        public bool Read() => inner.Read();
        public object this[string name] => inner[name];
        public object GetValue(int i) => inner.GetValue(i);
        public void Dispose() => inner.Dispose();
    }

    public class SqlDataAdapter
    {
        public SqlDataAdapter(string selectCommandText, SqlConnection connection)
        {
            SelectCommand = new SqlCommand(selectCommandText, connection);
        }

        public SqlCommand SelectCommand { get; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            try { return new SqliteDataAdapter(SelectCommand.Inner).Fill(dataSet, srcTable); }
            catch (SqliteException e) { throw new SqlException(e.Message); }
        }

    }

    public class SqlCommandBuilder
    {
        public string QuoteIdentifier(string unquotedIdentifier) => "[" + unquotedIdentifier.Replace("]", "]]") + "]";
    }
}
