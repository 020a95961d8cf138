/*
 * Wraps OleDb access to a database whose connection string is set on each instance, and adds
 * static helpers for XML files and for joining two in-memory tables. Each database method opens
 * its own connection inside a using block, so nothing is shared between calls. SELECT text is
 * built by concatenating the table name with the caller's clauses. The Boolean methods catch every
 * exception, put its message in the ref error string and return false; the private Query, Update
 * and Delete helpers let exceptions rise to them. LoadData stores the table name in DataSetName,
 * which DeleteAllData later reads back to find its table, and SaveData and DeleteAllData push the
 * row changes already recorded in the DataSet.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace SHARE.AGENT
{
    /// <summary>
    /// SQL Server資料庫操作元件
    /// </summary>
    public class OleDBAgent
    {
        /// <summary>
        /// Every instance method except ExcuteCommend uses this value; ExcuteCommend takes its own
        /// string. Set it through SetConnectionStr, or directly, before loading or saving.
        /// </summary>
        public string ConnectionString = String.Empty;
        public OleDBAgent()
        {
        }
        public void SetConnectionStr(String Con)
        {
            this.ConnectionString = Con;
        }
        private String GetConnectionStr()
        {
            return ConnectionString;
        }
        /// <summary>
        /// 裝入資料
        /// </summary>
        /// <param name="DS">異動後回傳的DataSet</param>
        /// <param name="tablename">Table Name</param>
        /// <param name="WhererQueryString">加入的查詢條件</param>
        /// <param name="OrderQueryString">加入的排序語法</param>
        /// <param name="Err">錯誤訊息(非物件)</param>
        /// <returns>成功與否(T/F)</returns>        
        public Boolean LoadData(ref DataSet DS, String tablename, String WhererQueryString, String OrderQueryString, ref String Err)
        {
            try
            {
                Err = String.Empty;
                String connectionString = GetConnectionStr();
                // Example: tablename Orders, condition ID>1 and order ID give "select * from
                // Orders  where ID>1  Order by ID", with two spaces before each keyword.
                String queryString = "select * from " + tablename;
                // Pass String.Empty to leave a clause out. A null value is not equal to
                // String.Empty, so the keyword would still be appended, with nothing after it.
                if (WhererQueryString != String.Empty)
                    queryString = queryString + "  where " + WhererQueryString;
                if (OrderQueryString != String.Empty)
                    queryString = queryString + "  Order by " + OrderQueryString;
                DS = QueryRows(connectionString, queryString, tablename);
                // DeleteAllData relies on this name to rebuild the SELECT for the same table.
                DS.DataSetName = tablename;
                return true;
            }
            catch (Exception e)
            {
                Err = e.Message;
                return false;
            }
        }
        public Boolean LoadDataByQryStr(ref DataSet DS, String QryStr, ref String Err)
        {
            try
            {
                Err = String.Empty;
                String connectionString = GetConnectionStr();
                // No table name is given to Fill here, so the result table is named Table.
                DS = QueryRowsWithNoTableName(connectionString, QryStr);
                return true;
            }
            catch (Exception e)
            {
                Err = e.Message;
                return false;
            }
        }
        public Boolean LoadDataByQryStr(ref DataSet DS, String QryStr, String tablename, ref String Err)
        {
            try
            {
                Err = String.Empty;
                String connectionString = GetConnectionStr();
                // The result table is named tablename, and the query text is used exactly as
                // given.
                DS = QueryRowsWithTableName(connectionString, tablename, QryStr);
                return true;
            }
            catch (Exception e)
            {
                Err = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 執行SQL指令
        /// </summary>
        /// <param name="Sql">SQL指令</param>
        /// <param name="scon">連線字串</param>
        /// <param name="ErrDsc">若有錯誤時回傳之訊息</param>
        /// <returns></returns>
        public Boolean ExcuteCommend(String Sql, String scon, ref String ErrDsc)
        {
            try
            {
                // This uses the scon argument, not the instance's ConnectionString. The using
                // blocks close the connection and command whether or not the statement throws.
                using (OleDbConnection conn = new OleDbConnection(scon))
                {
                    using (OleDbCommand comm = new OleDbCommand(Sql, conn))
                    {
                        comm.CommandType = CommandType.Text;
                        conn.Open();
                        comm.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // ErrDsc is set only on failure; on success it keeps whatever value the caller
                // passed in.
                ErrDsc = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 裝入所有Table清單
        /// </summary>
        /// <param name="dt">Table清單</param>
        /// <param name="Err">若有錯誤時回傳之訊息</param>
        /// <returns></returns>
        public Boolean LoadDataTableList(ref DataTable dt, ref String Err)
        {
            try
            {
                Err = String.Empty;
                String connectionString = GetConnectionStr();
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    // The restriction array follows the Tables schema order: catalog, schema,
                    // table name, table type. Only the fourth is set, so only entries of type
                    // TABLE are listed, leaving out views and system tables.
                    dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                                   new object[] { null, null, null, "TABLE" });
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                Err = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 存回台DataSet
        /// </summary>
        /// <param name="DS">資料建構集</param>
        /// <param name="tablename">Table Name</param>
        /// <param name="Err">若有錯誤時回傳之訊息</param>
        /// <returns></returns>
        public Boolean SaveData(ref DataSet DS, String tablename, ref String Err)
        {
            try
            {
                Err = String.Empty;
                String connectionString = GetConnectionStr();
                String queryString = "select * from " + tablename;
                // The SELECT covers every column of the table, so the command builder can generate
                // matching INSERT, UPDATE and DELETE statements for the changed rows in DS.
                UpdateRows(connectionString, queryString, ref DS, tablename);
                return true;
            }
            catch (Exception e)
            {
                Err = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 將DataSet存成XML File
        /// </summary>
        /// <param name="DS">資料建構集</param>
        /// <param name="filename">檔名</param>
        /// <param name="Err">若有錯誤時回傳之訊息</param>
        /// <returns></returns>
        public static Boolean SaveDataToXML(ref DataSet DS, String filename, ref String Err)
        {
            try
            {
                Err = String.Empty;
                // Example: filename Cust gives the base directory followed by XML\Cust.xml. The
                // XML folder must already exist, because nothing here creates it.
                String fliePath = AppDomain.CurrentDomain.BaseDirectory + "XML\\" + filename + ".xml";
                //Write Info to Xml File
                WriteFileFunction(fliePath, DS.GetXml());
                return true;
            }
            catch (Exception e)
            {
                Err = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 讀取XML File
        /// </summary>
        /// <param name="DS">資料建構集</param>
        /// <param name="filename">檔名</param>
        /// <param name="Err">若有錯誤時回傳之訊息</param>
        /// <returns></returns>
        public static Boolean LoadDataFromToXML(ref DataSet DS, String filename, ref String Err)
        {
            try
            {
                Err = String.Empty;
                String fliePath = AppDomain.CurrentDomain.BaseDirectory + "XML\\" + filename + ".xml";
                DS = new DataSet();
                // The file is read with the system default encoding, the same one
                // WriteFileFunction writes with, so files written by SaveDataToXML can be read
                // back.
                sr = new StreamReader(fliePath, System.Text.Encoding.Default);
                DS.ReadXml(sr);
                sr.Close();
                return true;
            }
            catch (Exception e)
            {
                Err = e.Message;
                // If the StreamReader constructor threw, sr still holds its previous value on this
                // thread. That is either null or an earlier reader that has already been closed.
                if (sr != null)
                    sr.Close();
                return false;
            }
        }

        /// <summary>
        /// ThreadStatic gives each thread its own reader and writer field, starting as null, so
        /// calls on different threads do not overwrite each other's stream.
        /// </summary>
        [ThreadStatic]
        static StreamReader sr;
        [ThreadStatic]
        static StreamWriter sw;
        /// <summary>
        /// 寫檔功能
        /// </summary>
        /// <param name="FILE_PATH_NAME">檔案名稱</param>
        /// <param name="MSG">訊息</param>
        public static void WriteFileFunction(String FILE_PATH_NAME, String MSG)
        {
            try
            {

                // The existing file is deleted and then opened with append set to false, so
                // afterwards it holds only MSG.
                if (File.Exists(FILE_PATH_NAME))
                {
                    File.Delete(FILE_PATH_NAME);
                }
                sw = new StreamWriter(FILE_PATH_NAME, false, System.Text.Encoding.Default);
                sw.Write(MSG);
                sw.Close();
            }
            catch (Exception)
            {
                if (sw != null)
                    sw.Close();
                // The writer is closed before the exception is rethrown, and the bare throw keeps
                // the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 清除資料
        /// </summary>
        /// <param name="DS">資料建構集</param>
        /// <param name="Err">若有錯誤時回傳之訊息</param>
        /// <returns></returns>
        public Boolean DeleteAllData(ref DataSet DS, ref String Err)
        {
            try
            {
                Err = String.Empty;
                String connectionString = GetConnectionStr();
                // The table name comes from DataSetName as set by LoadData. A DataSet loaded any
                // other way must have DataSetName set to the target table.
                String tablename = DS.DataSetName;
                String queryString = "select * from " + tablename;
                DeleteRows(connectionString, queryString, ref DS, tablename);
                return true;
            }
            catch (Exception e)
            {
                Err = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 連接兩個DataTable
        /// </summary>
        /// <param name="FatherTable">主Table</param>
        /// <param name="ChildTable">子Table</param>
        /// <param name="Relations">關聯條件</param>
        /// <returns></returns>
        public static DataTable Jion2DataTables(String NewDataTableName, DataTable FatherTable, DataTable ChildTable, String Relations)
        {
            // The join is done in memory. A combined table is built with every column of both
            // inputs, filled with their rows, and then filtered by Relations.
            DataTable TempDT = new DataTable();
            TempDT.TableName = "TempTable";
            //第一個Table欄位
            String TableName1 = FatherTable.TableName.Replace("[", "").Replace("]", "");
            for (int i = 0; i < FatherTable.Columns.Count; i++)
            {
                String ColName = FatherTable.Columns[i].ToString();
                Type tp = FatherTable.Columns[i].DataType;
                DataColumn column = new DataColumn(TableName1 + "." + ColName, tp);
                // Only the parent columns copy MaxLength; the child columns keep the default.
                column.MaxLength = FatherTable.Columns[i].MaxLength;
                TempDT.Columns.Add(column);
            }
            TableName1 = ChildTable.TableName.Replace("[", "").Replace("]", "");
            for (int i = 0; i < ChildTable.Columns.Count; i++)
            {
                String ColName = ChildTable.Columns[i].ToString();
                Type tp = ChildTable.Columns[i].DataType;
                DataColumn column = new DataColumn(TableName1 + "." + ColName, tp);
                TempDT.Columns.Add(column);
            }
            //插入連接後的資料
            int TotelColumnCount = TempDT.Columns.Count;
            int TableColumnLength = FatherTable.Columns.Count;
            // With no child rows, each parent row is copied and the child columns stay DBNull.
            // When both tables are empty, this branch adds no rows and the result has only the
            // columns.
            if (ChildTable.Rows.Count == 0)
            {
                for (int i = 0; i < FatherTable.Rows.Count; i++)
                {
                    DataRow row = TempDT.NewRow();
                    for (int j = 0; j < TotelColumnCount; j++)
                    {
                        if (j < TableColumnLength)
                        {
                            row[j] = FatherTable.Rows[i][j];
                        }
                    }
                    TempDT.Rows.Add(row);
                }
            }
            else if (FatherTable.Rows.Count == 0)
            {
                // With no parent rows, each child row fills only the columns after the parent
                // ones, offset by TableColumnLength. For example, with 3 parent columns, child
                // column 0 goes to combined column 3.
                for (int k = 0; k < ChildTable.Rows.Count; k++)
                {
                    DataRow row = TempDT.NewRow();
                    for (int j = TableColumnLength; j < TotelColumnCount; j++)
                    {
                        row[j] = ChildTable.Rows[k][j - TableColumnLength];
                    }
                    TempDT.Rows.Add(row);
                }
            }
            else
            {
                // Otherwise every parent row is paired with every child row. For example, 2 parent
                // rows and 3 child rows give 6 combined rows before filtering.
                for (int i = 0; i < FatherTable.Rows.Count; i++)
                {
                    for (int k = 0; k < ChildTable.Rows.Count; k++)
                    {
                        DataRow row = TempDT.NewRow();
                        for (int j = 0; j < TotelColumnCount; j++)
                        {
                            if (j < TableColumnLength)
                            {
                                row[j] = FatherTable.Rows[i][j];
                            }
                            else
                            {
                                row[j] = ChildTable.Rows[k][j - TableColumnLength];
                            }
                        }
                        TempDT.Rows.Add(row);
                    }
                }
            }
            //找出需要的關聯資料
            Relations = Relations.Trim().Replace("[", "").Replace("]", "");
            // Brackets are stripped from Relations first, so its names match the bracket-free
            // column names. Select keeps only the rows the expression accepts, and an empty
            // expression keeps them all.
            DataRow[] rows = TempDT.Select(Relations);
            //針對新的名稱，建立新的Table
            DataTable dt;
            // Clone copies the column layout without rows. The result therefore has the combined
            // columns and only the selected rows, each added as a copy of its values.
            dt = TempDT.Clone();
            //將資料設定到新的Table
            dt.TableName = NewDataTableName.Trim();
            foreach (DataRow row in rows)
            {
                dt.Rows.Add(row.ItemArray);
            }
            return dt;
        }

        /// <summary>
        /// 裝入Query
        /// </summary>
        /// <param name="connectionString">連線字串</param>
        /// <param name="queryString">Select字串</param>
        /// <param name="tableName">Table Name</param>
        /// <returns>DataSet</returns>
        private static DataSet QueryRows(String connectionString, String queryString, String tableName)
        {
            DataSet dataSet = new DataSet();
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                dataAdapter.SelectCommand = new OleDbCommand(queryString, connection);
                OleDbCommandBuilder commandBuilder = new OleDbCommandBuilder(dataAdapter);
                connection.Open();
                // The filled table is named tableName, the same name LoadData then uses as
                // DataSetName.
                dataAdapter.Fill(dataSet, tableName);
                connection.Close();
            }
            return dataSet;
        }
        private DataSet QueryRowsWithNoTableName(String connectionString, String queryString)
        {
            DataSet dataSet = new DataSet();
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                dataAdapter.SelectCommand = new OleDbCommand(queryString, connection);
                OleDbCommandBuilder commandBuilder = new OleDbCommandBuilder(dataAdapter);
                connection.Open();
                dataAdapter.Fill(dataSet);
                connection.Close();
            }
            return dataSet;
        }
        /// <summary>
        /// 裝入Query
        /// </summary>
        /// <param name="connectionString">連線字串</param>
        /// <param name="tablename"></param>
        /// <param name="queryString">Select字串</param>
        /// <returns>DataSet</returns>
        private DataSet QueryRowsWithTableName(String connectionString, String tablename, String queryString)
        {
            DataSet dataSet = new DataSet();
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                // Opening before Fill keeps the connection open across the fill; otherwise Fill
                // would open and close the connection itself.
                connection.Open();
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                dataAdapter.SelectCommand = new OleDbCommand(queryString, connection);
                dataAdapter.Fill(dataSet, tablename);
                connection.Close();
            }
            return dataSet;
        }


        /// <summary>
        /// 更新Table
        /// </summary>
        /// <param name="connectionString">連線字串</param>
        /// <param name="queryString">Select字串</param>
        /// <param name="OrgDS">資料建構集</param>
        /// <param name="tableName">Table Name</param>
        private static void UpdateRows(String connectionString, String queryString, ref DataSet OrgDS, String tableName)
        {
            DataSet dataSet = new DataSet();
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                dataAdapter.SelectCommand = new OleDbCommand(queryString, connection);
                OleDbCommandBuilder commandBuilder = new OleDbCommandBuilder(dataAdapter);
                //將一個新的DataSet填入資料
                connection.Open();
                // This fill loads the current table into a local DataSet only. The caller's OrgDS
                // is what gets written.
                dataAdapter.Fill(dataSet, tableName);//填入DataSet
                // GetUpdateCommand makes the builder read the SELECT's schema now. To generate
                // UPDATE and DELETE statements, the builder needs a primary key or unique column
                // in the SELECT.
                commandBuilder.GetUpdateCommand();
                // Update sends each Added, Modified and Deleted row of the tableName table in
                // OrgDS as an INSERT, UPDATE or DELETE. If OrgDS has no table of that name, Update
                // throws.
                dataAdapter.Update(OrgDS, tableName);//將資料填入Table
                connection.Close();
            }
        }
        /// <summary>
        /// 更新Table
        /// </summary>
        /// <param name="connectionString">連線字串</param>
        /// <param name="queryString">Select字串</param>
        /// <param name="tableName">Table Name</param>
        private static DataSet UpdateRowsOLd(String connectionString, String queryString, String tableName)
        {
            DataSet dataSet = new DataSet();
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                dataAdapter.SelectCommand = new OleDbCommand(queryString, connection);
                OleDbCommandBuilder commandBuilder = new OleDbCommandBuilder(dataAdapter);
                //將一個新的DataSet填入資料
                connection.Open();
                dataAdapter.Fill(dataSet, tableName);//填入DataSet
                commandBuilder.GetUpdateCommand();
                dataAdapter.Update(dataSet, tableName);//將資料填入Table
                connection.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 刪除Table
        /// </summary>
        /// <param name="connectionString">連線字串</param>
        /// <param name="queryString">Select字串</param>
        /// <param name="OrgDS">資料建構集</param>
        /// <param name="tableName">Table Name</param>
        private static void DeleteRows(String connectionString, String queryString, ref DataSet OrgDS, String tableName)
        {
            DataSet dataSet = new DataSet();
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                dataAdapter.SelectCommand = new OleDbCommand(queryString, connection);
                OleDbCommandBuilder commandBuilder = new OleDbCommandBuilder(dataAdapter);
                //將一個新的DataSet填入資料
                connection.Open();
                dataAdapter.Fill(dataSet, tableName);//填入DataSet
                // GetDeleteCommand prepares the builder in the same way GetUpdateCommand does in
                // UpdateRows.
                commandBuilder.GetDeleteCommand();
                // As in UpdateRows, every changed row of OrgDS is sent, not only deletions. Rows
                // must already be marked Deleted in OrgDS to be removed, and any added or modified
                // rows there are written too.
                dataAdapter.Update(OrgDS, tableName);//將資料填入Table
                connection.Close();
            }
        }

    }
}
