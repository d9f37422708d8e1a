// Stand-in for the PIM database on SQL Server, which can't run here. LINQ to SQL reaches it through
// DbProviderFactories under the invariant name System.Data.SqlServerCe.3.5 when the connection
// string names a .sdf file (see README). Every statement is handed to SQLite (Mono.Data.Sqlite)
// with the [pim]. schema prefix taken out; "exec [pim].[Name] @Arg = @p0, ..." runs the query kept
// in the database's own [Procedure] table. Only what LINQ to SQL calls does work.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Only CreateConnection is overridden here. The SqlCeProviderFactory of SQL Server Compact
    /// also creates commands, parameters and the other provider objects, whose base
    /// DbProviderFactory methods return null.
    /// </summary>
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Sqlite = new SqliteConnection();

        public override string ConnectionString
        {
            get { return Sqlite.ConnectionString; }
            set { Sqlite.ConnectionString = value; }
        }

        public override ConnectionState State { get { return Sqlite.State; } }
        /// <summary>
        /// These three properties throw here, while the SQL Server Compact connection returns the
        /// database file, the data source and the server version.
        /// </summary>
        public override string Database { get { throw new NotSupportedException(); } }
        public override string DataSource { get { throw new NotSupportedException(); } }
        public override string ServerVersion { get { throw new NotSupportedException(); } }

        public override void Open()
        {
            Sqlite.Open();
        }

        public override void Close()
        {
            Sqlite.Close();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(this);
        }

        /// <summary>
        /// Opening a transaction always throws here, while SQL Server Compact supports
        /// transactions.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Sqlite.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex Exec = new Regex(@"^\s*exec\s+\[([^\]]+)\]\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Argument = new Regex(@"@(\w+)\s*=\s*(@\w+)");
        private static readonly Regex Name = new Regex(@"@\w+");
        private SqlCeConnection _connection;
        private readonly SqliteParameterCollection _parameters = new SqliteCommand().Parameters;

        internal SqlCeCommand(SqlCeConnection connection)
        {
            _connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (SqlCeConnection)value; }
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqliteParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(ToSqlite().ExecuteReader(behavior));
        }

        /// <summary>
        /// The statement as SQLite runs it: a procedure call becomes the procedure's query, with
        /// each argument bound under its own name and every other name that the query uses bound
        /// to NULL.
        /// </summary>
        private SqliteCommand ToSqlite()
        {
            // SQL Server Compact has neither schemas nor stored procedures. Here the [pim]. prefix
            // is dropped, and an exec call is replaced by the query stored under that name in the
            // [Procedure] table. Arguments are bound by name, and every other parameter the query
            // uses is bound to NULL.
            var text = Regex.Replace(CommandText, @"\[pim\]\.", "", RegexOptions.IgnoreCase);
            var command = _connection.Sqlite.CreateCommand();
            var exec = Exec.Match(text);
            if (!exec.Success)
            {
                command.CommandText = text;
                foreach (SqliteParameter p in _parameters)
                    command.Parameters.Add(new SqliteParameter(p.ParameterName, ToSqlite(p.Value)));
                return command;
            }
            command.CommandText = "select [Body] from [Procedure] where [Name] = @name";
            command.Parameters.Add(new SqliteParameter("@name", exec.Groups[1].Value));
            var body = command.ExecuteScalar() as string;
            if (body == null) throw new InvalidOperationException("No procedure " + exec.Groups[1].Value);
            command.CommandText = body;
            command.Parameters.Clear();
            var arguments = Argument.Matches(exec.Groups[2].Value).Cast<Match>()
                .ToDictionary(m => "@" + m.Groups[1].Value, m => _parameters[m.Groups[2].Value].Value, StringComparer.OrdinalIgnoreCase);
            foreach (var name in Name.Matches(body).Cast<Match>().Select(m => m.Value).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                object value;
                arguments.TryGetValue(name, out value);
                command.Parameters.Add(new SqliteParameter(name, ToSqlite(value)));
            }
            return command;
        }

        private static object ToSqlite(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is Guid) return value.ToString();
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return value;
        }

        /// <summary>
        /// ExecuteNonQuery and ExecuteScalar throw here, while the SQL Server Compact command runs
        /// the statement.
        /// </summary>
        public override int ExecuteNonQuery()
        {
            throw new NotSupportedException();
        }

        public override object ExecuteScalar()
        {
            throw new NotSupportedException();
        }

        public override void Prepare()
        {
            throw new NotSupportedException();
        }

        public override void Cancel()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// LINQ to SQL casts every reader to this type and reads each member with the getter of the
    /// member's type, so each getter converts the value that SQLite holds.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader _reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public override int FieldCount { get { return _reader.FieldCount; } }
        public override bool IsClosed { get { return _reader.IsClosed; } }
        public override string GetName(int ordinal) { return _reader.GetName(ordinal); }
        public override bool Read() { return _reader.Read(); }
        public override bool NextResult() { return _reader.NextResult(); }
        public override void Close() { _reader.Close(); }
        public override bool IsDBNull(int ordinal) { return _reader.IsDBNull(ordinal); }
        public override object GetValue(int ordinal) { return _reader.GetValue(ordinal); }

        public override string GetString(int ordinal)
        {
            return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override int GetInt32(int ordinal)
        {
            return Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override bool GetBoolean(int ordinal)
        {
            return Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture) != 0;
        }

        public override decimal GetDecimal(int ordinal)
        {
            return Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            var value = GetValue(ordinal);
            return value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        public override Guid GetGuid(int ordinal)
        {
            var value = GetValue(ordinal);
            if (value is Guid) return (Guid)value;
            var bytes = value as byte[];
            return bytes != null ? new Guid(bytes) : new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// These members throw here. The SQL Server Compact reader supports them, for example
        /// GetOrdinal, the indexers, GetInt64 and GetDouble.
        /// </summary>
        public override int RecordsAffected { get { throw new NotSupportedException(); } }
        public override bool HasRows { get { throw new NotSupportedException(); } }
        public override int Depth { get { throw new NotSupportedException(); } }
        public override object this[int ordinal] { get { throw new NotSupportedException(); } }
        public override object this[string name] { get { throw new NotSupportedException(); } }
        public override int GetOrdinal(string name) { throw new NotSupportedException(); }
        public override Type GetFieldType(int ordinal) { throw new NotSupportedException(); }
        public override string GetDataTypeName(int ordinal) { throw new NotSupportedException(); }
        public override byte GetByte(int ordinal) { throw new NotSupportedException(); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { throw new NotSupportedException(); }
        public override char GetChar(int ordinal) { throw new NotSupportedException(); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { throw new NotSupportedException(); }
        public override double GetDouble(int ordinal) { throw new NotSupportedException(); }
        public override float GetFloat(int ordinal) { throw new NotSupportedException(); }
        public override short GetInt16(int ordinal) { throw new NotSupportedException(); }
        public override long GetInt64(int ordinal) { throw new NotSupportedException(); }
        public override int GetValues(object[] values) { throw new NotSupportedException(); }
        public override System.Collections.IEnumerator GetEnumerator() { throw new NotSupportedException(); }
    }
}
