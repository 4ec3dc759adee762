// Stand-in for Jet (Microsoft.Jet.OLEDB.4.0), which exists only on Windows, and for
// System.Data.OleDb, whose classes are empty shells under Mono. Compiled into the
// program off Windows only (src/MeldeBex.csproj). It hands every command on to SQLite
// (Microsoft.Data.Sqlite) on the file named by the connection string's Data Source,
// translating only the Jet that the program sends: SELECT TOP n, SELECT @@IDENTITY, and
// the CREATE TABLE that OleDbHelper.cmdCreateTable writes.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : SqliteConnection
    {
        /// <summary>
        /// Only Data Source is kept and Provider and other keys are dropped, whereas the real
        /// OleDbConnection passes them to the provider.
        /// </summary>
        public OleDbConnection(string connectionString)
            : base("Data Source=" + new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"])
        {
        }
    }

    public sealed class OleDbParameter : SqliteParameter
    {
        public OleDbParameter(string name, object value)
            : base(name, value ?? DBNull.Value)
        {
        }
    }

    public sealed class OleDbException : DbException
    {
        public OleDbException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public sealed class OleDbCommand : SqliteCommand
    {
        private DbDataReader _reader;

        public override string CommandText
        {
            get { return base.CommandText; }
            set { base.CommandText = Translate(value); }
        }

        /// <summary>Jet to SQLite: SELECT TOP n (one level), SELECT @@IDENTITY and OleDbHelper's CREATE TABLE.</summary>
        internal static string Translate(string sql)
        {
            if (sql == null) return sql;
            sql = Regex.Replace(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", "SELECT $2 LIMIT $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"^\s*SELECT\s+@@IDENTITY\s*$", "SELECT last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"autoincrement\(1,1\) not null", "integer primary key autoincrement", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @",\s*CONSTRAINT\s+\[[^\]]+\]\s+PRIMARY\s+KEY\s*\(\[[^\]]+\]\)", string.Empty, RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"default NOW\(\)", "default CURRENT_TIMESTAMP", RegexOptions.IgnoreCase);
        }

        private static T Jet<T>(Func<T> run)
        {
            try
            {
                return run();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        public override int ExecuteNonQuery()
        {
            return Jet(() => base.ExecuteNonQuery());
        }

        /// <summary>Jet answers COUNT and MAX as Int32.</summary>
        public override object ExecuteScalar()
        {
            object v = Jet(() => base.ExecuteScalar());
            return v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue ? (object)(int)(long)v : v;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return _reader = Jet(() => base.ExecuteDbDataReader(behavior));
        }

        /// <summary>DBHelperBase disposes the command while its reader is still read: the reader closes it.</summary>
        protected override void Dispose(bool disposing)
        {
            if (_reader == null || _reader.IsClosed)
            {
                base.Dispose(disposing);
            }
        }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
    }

    public sealed class OleDbCommandBuilder : DbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            DataAdapter = adapter;
        }

        /// <summary>
        /// Empty here; the real OleDbCommandBuilder sets each parameter's type from the schema row.
        /// </summary>
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return "@p" + parameterOrdinal;
        }

        protected override string GetParameterName(string parameterName)
        {
            return "@" + parameterName;
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return "@p" + parameterOrdinal;
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
        }
    }
}
