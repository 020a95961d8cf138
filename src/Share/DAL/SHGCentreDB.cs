/*
 * Reads and writes SHG centre rows. post saves the first row of the ShgCentre table on one
 * ReadCommitted transaction, running Utility.FillLink, DataBase preparation, change tracking, the
 * dataset update and the head-office update in that order. Commit happens only after every one of
 * those calls returns. fillByID loads a dataset by ShgCentreID. The two queries each open a
 * connection from a new DataBase for one statement and keep only rows with R = 0 and T = 0.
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
    /// DataBase Layer class For SHGCentre resposible for database transactions  
    /// </summary>
    public class SHGCentreDB
    {
        #region Constructor
        
        /// <summary>
        /// constructor
        /// </summary>
        /// <returns>void</returns>
        public SHGCentreDB()
        { 
        }
         #endregion

        #region method for post 
        
        /// <summary>
        /// post method to post shgcentre dataset
        /// </summary>
        /// <param name="shgCentreDS">SHGCentreDS</param>
        /// <param name="entry">EntryEnum</param>
        /// <returns>bool</returns>
        public bool post(SHGCentreDS shgCentreDS, EntryEnum entry)
        {
            DataBase db = new DataBase();
            IDbTransaction myTrans = null;
            try
            {
                                    
                // Reading row 0 throws when the ShgCentre table is empty; this happens before any
                // connection opens, and the catch below turns it into a DALException.
                DataRow dr = shgCentreDS.Tables["ShgCentre"].Rows[0];
                                   
                using (IDbConnection myConnection = db.GetConnection())
                {
                    // Every write below receives myTrans, so they are committed together by the
                    // single Commit, and nothing from this call is committed if any of them
                    // throws.
                    myTrans = myConnection.BeginTransaction(IsolationLevel.ReadCommitted);                    

                    Utility.FillLink(shgCentreDS, "ShgCentre", "ShgCentreID", db.GetEntrydt());

                    db.prepareDsForUpdation(shgCentreDS, "ShgCentre", entry);

                    //track update                    
                    db.TrackUpdate(shgCentreDS, entry, myTrans, "ShgCentre", "ShgCentreId");

                    db.UpdateDataset(shgCentreDS, entry, myTrans, "ShgCentre", "ShgCentreId");

                    //update Atlocal
                    db.UpdateDataForHO(shgCentreDS, entry, myTrans, "ShgCentre", "ShgCentreId");

                    myTrans.Commit();
                    return true;
                }
            }
            catch (Exception e)
            {                
                // Any failure, from an empty table to a failed write, reaches the caller as a
                // DALException carrying the dataset; the finally block still disposes the
                // transaction.
                throw new DALException("Updataion failure", e, shgCentreDS);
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
        /// Fill method for shgcentretable
        /// </summary>
        /// <param name="shgCentreDS">shgCentreDS</param> 
        /// <param name="ShgCentreID">ShgCentreID</param> 
        /// <returns>void</returns>
        public void fillByID(SHGCentreDS shgCentreDS, string ShgCentreID)
        {      
            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                db.FillDatasetByID(shgCentreDS, myConnection, "ShgCentreID", ShgCentreID);               
            }            
        }
        #endregion
         #region method to getShgCentreList
        /// <summary>
        /// getShgCentre
        /// </summary>       
        /// <returns>DataSet</returns>
        public DataSet getShgCentreList()
        {

            // Returns ShgCentreId and Name for active centres, sorted by name, with
            // Settings.dbNoLockString placed straight after the table name.
            String strSql = "SELECT ShgCentreId,Name" +
                           "   " +
                               "From  ShgCentre "
                           + Settings.dbNoLockString + "WHERE R = 0 and T = 0  order  by name ";

            DataSet dsShgCentre;
            DataBase db = new DataBase();

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgCentre = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsShgCentre;

        }

         #endregion

        #region For getSHGCenterIDByName
        /// <summary>
        /// getSHGCenterIDByName
        /// given name returns SHGCenterId
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>string</returns>
        public string getSHGCenterIDByName(string name)
        {
            DataBase db = new DataBase();

            string strSHGCenterID;
            // Quotes are doubled, so a name such as Jo's Centre becomes Jo''s Centre inside the
            // literal and still matches the stored text; a null name is searched as the empty
            // string.
            string strSql = "SELECT ShgCentreId from ShgCentre "
                + Settings.dbNoLockString + " where name ='"
                + (name ?? string.Empty).Replace("'", "''")
                + "' and R = 0 and T = 0";

            using (IDbConnection myConnection = db.GetConnection())
            {
                // The direct cast gives null when the call returns null, and throws if the call
                // returns a non-string value such as DBNull.
                strSHGCenterID = (string)db.ExecuteScalar(myConnection, CommandType.Text, strSql);
            }

            return strSHGCenterID;
        }           
        #endregion
    }
}
