/*
 * Reads and writes SHG district rows. post saves the first ShgDistrict row on one ReadCommitted
 * transaction, running FillLink, DataBase preparation, change tracking, the dataset update and the
 * head-office update, and commits only if all of them return. The other methods each open a
 * connection for one statement. The list queries read ShgDistrictview, the two id lookups read
 * ShgDistrict by DistrictCode or DistrictID, and the two field getters read one column of
 * ShgDistrictView by SHGDISTRICTID. The filters differ: lists and id lookups require R = 0 and T =
 * 0, getShgDistrictCode requires only T = 0, and getDistrictID applies neither.
 */
namespace Share.DAL
{
    using System;
    using System.Data;
    using DataAccess;
    using Share.DS;
    using Common;

    /// <summary>
    /// Database Layer class for SHGDistrict resposible for database transactions  
    /// </summary>
    public class SHGDistrictDB
    {
        #region Constructor
        /// <summary>
        /// constructor 
        /// </summary>
        /// <returns>Void</returns>
        public SHGDistrictDB()
        { 
        }
        #endregion

        #region Method for post
        /// <summary>
        /// post method to post shgdistrict dataset
        /// </summary>
        /// <param name="shgDistrictDS">shgDistrictDS</param>
        /// <param name="entry">EntryEnum</param>
        /// <returns>bool</returns>
        public bool post(SHGDistrictDS shgDistrictDS, EntryEnum entry)
        {
            DataBase db = new DataBase();
            IDbTransaction myTrans = null;
            try
            {
                // An empty ShgDistrict table throws on this index before any connection is opened,
                // and the catch wraps it in a DALException.
                DataRow dr = shgDistrictDS.Tables["ShgDistrict"].Rows[0];
                
                using (IDbConnection myConnection = db.GetConnection())
                {
                    // Each write below takes myTrans, so the single Commit saves them together,
                    // and a throw from any of them leaves the call uncommitted.
                    myTrans = myConnection.BeginTransaction(IsolationLevel.ReadCommitted);                    

                    Utility.FillLink(shgDistrictDS, "ShgDistrict", "ShgDistrictID", db.GetEntrydt());

                    db.prepareDsForUpdation(shgDistrictDS, "ShgDistrict", entry);

                    //track update
                    db.TrackUpdate(shgDistrictDS, entry, myTrans, "ShgDistrict", "ShgDistrictId");

                    db.UpdateDataset(shgDistrictDS, entry, myTrans, "ShgDistrict", "ShgDistrictId");

                    //update Atlocal
                    db.UpdateDataForHO(shgDistrictDS, entry, myTrans, "ShgDistrict", "ShgDistrictId");

                    myTrans.Commit();
                    return true;
                }
            }
            catch (Exception e)
            {                
                // Failures of every kind leave as a DALException that carries the dataset; the
                // transaction is still disposed in finally.
                throw new DALException("Updataion failure", e, shgDistrictDS);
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
        /// Fill method for shgDistrictTable
        /// </summary>
        /// <param name="shgDistrictDS">shgDistrict</param> 
        /// <param name="shgDistrictID">shgDistrictID</param> 
        /// <returns>void</returns>
        public void fillByID(SHGDistrictDS shgDistrictDS, string shgDistrictID)
        {      
            DataBase db=new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                db.FillDatasetByID(shgDistrictDS, myConnection, "ShgDistrictID", shgDistrictID);               
            }            
        }

        #endregion

        #region method to getSHGDistrictList
        /// <summary>
        /// getSHGDistrictList
        /// </summary>        
        /// <returns>DataSet</returns>
        public DataSet getSHGDistrictList()
        {

            // Reads the view without the lock setting and sorts by PlaceName; it also returns
            // DistrictId, which getSHGDistricts leaves out.
            String strSql = "SELECT "
                           + "ShgDistrictId,"
                           + "DistrictId,"
                            + "DistrictCode,"
                            + "PlaceName "
                               + " From  ShgDistrictview "
                               +" WHERE "
                               + "R = 0 and T = 0 "
                               +"  order by " + " ShgDistrictview.PlaceName"
                           + " ";

            DataSet dsShgDistrict;
            DataBase db = new DataBase();

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgDistrict = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsShgDistrict;

        }
        #endregion

        #region method to getShgDistrictIDByDistrictCode
        /// <summary>
        /// getShgDistrictIDByDistrictCode
        /// given DistrictCode returns ShgDistrictId
        /// </summary>
        /// <param name="DistrictCode">DistrictCode</param>
        /// <returns>string</returns>
        public string getShgDistrictIDByDistrictCode(string DistrictCode)
        {
            DataBase db = new DataBase();

            string strShgDistrictID;
            // The code is quote-doubled, so 0'1 is sent as '0''1', and null becomes the empty
            // string; only rows with R = 0 and T = 0 can match.
            string strSql = "SELECT ShgDistrictId from ShgDistrict where "
                 + "DistrictCode ='"
                 + (DistrictCode ?? string.Empty).Replace("'", "''")
                 + "' and R = 0 and T = 0";

            using (IDbConnection myConnection = db.GetConnection())
            {
                // The direct cast returns null for a null result and throws for a non-string
                // result such as DBNull.
                strShgDistrictID = (string)db.ExecuteScalar(myConnection, CommandType.Text, strSql);
            }

            return strShgDistrictID;
        }
        #endregion

        #region For getShgDistrictIDByDistrictID
        /// <summary>
        /// getShgDistrictIDByDistrictID
        /// given DistrictID returns ShgDistrictId
        /// </summary>
        /// <param name="DistrictID">DistrictID</param>
        /// <returns>string</returns>
        public string getShgDistrictIDByDistrictID(string DistrictID)
        {
            DataBase db = new DataBase();

            string strShgDistrictID;
            // Works like the code lookup but matches on DistrictID, compared as quoted text, with
            // the same R, T and cast rules.
            string strSql = "SELECT ShgDistrictId from ShgDistrict where "
                 + "DistrictID ='"
                 + (DistrictID ?? string.Empty).Replace("'", "''")
                 + "' and R = 0 and T = 0";

            using (IDbConnection myConnection = db.GetConnection())
            {
                strShgDistrictID = (string)db.ExecuteScalar(myConnection, CommandType.Text, strSql);
            }

            return strShgDistrictID;
        }        
        #endregion

        #region getSHGDistricts
        /// <summary>
        /// getSHGDistricts
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getSHGDistricts()
        {
            string strSql;
            // Returns the id, code and name of active districts from the view, sorted by
            // PlaceName, with the lock setting after the view name.
            strSql = "SELECT SHGDISTRICTID,"
                                + "DISTRICTCODE, PlaceName "
                    + " FROM ShgDistrictView " + Settings.dbNoLockString
                    + " WHERE R = 0 AND T = 0"
                    + " ORDER BY PlaceName";

            DataBase db = new DataBase();
            DataSet dsShgDistrict;

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgDistrict = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsShgDistrict;
        }
        #endregion

        #region method to getShgDistrictCode
        /// <summary>
        /// To get shgDistrictCode
        /// </summary>
        /// <param name="shgDistrictId">shgDistrictId</param>
        /// <returns>string</returns>
        public string getShgDistrictCode(string shgDistrictId)
        {
            // The column name is a constant, so only this fixed field is spliced into the SQL; the
            // id itself is quote-doubled.
            const string wFieldName = "DISTRICTCODE";
            object wValue;

            string strSql;
            // Only T = 0 is checked here, so a row whose R is nonzero can still return its code.
            strSql = "SELECT " + wFieldName + " FROM ShgDistrictView " + Settings.dbNoLockString
                    + " WHERE SHGDISTRICTID = '" + (shgDistrictId ?? string.Empty).Replace("'", "''") + "' "
                     + "AND T = 0 ";

            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                wValue = db.ExecuteScalar(myConnection, CommandType.Text, strSql);                    
            }
            // A missing row and a NULL column both come back as an empty string rather than null.
            if (wValue == null || wValue == DBNull.Value)
            {
                return string.Empty;
            }
            return wValue.ToString();
        }
        #endregion

        #region method for getDistrictId
        /// <summary>
        /// To get district Id 
        /// </summary>
        /// <param name="shgDistrictID">shgDistrictID</param>
        /// <returns>string</returns>
        public string getDistrictID(string shgDistrictID)
        {
            const string wFieldName = "DISTRICTID";
            object wValue;

            string strSql;
            // No R or T filter is applied, so any view row with this SHGDISTRICTID is read.
            strSql = "SELECT " + wFieldName + " FROM ShgDistrictView " + Settings.dbNoLockString
                    + " WHERE SHGDISTRICTID = '" + (shgDistrictID ?? string.Empty).Replace("'", "''") + "'";

            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                wValue = db.ExecuteScalar(myConnection, CommandType.Text, strSql);                    
            }

            // No row or a NULL DISTRICTID gives an empty string; any other value is returned as
            // its text.
            if (wValue == null || wValue == DBNull.Value)
            {
                return string.Empty;
            }

            return wValue.ToString();
        }
        #endregion
    }
}
