/*
 * The database of the Share module. It takes the connection string named Share from the
 * application's configuration, with its providerName, through DbProviderFactories, so the same code
 * runs on whatever ADO.NET provider the host registers. A DataSet is saved table by table into the
 * database tables of the same names: each row by its state, every value as a parameter.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Common;

namespace DataAccess
{
    public class DataBase
    {
        public const string UPDATE_OVERWRITE = "UpdateDatasetOverwrite";

        // The columns of each database table, read once.
        private static readonly Dictionary<string, List<string>> dbColumns =
            new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        private static ConnectionStringSettings connectionSettings
        {
            get { return ConfigurationManager.ConnectionStrings["Share"]; }
        }

        private static DbProviderFactory factory
        {
            get { return DbProviderFactories.GetFactory(connectionSettings.ProviderName); }
        }

        /// <summary>An open connection; the caller disposes it.</summary>
        public IDbConnection GetConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionSettings.ConnectionString;
            connection.Open();
            return connection;
        }

        /// <summary>The date and time that a save stamps on its rows, to the second.</summary>
        public DateTime GetEntrydt()
        {
            DateTime now = DateTime.Now;
            return now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
        }

        public DbCommand getSqlStringCommand(string sql)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandText = sql;
            return command;
        }

        public void addInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public DataSet ExecuteDataset(IDbConnection connection, CommandType commandType, string sql)
        {
            DataSet ds = new DataSet();
            fill(createCommand(connection, null, commandType, sql), ds, "Table");
            return ds;
        }

        public DataSet ExecuteDataset(IDbTransaction transaction, CommandType commandType, string sql)
        {
            DataSet ds = new DataSet();
            fill(createCommand(transaction.Connection, transaction, commandType, sql), ds, "Table");
            return ds;
        }

        /// <summary>The first column of the first row, or null when there is no row.</summary>
        public object ExecuteScalar(IDbConnection connection, CommandType commandType, string sql)
        {
            return createCommand(connection, null, commandType, sql).ExecuteScalar();
        }

        public object ExecuteScalar(IDbTransaction transaction, CommandType commandType, string sql)
        {
            return createCommand(transaction.Connection, transaction, commandType, sql).ExecuteScalar();
        }

        public int ExecuteNonQuery(IDbConnection connection, CommandType commandType, string sql)
        {
            return createCommand(connection, null, commandType, sql).ExecuteNonQuery();
        }

        public int ExecuteNonQuery(IDbTransaction transaction, CommandType commandType, string sql)
        {
            return createCommand(transaction.Connection, transaction, commandType, sql).ExecuteNonQuery();
        }

        /// <summary>Runs the statement inside the transaction, with its parameters given as name, value, ...</summary>
        public int ExecuteNonQuery(IDbTransaction transaction, string sql, params object[] parameters)
        {
            IDbCommand command = createCommand(transaction.Connection, transaction, CommandType.Text, sql);
            addParameters(command, parameters);
            return command.ExecuteNonQuery();
        }

        public int ExecuteNonQuery(IDbConnection connection, DbCommand command)
        {
            command.Connection = (DbConnection)connection;
            return command.ExecuteNonQuery();
        }

        /// <summary>Fills the table tableName of ds; a command without a connection gets its own.</summary>
        public void FillDataset(IDbCommand command, DataSet ds, string tableName)
        {
            if (command.Connection != null)
            {
                fill(command, ds, tableName);
                return;
            }
            using (IDbConnection connection = GetConnection())
            {
                command.Connection = connection;
                fill(command, ds, tableName);
                command.Connection = null;
            }
        }

        public void FillDataset(IDbConnection connection, CommandType commandType, string sql, DataSet ds, string[] tableNames)
        {
            fill(createCommand(connection, null, commandType, sql), ds, tableNames[0]);
        }

        /// <summary>Fills every table of ds that has the column idField with its live rows of that id.</summary>
        public void FillDatasetByID(DataSet ds, IDbConnection connection, string idField, string id)
        {
            foreach (DataTable table in ds.Tables)
            {
                if (!table.Columns.Contains(idField))
                {
                    continue;
                }
                string sql = "SELECT * FROM " + table.TableName + " WHERE " + idField + " = @id"
                    + (table.Columns.Contains("R") ? " AND R = 0" : string.Empty);
                IDbCommand command = createCommand(connection, null, CommandType.Text, sql);
                addParameter(command, "@id", id);
                fill(command, ds, table.TableName);
            }
        }

        /// <summary>Stamps who saves: UN on new rows, UC on changed ones, and the branch where it is blank.</summary>
        public void prepareDsForUpdation(DataSet ds, string masterTable, EntryEnum entry)
        {
            foreach (DataTable table in ds.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        setIfPresent(row, "UN", Settings.userInfo.userName);
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        setIfPresent(row, "UC", Settings.userInfo.userName);
                    }
                    else
                    {
                        continue;
                    }
                    if (table.Columns.Contains("PhID") && row["PhID"].ToString() == string.Empty)
                    {
                        row["PhID"] = Settings.companyInfo.ActivePHID;
                    }
                }
            }
        }

        /// <summary>Adds the save's row to the DataSet's logmast table, where it has one.</summary>
        public void TrackUpdate(DataSet ds, EntryEnum entry, IDbTransaction transaction, string masterTable, string idField)
        {
            if (!ds.Tables.Contains("logmast"))
            {
                return;
            }
            string id = ds.Tables[masterTable].Rows[0][idField].ToString();
            DataRow log = ds.Tables["logmast"].NewRow();
            log["LogMastID"] = BusinessRules.BusinessHelper.NewPrimaryID("logmast");
            log["TableName"] = ds.Tables[masterTable].TableName;
            log["KeyID"] = id;
            log["EntryType"] = (int)entry;
            log["logdesc"] = entry + " " + ds.Tables[masterTable].TableName + " " + id;
            log["EDt"] = GetEntrydt();
            log["UN"] = Settings.userInfo.userName;
            ds.Tables["logmast"].Rows.Add(log);
        }

        public void UpdateDataset(DataSet ds, EntryEnum entry, IDbTransaction transaction, string masterTable, string idField)
        {
            UpdateDataset(ds, entry, transaction);
        }

        /// <summary>
        /// Saves every table of ds into the database table of the same name inside the transaction:
        /// new rows are inserted (or, with ExtendedProperties[UpdateDatasetOverwrite], written over a
        /// row that exists), changed rows updated and deleted rows marked removed (R = 1). Then the
        /// DataSet takes its changes as saved.
        /// </summary>
        public void UpdateDataset(DataSet ds, EntryEnum entry, IDbTransaction transaction)
        {
            bool overwrite = Convert.ToBoolean(ds.ExtendedProperties[UPDATE_OVERWRITE] ?? false);
            foreach (DataTable table in ds.Tables)
            {
                saveTable(table, transaction, overwrite);
            }
            ds.AcceptChanges();
        }

        /// <summary>
        /// Keeps the saved record for the head office: the master's id and the DataSet as XML go
        /// into HOData inside the transaction, to be sent from there.
        /// </summary>
        public void UpdateDataForHO(DataSet ds, EntryEnum entry, IDbTransaction transaction, string masterTable, string idField)
        {
            keepForHO(transaction, ds.Tables[masterTable].TableName, ds.Tables[masterTable].Rows[0][idField].ToString(), entry, ds, GetEntrydt());
        }

        /// <summary>Saves ds without the business checks, in its own transaction; the first table is the master.</summary>
        public void postanyway(DataSet ds, EntryEnum entry)
        {
            DataTable master = ds.Tables[0];
            string idField = master.PrimaryKey[0].ColumnName;
            using (IDbConnection connection = GetConnection())
            {
                IDbTransaction transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
                Utility.FillLink(ds, master.TableName, idField, GetEntrydt());
                prepareDsForUpdation(ds, master.TableName, entry);
                TrackUpdate(ds, entry, transaction, master.TableName, idField);
                UpdateDataset(ds, entry, transaction, master.TableName, idField);
                UpdateDataForHO(ds, entry, transaction, master.TableName, idField);
                transaction.Commit();
            }
        }

        /// <summary>The table that keeps the log of photo, signature and fingerprint changes.</summary>
        public string PhotoLog
        {
            get { return "PhotoLog"; }
        }

        /// <summary>The name of the main database (the photo data may be in its _P database).</summary>
        public string getDataBaseName()
        {
            using (IDbConnection connection = GetConnection())
            {
                return connection.Database;
            }
        }

        /// <summary>
        /// Saves the rows of a DataSet that a query returned, without the bookkeeping of a post: each
        /// table into the database table of its name, by row state, keyed by its column TableName + Id.
        /// </summary>
        public void updateDataSetDirect(DataSet ds, EntryEnum entry, IDbTransaction transaction)
        {
            UpdateDataset(ds, entry, transaction);
        }

        /// <summary>
        /// Writes master data that the head office sent into this database, in one transaction: each
        /// row of each table over the row of the same key, or as a new row.
        /// </summary>
        public void MergeMasterData(DataSet ds)
        {
            using (IDbConnection connection = GetConnection())
            {
                IDbTransaction transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
                foreach (DataTable table in ds.Tables)
                {
                    table.AcceptChanges();
                    foreach (DataRow row in table.Rows)
                    {
                        row.SetAdded();
                    }
                    saveTable(table, transaction, true);
                }
                transaction.Commit();
            }
            ds.AcceptChanges();
        }

        /// <summary>
        /// Keeps a saved record of photo data (photo, signature, fingerprint) for the head office, in
        /// HOData of the database that the transaction is on (the _P database when the photo data is
        /// kept apart); sendDataPForHO moves it on from there.
        /// </summary>
        public void UpdateDataPForHO(DataSet ds, EntryEnum entry, IDbTransaction transaction, string masterTable, string idField)
        {
            UpdateDataForHO(ds, entry, transaction, masterTable, idField);
        }

        /// <summary>
        /// Keeps the log entry of a photo data change for the head office: the logged DataSet (the
        /// values before the change) under the log table and the log entry's id, in HOData.
        /// </summary>
        public void UpdatePhotoSignForHO(DataSet logDs, DataSet ds, string logId, string logTable, EntryEnum entry, IDbTransaction transaction,
            string edt, string ucId, string factTable, string logDesc)
        {
            keepForHO(transaction, logTable, logId, entry, logDs, Convert.ToDateTime(edt));
        }

        // A record for the head office in HOData: the table and key it is of, and the DataSet as XML.
        private void keepForHO(IDbTransaction transaction, string tableName, string key, EntryEnum entry, DataSet ds, DateTime edt)
        {
            IDbCommand command = createCommand(transaction.Connection, transaction, CommandType.Text,
                "INSERT INTO HOData (HODataID, TableName, KeyID, EntryType, Data, EDt, Sent) VALUES (@id, @table, @key, @entry, @data, @edt, 0)");
            addParameter(command, "@id", BusinessRules.BusinessHelper.NewPrimaryID("HOData"));
            addParameter(command, "@table", tableName);
            addParameter(command, "@key", key);
            addParameter(command, "@entry", (int)entry);
            addParameter(command, "@data", ds.GetXml());
            addParameter(command, "@edt", edt);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs on its own thread after a save of photo data. When the photo data is kept in the _P
        /// database, moves its records waiting there for the head office into HOData of the main
        /// database, which the head office takes them from; in one database they are there already.
        /// A failure leaves the records waiting for the next run.
        /// </summary>
        public void sendDataPForHO()
        {
            if (Settings.softwareInfo.IsPDataInSameDB != 0)
            {
                return;
            }
            try
            {
                using (IDbConnection main = GetConnection())
                using (IDbConnection photo = GetConnection())
                {
                    photo.ChangeDatabase(main.Database + "_P");
                    DataSet waiting = ExecuteDataset(photo, CommandType.Text, "SELECT * FROM HOData WHERE Sent = 0");
                    waiting.Tables[0].TableName = "HOData";
                    IDbTransaction transaction = main.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (DataRow row in waiting.Tables[0].Rows)
                    {
                        row.SetAdded();
                    }
                    saveTable(waiting.Tables[0], transaction, true);
                    transaction.Commit();
                    foreach (DataRow row in waiting.Tables[0].Rows)
                    {
                        IDbCommand command = createCommand(photo, null, CommandType.Text, "UPDATE HOData SET Sent = 1 WHERE HODataID = @key");
                        addParameter(command, "@key", row["HODataID"]);
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void saveTable(DataTable table, IDbTransaction transaction, bool overwrite)
        {
            string key = table.PrimaryKey.Length > 0 ? table.PrimaryKey[0].ColumnName : table.TableName + "Id";
            List<string> columns = new List<string>();
            foreach (string column in getDbColumns(table.TableName, transaction))
            {
                if (table.Columns.Contains(column) && string.Compare(column, key, true) != 0)
                {
                    columns.Add(column);
                }
            }
            foreach (DataRow row in table.Rows)
            {
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        if (overwrite && exists(table.TableName, key, row[key], transaction))
                        {
                            update(table.TableName, key, row, columns, transaction);
                        }
                        else
                        {
                            insert(table.TableName, key, row, columns, transaction);
                        }
                        break;
                    case DataRowState.Modified:
                        update(table.TableName, key, row, columns, transaction);
                        break;
                    case DataRowState.Deleted:
                        IDbCommand command = createCommand(transaction.Connection, transaction, CommandType.Text,
                            "UPDATE " + table.TableName + " SET R = 1 WHERE " + key + " = @key");
                        addParameter(command, "@key", row[key, DataRowVersion.Original]);
                        command.ExecuteNonQuery();
                        break;
                }
            }
        }

        private void insert(string tableName, string key, DataRow row, List<string> columns, IDbTransaction transaction)
        {
            IDbCommand command = createCommand(transaction.Connection, transaction, CommandType.Text, string.Empty);
            string names = key;
            string values = "@p";
            addParameter(command, "@p", row[key]);
            for (int i = 0; i < columns.Count; i++)
            {
                names += ", " + columns[i];
                values += ", @p" + i;
                addParameter(command, "@p" + i, row[columns[i]]);
            }
            command.CommandText = "INSERT INTO " + tableName + " (" + names + ") VALUES (" + values + ")";
            command.ExecuteNonQuery();
        }

        private void update(string tableName, string key, DataRow row, List<string> columns, IDbTransaction transaction)
        {
            IDbCommand command = createCommand(transaction.Connection, transaction, CommandType.Text, string.Empty);
            List<string> sets = new List<string>();
            for (int i = 0; i < columns.Count; i++)
            {
                sets.Add(columns[i] + " = @p" + i);
                addParameter(command, "@p" + i, row[columns[i]]);
            }
            addParameter(command, "@key", row[key]);
            command.CommandText = "UPDATE " + tableName + " SET " + string.Join(", ", sets.ToArray()) + " WHERE " + key + " = @key";
            command.ExecuteNonQuery();
        }

        private bool exists(string tableName, string key, object id, IDbTransaction transaction)
        {
            IDbCommand command = createCommand(transaction.Connection, transaction, CommandType.Text,
                "SELECT COUNT(*) FROM " + tableName + " WHERE " + key + " = @key");
            addParameter(command, "@key", id);
            return Convert.ToInt32(command.ExecuteScalar()) > 0;
        }

        private List<string> getDbColumns(string tableName, IDbTransaction transaction)
        {
            lock (dbColumns)
            {
                List<string> columns;
                if (!dbColumns.TryGetValue(tableName, out columns))
                {
                    columns = new List<string>();
                    IDbCommand command = createCommand(transaction.Connection, transaction, CommandType.Text,
                        "SELECT * FROM " + tableName + " WHERE 1 = 0");
                    using (IDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            columns.Add(reader.GetName(i));
                        }
                    }
                    dbColumns[tableName] = columns;
                }
                return columns;
            }
        }

        private static void setIfPresent(DataRow row, string column, object value)
        {
            if (row.Table.Columns.Contains(column))
            {
                row[column] = value;
            }
        }

        private IDbCommand createCommand(IDbConnection connection, IDbTransaction transaction, CommandType commandType, string sql)
        {
            IDbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandType = commandType;
            command.CommandText = sql;
            return command;
        }

        /// <summary>The rows of the query, with its parameters given as name, value, ...</summary>
        internal static DataSet query(string sql, params object[] parameters)
        {
            DataBase db = new DataBase();
            using (IDbConnection connection = db.GetConnection())
            {
                IDbCommand command = db.createCommand(connection, null, CommandType.Text, sql);
                addParameters(command, parameters);
                DataSet ds = new DataSet();
                db.fill(command, ds, "Table");
                return ds;
            }
        }

        /// <summary>The first value of the query; null when there is no row or the value is NULL.</summary>
        internal static object scalar(string sql, params object[] parameters)
        {
            DataTable table = query(sql, parameters).Tables[0];
            return table.Rows.Count == 0 || table.Rows[0][0] == DBNull.Value ? null : table.Rows[0][0];
        }

        /// <summary>Adds the parameters given as name, value, ...</summary>
        private static void addParameters(IDbCommand command, object[] parameters)
        {
            for (int i = 0; i < parameters.Length; i += 2)
            {
                addParameter(command, (string)parameters[i], parameters[i + 1]);
            }
        }

        internal static void addParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        private void fill(IDbCommand command, DataSet ds, string tableName)
        {
            DbDataAdapter adapter = factory.CreateDataAdapter();
            adapter.SelectCommand = (DbCommand)command;
            adapter.Fill(ds, tableName);
        }
    }
}
