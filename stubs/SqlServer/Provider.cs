// Stands in for SQL Server: a small ADO.NET provider (invariant name "SqlServerStandIn") that runs the
// library's T-SQL on PostgreSQL through Npgsql. Commands rewrite their text with TSqlRewriter just
// before they run; parameters are sent so that PostgreSQL coerces them as SQL Server would.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection() => new StandInConnection();
        public override DbCommand CreateCommand() => new StandInCommand();
        public override DbParameter CreateParameter() => new NpgsqlParameter();
        public override DbDataAdapter CreateDataAdapter() => new StandInDataAdapter();
        public override DbCommandBuilder CreateCommandBuilder() => new StandInCommandBuilder();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new NpgsqlConnectionStringBuilder();
    }

    public sealed class StandInConnection : DbConnection
    {
        public NpgsqlConnection Inner { get; }

        public StandInConnection() : this(new NpgsqlConnection()) { }
        public StandInConnection(string connectionString) : this(new NpgsqlConnection(connectionString)) { }
        public StandInConnection(NpgsqlConnection inner)
        {
            Inner = inner;
            Inner.StateChange += (s, e) => OnStateChange(e);
        }

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
        public override int ConnectionTimeout => Inner.ConnectionTimeout;
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        public override DataTable GetSchema() => Inner.GetSchema();
        public override DataTable GetSchema(string collectionName) => Inner.GetSchema(collectionName);
        public override DataTable GetSchema(string collectionName, string[] restrictionValues) => Inner.GetSchema(collectionName, restrictionValues);
        protected override DbProviderFactory DbProviderFactory => SqlServerStandInFactory.Instance;
        protected override DbTransaction BeginDbTransaction(IsolationLevel level) =>
            new StandInTransaction(this, Inner.BeginTransaction(level == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : level));
        protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };
        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        readonly StandInConnection connection;
        public NpgsqlTransaction Inner { get; }

        public StandInTransaction(StandInConnection connection, NpgsqlTransaction inner) { this.connection = connection; Inner = inner; }

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        protected override DbConnection DbConnection => connection;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();
        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class StandInCommand : DbCommand
    {
        StandInConnection connection;
        StandInTransaction transaction;
        string text = string.Empty;
        public NpgsqlCommand Inner { get; } = new NpgsqlCommand();

        public StandInCommand() { }
        public StandInCommand(string commandText, StandInConnection connection = null) { CommandText = commandText; Connection = connection; }

        public override string CommandText { get => text; set => text = value ?? string.Empty; }
        public override int CommandTimeout { get => Inner.CommandTimeout; set => Inner.CommandTimeout = value; }
        public override CommandType CommandType { get => Inner.CommandType; set => Inner.CommandType = value; }
        public override bool DesignTimeVisible { get => Inner.DesignTimeVisible; set => Inner.DesignTimeVisible = value; }
        public override UpdateRowSource UpdatedRowSource { get => Inner.UpdatedRowSource; set => Inner.UpdatedRowSource = value; }
        protected override DbParameterCollection DbParameterCollection => Inner.Parameters;

        protected override DbConnection DbConnection
        {
            get => connection;
            set
            {
                // A bare NpgsqlConnection is wrapped in a new StandInConnection, so reading
                // Connection back gives that wrapper rather than the object that was set, whereas
                // SqlCommand gives back the same object.
                connection = value as StandInConnection ?? (value is NpgsqlConnection n ? new StandInConnection(n) : null);
                if (value != null && connection == null) throw new ArgumentException("Not a SqlServerStandIn connection.");
                Inner.Connection = connection?.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set
            {
                transaction = value as StandInTransaction;
                if (value != null && transaction == null) throw new ArgumentException("Not a SqlServerStandIn transaction.");
                Inner.Transaction = transaction?.Inner;
            }
        }

        protected override DbParameter CreateDbParameter() => new NpgsqlParameter();
        public override void Cancel() => Inner.Cancel();
        public override void Prepare() { Ready(); Inner.Prepare(); }
        public override int ExecuteNonQuery() { Ready(); return Inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { Ready(); return Inner.ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { Ready(); return Inner.ExecuteReader(behavior); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }

        void Ready()
        {
            // Text commands run as the PostgreSQL text that TSqlRewriter.Rewrite makes, on every
            // execute or Prepare, unlike SqlCommand, which sends T-SQL unchanged; a
            // StoredProcedure command's name goes through as written.
            string sql = CommandType == CommandType.Text ? TSqlRewriter.Rewrite(text) : text;
            // Each "@name IS [NOT] NULL" is fixed to (1=1) or (1=0) from the parameter's value at
            // this call, where SQL Server tests the value on the server; a name with no matching
            // parameter stays as written.
            if (CommandType == CommandType.Text && Inner.Parameters.Count > 0 && sql.IndexOf(" IS ", StringComparison.OrdinalIgnoreCase) >= 0)
                sql = TSqlRewriter.BindNullTests(sql, name =>
                {
                    foreach (NpgsqlParameter p in Inner.Parameters)
                        if (string.Equals(p.ParameterName.TrimStart('@', ':'), name, StringComparison.OrdinalIgnoreCase))
                            return p.Value == null || p.Value is DBNull;
                    return null;
                });
            Inner.CommandText = sql;
            foreach (NpgsqlParameter p in Inner.Parameters) Coerce(p);
        }

        // Strings and NULLs go untyped, so that PostgreSQL reads them as it reads a literal in the text
        // (a date, a number, ...); bool goes as 0/1 (flags are smallint); numbers, DateTime, byte[] keep their type.
        static void Coerce(NpgsqlParameter p)
        {
            object v = p.Value;
            if (v == null || v is DBNull)
            {
                if (p.NpgsqlDbType == NpgsqlDbType.Boolean) p.NpgsqlDbType = NpgsqlDbType.Smallint;
                else if (IsText(p.NpgsqlDbType)) p.NpgsqlDbType = NpgsqlDbType.Unknown;
            }
            else if (v is bool b) { p.NpgsqlDbType = NpgsqlDbType.Smallint; p.Value = (short)(b ? 1 : 0); }
            else if (v is string || v is char || v is char[] || v is Guid)
            {
                // A Guid, char or char[] is sent as untyped text, where SqlClient would send a
                // Guid as uniqueidentifier.
                p.NpgsqlDbType = NpgsqlDbType.Unknown;
                if (!(v is string)) p.Value = v is char[] c ? new string(c) : v.ToString();
            }
            else if (v is byte[]) p.NpgsqlDbType = NpgsqlDbType.Bytea;
            else if (p.NpgsqlDbType == NpgsqlDbType.Boolean) { p.NpgsqlDbType = NpgsqlDbType.Smallint; p.Value = Convert.ToInt16(v); }
            else if (IsText(p.NpgsqlDbType) || p.NpgsqlDbType == NpgsqlDbType.Smallint && !(v is short)) p.ResetDbType();
        }

        static bool IsText(NpgsqlDbType t) =>
            t == NpgsqlDbType.Unknown || t == NpgsqlDbType.Text || t == NpgsqlDbType.Varchar || t == NpgsqlDbType.Char;
    }

    public sealed class StandInDataAdapter : DbDataAdapter
    {
        public StandInDataAdapter() { }
        public StandInDataAdapter(DbCommand selectCommand) { SelectCommand = selectCommand; }
        public StandInDataAdapter(string selectCommandText, DbConnection connection)
        {
            SelectCommand = new StandInCommand { CommandText = selectCommandText, Connection = connection };
        }

        public event EventHandler<RowUpdatingEventArgs> RowUpdating;
        public event EventHandler<RowUpdatedEventArgs> RowUpdated;
        protected override void OnRowUpdating(RowUpdatingEventArgs value) => RowUpdating?.Invoke(this, value);
        protected override void OnRowUpdated(RowUpdatedEventArgs value) => RowUpdated?.Invoke(this, value);
    }

    public sealed class StandInCommandBuilder : DbCommandBuilder
    {
        public StandInCommandBuilder() { }
        public StandInCommandBuilder(StandInDataAdapter adapter) { DataAdapter = adapter; }

        /// <summary>
        /// Empty here, so parameters keep the type taken from their values, whereas
        /// SqlCommandBuilder sets each parameter's type, size, precision and scale from the table's
        /// schema.
        /// </summary>
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, System.Data.StatementType statementType, bool whereClause) { }
        protected override string GetParameterName(int parameterOrdinal) => "@p" + parameterOrdinal;
        protected override string GetParameterName(string parameterName) => "@" + parameterName;
        protected override string GetParameterPlaceholder(int parameterOrdinal) => "@p" + parameterOrdinal;

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            var a = (StandInDataAdapter)adapter;
            if (a == DataAdapter) a.RowUpdating -= Handler;
            else a.RowUpdating += Handler;
        }

        void Handler(object sender, RowUpdatingEventArgs e) => RowUpdatingHandler(e);
    }
}
