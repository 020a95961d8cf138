/*
 * Reads and writes SHG taluk rows. post saves the first ShgTaluk row on one ReadCommitted
 * transaction, running FillLink, DataBase preparation, change tracking, the dataset update and the
 * head-office update, and commits only if every step returns. The other methods each open a
 * connection from a new DataBase for one statement, and they differ in source and filter.
 * shgTalukListByCondi and getSHGTaluks read ShgTalukAll with a condition written by the caller,
 * and getShgTalukList joins ShgTaluk to placemast. getShgTalukListByShgDistricrId reads
 * ShgTalukView, and the lookups and field getters read ShgTaluk, doubling quotes in the ids they
 * embed.
 */
namespace Share.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using DataAccess;
    using Share.DS;
    using Common;
    
    /// <summary>
    /// Database Layer class for SHGTaluk resposible for database transactions  
    /// </summary>
    public class SHGTalukDB
    {
        #region Constructor
        /// <summary>
        /// constructor method 
        /// </summary>
        /// <returns>void</returns>
        public SHGTalukDB()
        { 
        }        
        #endregion

        #region method to post
        /// <summary>
        /// post method to post shgtaluk dataset
        /// </summary>
        /// <param name="shgTalukDS">shgTalukDS dataset</param>
        /// <param name="entry">EntryEnum</param>
        /// <returns>bool</returns>
        public bool post(SHGTalukDS shgTalukDS, EntryEnum entry)
        {
            DataBase db = new DataBase();
            IDbTransaction myTrans = null;
            try
            {
                // Indexing row 0 throws when the ShgTaluk table is empty; the catch turns that
                // into a DALException before any write.
                DataRow dr = shgTalukDS.Tables["ShgTaluk"].Rows[0]; 
                using (IDbConnection myConnection = db.GetConnection())
                {
                    // The writes below all receive myTrans, so they are committed together at
                    // Commit and not at all if one throws.
                    myTrans = myConnection.BeginTransaction(IsolationLevel.ReadCommitted);                    

                    Utility.FillLink(shgTalukDS, "ShgTaluk", "ShgTalukID", db.GetEntrydt());

                    db.prepareDsForUpdation(shgTalukDS, "ShgTaluk", entry);

                    //track update
                    db.TrackUpdate(shgTalukDS, entry, myTrans, "ShgTaluk", "ShgTalukId");
                    db.UpdateDataset(shgTalukDS, entry, myTrans, "ShgTaluk", "ShgTalukId");
                    //update Atlocal
                    db.UpdateDataForHO(shgTalukDS, entry, myTrans, "ShgTaluk", "ShgTalukId");

                    myTrans.Commit();
                    return true;
                }
            }
            catch (Exception e)
            {                
                // Any exception is wrapped with the dataset attached, and finally disposes the
                // transaction afterwards.
                throw new DALException("Updataion failure", e, shgTalukDS);
            }
            finally
            {
                if (myTrans != null)
                {
                    myTrans.Dispose();
                }
            }
        }

        #endregion
         #region Fill method for table
        /// <summary>
        /// Fill method for shgTalukTable
        /// </summary>
        /// <param name="shgTalukDS">shgTalukDS</param> 
        /// <param name="shgTalukID">shgTalukID</param> 
        /// <returns>void</returns>
        public void fillByID(SHGTalukDS shgTalukDS, string shgTalukID)
        {      
            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                db.FillDatasetByID(shgTalukDS, myConnection, "ShgTalukId", shgTalukID);               
            }            
        }
        #endregion

        #region method for shgTalukListByCondi
        /// <summary>
        /// shgTalukListByCondi
        /// </summary>
        /// <param name="condistring">condistring</param>
        /// <returns>DataSet</returns>
        public DataSet shgTalukListByCondi(string condistring)
        {
            DataSet dsAcSub;

            // condistring is placed after WHERE as it stands, so it must be a complete SQL
            // condition; an empty string leaves WHERE with nothing after it, and the statement
            // fails. T is returned and not filtered, so deleted-flag filtering is up to the
            // condition; rows come newest TNO first.
            String strSql = "SELECT "
                          + "ShgTalukId,"
                          + "TalukId,"
                          + "ShgDistrictId,"
                          + "TalukCode,"
                          + "PlaceName,"
                       + " T FROM "
                       + "ShgTalukAll "
                       + "WHERE " + condistring
                       + " ORDER BY "
                       + "TNO DESC";

            DataBase db = new DataBase();

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsAcSub = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsAcSub;

        }
        #endregion

        #region method to getShgTalukList
        /// <summary>
        /// getShgTalukList
        /// </summary>        
        /// <returns>DataSet</returns>
        public DataSet getShgTalukList()
        {
            // The inner join drops any taluk whose Talukid has no placeMast row; PlaceName comes
            // from placeMast, and rows are ordered by TNO descending.
            String strSql = " select shgTalukId," +
            "TalukCode," +
            "placeMast.PlaceName" +
            " from shgTaluk  " +
            " inner join placemast" +
            " on shgTaluk.Talukid=" +
            "  placeMast.PlaceMastid" +
            "  Where" +
            " shgTaluk.R =0" +
            " and" +
            " ShgTaluk.T = 0" +
            " Order by" +
            " shgTaluk.TNO desc ";
            DataSet dsShgTaluKA;
            DataBase db = new DataBase();

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgTaluKA = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsShgTaluKA;

        }
        #endregion

        #region method to getShgTalukListByShgDistricrId
        /// <summary>
        /// getShgTalukListByShgDistricrId
        /// </summary>        
        /// <param name="strShgDistrictId">strShgDistrictId</param>
        /// <returns>DataSet</returns>
        public DataSet getShgTalukListByShgDistricrId(string strShgDistrictId)
        {
            // Returns TalukId, not ShgTalukId, with placename for one district, sorted by name; no
            // R or T filter is applied, and a null district id matches the empty string.
            String strSql = " SELECT TalukId,"
                           + "placename"
                         + " from ShgTalukView "
                         + "WHERE "
                         + " ShgDistrictId"
                         + " = " + "'" + (strShgDistrictId ?? string.Empty).Replace("'", "''") + "'"
                         + "  ORDER BY "
                         + "placename ";
            DataSet dsShgTaluka;
            DataBase db = new DataBase();

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgTaluka = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsShgTaluka;

        }
        #endregion

        #region getShgTalukIDByTalukcode
        /// <summary>
        /// getShgTalukIDByTalukcode
        /// given TalukCode returns shgTalukId
        /// </summary>
        /// <param name="TalukCode">TalukCode</param>
        /// <param name="strShgDistrictId">strShgDistrictId</param>
        /// <returns>string</returns>
        public string getShgTalukIDByTalukcode(string TalukCode, string strShgDistrictId)
        {
            DataBase db = new DataBase();

            string strShgTalukID;
            // A taluk code is looked up within one district, so the same code can map to different
            // ids in different districts; both values are quote-doubled, turning 1'2 into 1''2.
            string strSql = "SELECT ShgTalukId from "
                + "ShgTaluk where "
                + "TalukCode ='"
                + (TalukCode ?? string.Empty).Replace("'", "''")
                + "' and "
                + "ShgDistrictId = '"
                + (strShgDistrictId ?? string.Empty).Replace("'", "''")
                + "' and R = 0 and T = 0";

            using (IDbConnection myConnection = db.GetConnection())
            {
                // The cast gives null for a null result and throws for a non-string one such as
                // DBNull.
                strShgTalukID = (string)db.ExecuteScalar(myConnection, CommandType.Text, strSql);
            }

            return strShgTalukID;
        }       
        #endregion

        #region method to getShgTalukIDByTalukId
        /// <summary>
        /// getShgTalukIDByTalukId
        /// given TalukId returns shgTalukId
        /// </summary>
        /// <param name="TalukId">TalukId</param>
        /// <returns>string</returns>
        public string getShgTalukIDByTalukId(string TalukId)
        {
            DataBase db = new DataBase();

            string strShgTalukID;

            // Matches on TalukID with R = 0 and T = 0, after the same quote doubling; the result
            // cast follows the same rule as the code lookup.
            string strSql = "SELECT shgTalukId from ShgTaluk where "
                 + "TalukID ='"
                 + (TalukId ?? string.Empty).Replace("'", "''")
                 + "' and R = 0 and T = 0";

            using (IDbConnection myConnection = db.GetConnection())
            {
                strShgTalukID = (string)db.ExecuteScalar(myConnection, CommandType.Text, strSql);
            }

            return strShgTalukID;
        }
        #endregion

        #region getSHGTaluks
        /// <summary>
        /// getSHGTaluks
        /// </summary>
        /// <param name="filterConditions">filterConditions</param>
        /// <returns>DataSet</returns>
        public DataSet getSHGTaluks(string filterConditions)
        {
            string strSql;
            // filterConditions goes after WHERE verbatim, like condistring, and must be a full
            // condition; the lock setting follows the table, and rows sort by PlaceName.
            strSql = "SELECT SHGTALUKID, TALUKCODE, PlaceName "
                + " FROM " + "shgTalukAll " + Settings.dbNoLockString
                + " WHERE " + filterConditions
                + " ORDER BY PlaceName";

            DataBase db = new DataBase();
            DataSet dsShgTaluk;

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgTaluk = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsShgTaluk;
        }
        #endregion

        #region method to SHGTalukCode
        /// <summary>
        /// To get SHGTalukCode
        /// </summary>
        /// <param name="shgTalukId">shgTalukId</param>
        /// <returns>string</returns>
        public string getSHGTalukCode(string shgTalukId)
        {
            const string wFieldName = "TALUKCODE";
            object wValue;

            string strSql;
            // Both R = 0 and T = 0 are required before the code is returned.
            strSql = "SELECT " + wFieldName + " FROM SHGTALUK " + Settings.dbNoLockString
                    + " WHERE R = 0 AND (T = 0) "
                    + " AND SHGTALUKID = '" + (shgTalukId ?? string.Empty).Replace("'", "''") + "'";

            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                wValue = db.ExecuteScalar(myConnection, CommandType.Text, strSql);                    
            }
            // A missing row or a NULL code yields an empty string instead of null.
            if (wValue == null || wValue == DBNull.Value)
            {
                return string.Empty;
            }
            return wValue.ToString();
        }
        #endregion

        #region getTalukId
        /// <summary>
        /// method to getTalukId
        /// </summary>
        /// <param name="shgTalukId">shgTalukId</param>
        /// <returns>string</returns>
        public string getTalukId(string shgTalukId)
        {
            const string wFieldName = "TALUKID";
            object wValue;

            string strSql;
            // Only R = 0 is checked here, so unlike getSHGTalukCode, a row whose T is nonzero
            // still returns its TalukId.
            strSql = "SELECT " + wFieldName + " FROM SHGTALUK " + Settings.dbNoLockString
                    + " WHERE R = 0 AND ShgTalukId ='" + (shgTalukId ?? string.Empty).Replace("'", "''") + "'";

            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                wValue = db.ExecuteScalar(myConnection, CommandType.Text, strSql);
            }

            // No row or a NULL TALUKID gives an empty string; otherwise the value's text is
            // returned.
            if (wValue == null || wValue == DBNull.Value)
            {
                return string.Empty;
            }

            return wValue.ToString();
        }
        #endregion
    }
}
