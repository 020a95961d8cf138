/*
 * Builds an unopened SqlConnection from server, database, user ID and password, using SQL Server
 * authentication.
 */
using System.Data.SqlClient;

namespace SHARE.Utility.Data
{
    /// <summary>
    /// ********************************
    /// 資料庫工具輔助類別
    /// ********************************
    /// </summary>
    public class DBUtility
    {
        public static SqlConnection getSqlConnection(string dbSourceName, string dbName,string dbUserId,string dbUserPass)
        {
            SqlConnection con = null;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // Null arguments become empty strings before they reach the builder. The connection is
            // returned closed; the caller opens and disposes it.
            builder.UserID = dbUserId ?? string.Empty;
            builder.Password = dbUserPass ?? string.Empty;
            builder.DataSource = dbSourceName ?? string.Empty;
            builder.InitialCatalog = dbName ?? string.Empty;
            string connInfo = builder.ConnectionString;
            
            con = new SqlConnection(connInfo);
            return con;
        }
    }
}
