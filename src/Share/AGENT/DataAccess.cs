/*
 * Runs text SQL through one OleDbConnection and one OleDbCommand held in static fields and shared
 * by every caller. Each public method opens the shared connection through openConnection, sets the
 * command text, runs it as a non-query, a reader or an adapter fill, and then closes through
 * closeConnection. dataReader differs: it leaves the connection open for the returned reader to
 * close. Connection strings come from the static ConnectionStr, except in the two-argument dataSet
 * overload, which is given its own. Errors are rethrown as a plain Exception carrying only the
 * original message, so the original type and stack trace are not passed on.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace SHARE.AGENT
{
	public class DataAccess
	{
        /// <summary>
        /// These are static, so all callers and threads share this one connection and command. Each
        /// method's open, run and close sequence assumes no other call is using them at the same
        /// moment.
        /// </summary>
        protected static OleDbConnection conn =new OleDbConnection();
        protected static OleDbCommand comm = new OleDbCommand();
        /// <summary>
        /// openConnection reads this on each open, so set it before the first call. It is copied
        /// into the connection only while the connection is closed.
        /// </summary>
        public static string ConnectionStr = string.Empty;
        public DataAccess()
        {

        }
        /// <summary>
        /// 開啟連線
        /// </summary>
        private static void openConnection()
        {
            // Only a closed connection is reconfigured and opened. If it is already open, for
            // example while a reader from dataReader has not been closed, the call reuses it with
            // its current connection string.
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.ConnectionString = ConnectionStr;
                // The command is rebound to the connection on every open, which keeps the two
                // paired after closeConnection has disposed both.
                comm.Connection = conn;

                try
                {
                    conn.Open();
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception(ex.Message);
                }
            
            }
        }
        private static void openConnection(string InConnectionStr)
        {
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                // The passed string replaces the shared connection's string and stays there until
                // a later open sets it again.
                conn.ConnectionString = InConnectionStr;
                comm.Connection = conn;

                try
                {
                    conn.Open();
                }
                catch(System.Exception ex)
                {
                    throw new System.Exception(ex.Message);
                }
            
            }
        }


        /// <summary>
        /// 中斷連線
        /// </summary>
		private static void closeConnection()
		{

            // The connection and command are disposed only when the connection is open. When the
            // open failed, nothing is disposed here.
            if (conn.State == System.Data.ConnectionState.Open)
            {
                conn.Close();
                conn.Dispose();
                comm.Dispose();
            }	
        }
     
        /// <summary>
        /// 執行Sql指令
        /// </summary>
        /// <param name="sqlstr"></param>
        public static void excuteSql(string sqlstr)
        {
            try
            {
                openConnection();//開啟連線
             
                comm.CommandType = System.Data.CommandType.Text;
                comm.CommandText = sqlstr;
                // The affected-row count is discarded. The finally block closes the connection
                // whether this succeeds or throws.
                comm.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                closeConnection();
            }
        }


        /// <summary>
        /// 取回DataReader
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <returns></returns>
        public static OleDbDataReader dataReader(string sqlstr)
        {
            OleDbDataReader dr=null;
            try
            {
                openConnection();


                comm.CommandText = sqlstr;
                comm.CommandType = System.Data.CommandType.Text;
                
                // CommandBehavior.CloseConnection ties the shared connection to the reader. On
                // success the method does not close it; it closes when the caller closes the
                // reader.
                dr = comm.ExecuteReader(CommandBehavior.CloseConnection);


            
            }
            catch (System.Exception ex)
            {
                // On failure, the reader (if one was created) and the connection are closed.
                // Errors during that cleanup are swallowed, so the original message is what gets
                // thrown.
                try
                {
                    if (dr != null)
                        dr.Close();
                    closeConnection();

                 
                }
                catch 
                {
                  
                }
                throw new System.Exception(ex.Message);
            }

            return dr;
        
        }

        /// <summary>
        /// 取回DataReader
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <returns></returns>
        public static void dataReader(string sqlstr, ref OleDbDataReader dr)
        {
            try
            {
                openConnection();

                comm.CommandText = sqlstr;
                comm.CommandType = System.Data.CommandType.Text;
                // The ref parameter is overwritten with the new reader. As with the other
                // overload, closing it closes the shared connection.
                dr = comm.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (System.Exception ex)
            {
                try
                {
                    // The IsClosed check avoids closing the reader twice. closeConnection then
                    // runs in the finally block even if closing the reader throws.
                    if (dr!=null && !dr.IsClosed)
                        dr.Close();
                }
                catch
                {
                }
                finally
                {
                    closeConnection();
                }
                throw new System.Exception(ex.Message);
            }
        }




        /// <summary>
        /// Unlike the other methods, this one takes its own connection string. The string is
        /// applied only if the shared connection is closed when the call is made.
        /// </summary>
        public static DataSet dataSet(string sqlstr, string InConnectionStr)
        {
            DataSet dataset = new DataSet();
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
            try
            {                
                openConnection(InConnectionStr);
                comm.CommandType = System.Data.CommandType.Text;
                comm.CommandText = sqlstr;
                dataAdapter.SelectCommand = comm;
                // No table name is passed, so Fill adds one table per result set, named Table,
                // Table1 and so on.
                dataAdapter.Fill(dataset);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                closeConnection();
            }

            return dataset;
        }
        public static void dataSet(string sqlstr, ref DataSet ds)
        {

            OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
            try
            {
                openConnection();
                comm.CommandType = System.Data.CommandType.Text;

                comm.CommandText = sqlstr;
                dataAdapter.SelectCommand = comm;
                // Fill writes into the caller's DataSet. The query's rows are added to an existing
                // table named Table rather than replacing its contents.
                dataAdapter.Fill(ds);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                closeConnection();
            }

        }

        public static DataTable dataTable(string sqlstr)
        {
            DataTable dt = new DataTable();
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
            try
            {
                openConnection();
                comm.CommandType = System.Data.CommandType.Text;
                
                comm.CommandText = sqlstr;
                dataAdapter.SelectCommand = comm;
                // An empty result still returns a DataTable with the query's columns and no rows.
                dataAdapter.Fill(dt);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                closeConnection();
            }

            return dt;
        }


        

        public static void dataTable(string sqlstr, ref DataTable dt)
        {
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
            try
            {
                openConnection();
                comm.CommandType = System.Data.CommandType.Text;

                comm.CommandText = sqlstr;
                dataAdapter.SelectCommand = comm;
                // Rows are added to whatever dt already holds. Clear it first to get only this
                // query's rows.
                dataAdapter.Fill(dt);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                closeConnection();
            }

        }

        public static DataView dataView(string sqlstr)
        {
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
            DataView dataview = new DataView();
            DataSet dataset = new DataSet();
            try
            {
                openConnection();
                comm.CommandType = System.Data.CommandType.Text;

                comm.CommandText = sqlstr;
                dataAdapter.SelectCommand = comm;
                dataAdapter.Fill(dataset);
                // Only the first result set is used. If the statement returns none, Tables[0]
                // throws, and the error surfaces through the catch below.
                dataview = dataset.Tables[0].DefaultView;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                closeConnection();
            }

            // The view stays usable after the connection closes, because the data has already been
            // copied into the DataSet.
            return dataview;
        }



	}
}
