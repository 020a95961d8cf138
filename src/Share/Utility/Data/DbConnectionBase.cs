/*
 * Base class that holds connection settings and lazily opens a single SqlConnection, which
 * subclasses reach through con. Settings come from a constructor or SetDbConnectionBase and must
 * be in place before openConn, which builds the connection through DBUtility. closeConn disposes
 * the connection and clears con, so a later openConn creates a new one.
 */
using System;
using System.Data.SqlClient;

namespace SHARE.Utility.Data
{
    /// <summary>
    /// ********************************
    /// 資料庫連線基本類別
    /// ********************************
    /// </summary>
    public class DbConnectionBase
    {
        protected SqlConnection con = null;
        protected string dataSource = String.Empty;
        protected string dbName = String.Empty;
        protected string dbUserId = String.Empty;
        protected string dbUserPass = String.Empty;

        public DbConnectionBase(string dataSource, string dbName)
        {
            this.dataSource = dataSource;
            this.dbName = dbName;
        }

        public DbConnectionBase(string dataSource)
        {
            this.dataSource = dataSource;
        }

        public DbConnectionBase()
        {
        }

        /// <summary>
        /// 放置dataSource, dbName, dbUserId, dbUserPass
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="dbName"></param>
        /// <param name="dbUserId"></param>
        /// <param name="dbUserPass"></param>
        public void SetDbConnectionBase(string dataSource, string dbName,string dbUserId,string dbUserPass)
        {
            this.dataSource = dataSource;
            this.dbName = dbName;
            this.dbUserId = dbUserId;
            this.dbUserPass = dbUserPass;
        }

        /// <summary>
        /// 開啟資料連線
        /// </summary>
        public void openConn()
        {
            // A new connection is built only when con is null. An existing connection, even a
            // closed one, is left as it is, so changed settings take effect only after closeConn.
            if (con == null)
            {
                con = DBUtility.getSqlConnection(dataSource, dbName,dbUserId,dbUserPass);
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();
            }
        }

        /// <summary>
        /// 關閉資料連線
        /// </summary>
        public void closeConn()
        {
            if (con != null)
            {
                if (con.State != System.Data.ConnectionState.Closed)
                    con.Close();
                con.Dispose();
                con = null;
            }
        }

        /// <summary>
        /// The finalizer releases a connection that closeConn did not.
        /// </summary>
        ~DbConnectionBase()
        {
            if (con != null)
            {
                con.Close();
                con.Dispose();
                con = null;
            }
            GC.Collect();
        }
    }
}
