/*
 * Reads and writes SHG promoter rows. post saves the first ShgPromoter row on one ReadCommitted
 * transaction, running FillLink, DataBase preparation, change tracking, the dataset update and the
 * head-office update, and commits only when all of them return. The read methods each open one
 * connection for one statement and keep only rows with R = 0 and T = 0. They filter on Type either
 * by an integer from the caller or by the fixed value 2.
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
    /// Database Layer class for SHGPromoter resposible for database transactions  
    /// </summary>
    public class SHGPromoterDB
    {
        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <returns>void</returns>
        public SHGPromoterDB()
        { 
        }        
        #endregion

        #region method for post
        /// <summary>
        /// post method to post shgpromoter dataset
        /// </summary>
        /// <param name="shgPromoterDS">shgPromoterDS</param>
        /// <param name="entry">EntryEnum</param>
        /// <returns>bool</returns>
        public bool post(SHGPromoterDS shgPromoterDS, EntryEnum entry)
        {
            DataBase db = new DataBase();
            IDbTransaction myTrans = null;
            try
            {

                // Row 0 is required; an empty ShgPromoter table throws here, inside the try, and
                // is wrapped as a DALException.
                DataRow dr = shgPromoterDS.Tables["ShgPromoter"].Rows[0];

                using (IDbConnection myConnection = db.GetConnection())
                {
                    // All writes share this transaction, so they are committed together, and
                    // nothing is committed when one of them throws.
                    myTrans = myConnection.BeginTransaction(IsolationLevel.ReadCommitted);

                    Utility.FillLink(shgPromoterDS, "ShgPromoter", "ShgPromoterID", db.GetEntrydt());

                    db.prepareDsForUpdation(shgPromoterDS, "ShgPromoter", entry);

                    //track update
                    db.TrackUpdate(shgPromoterDS, entry, myTrans, "ShgPromoter", "ShgPromoterId");

                    db.UpdateDataset(shgPromoterDS, entry, myTrans, "ShgPromoter", "ShgPromoterId");

                    //update Atlocal
                    db.UpdateDataForHO(shgPromoterDS, entry, myTrans, "ShgPromoter", "ShgPromoterId");

                    myTrans.Commit();
                    return true;
                }
            }
            catch (Exception e)
            {
                // The dataset travels with the wrapped exception; finally disposes the transaction
                // after this throw.
                throw new DALException("Updataion failure", e, shgPromoterDS);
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
        /// Fill method for shgPromoterTable
        /// </summary>
        /// <param name="ShgPromoterDS">shgPromoter</param> 
        /// <param name="ShgPromoterID">shgPromoter</param> 
        /// <returns>void</returns>
        public void fillByID(SHGPromoterDS ShgPromoterDS, string ShgPromoterID)
        {      
            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                db.FillDatasetByID(ShgPromoterDS, myConnection, "ShgPromoterID", ShgPromoterID);               
            }            
        }
        #endregion

        #region method to getSHGPromoterList
        /// <summary>
        /// getSHGPromoter
        /// </summary>       
        /// <returns>DataSet</returns>
        public DataSet getSHGPromoterList(int type)
        {
            // The int is appended as digits, so type 2 gives the clause and Type = 2; no ordering
            // is applied, and IsOwn comes back with each row.
            String strSql = "SELECT ShgPromoterId,"
                             + "Name,"
                             + "IsOwn " +
                               " From  ShgPromoter "
                           + " WHERE "
                           + "R = 0 and T = 0 "
                           + "and Type = " + type;
            DataSet dsShgPromoter;
            DataBase db = new DataBase();

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgPromoter = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsShgPromoter;

        }
        #endregion

        #region getSHGPromoters
        /// <summary>
        /// getSHGPromoters
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getSHGPromoters()
        {
            string strSql;
            // Fixed to TYPE = 2, so it picks the same promoters as getSHGPromoterList(2) but
            // returns only id and name, sorted by name, with the lock setting after the table.
            strSql = "SELECT ShgPromoterID, name"
                    + " FROM ShgPromoter " + Settings.dbNoLockString
                    + " WHERE TYPE = 2"
                    + " AND (R = 0) AND (T = 0)  "
                    + " ORDER BY NAME";

            DataBase db = new DataBase();
            DataSet dsShgPromoter;

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgPromoter = db.ExecuteDataset(myConnection, CommandType.Text, strSql);                    
            }
            return dsShgPromoter;

        }
        #endregion

        /// <summary>
        /// method to get isOwn value
        /// </summary>
        /// <param name="shgPromoterId">shgPromoterId</param>
        /// <returns>int</returns>
        public int getIsOwn(string shgPromoterId)
        {
            string strSql;
            // The id is quote-doubled and null becomes the empty string; only an active row with R
            // = 0 and T = 0 can supply a value.
            strSql = "SELECT isown FROM ShgPromoter " + Settings.dbNoLockString
                    + " WHERE R = 0 AND T = 0"
                    + " AND "
                    + " ShgPromoterId ='" + (shgPromoterId ?? string.Empty).Replace("'", "''") + "'";

            object result;
            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                result = db.ExecuteScalar(myConnection, CommandType.Text, strSql);
            }

            // No row or a NULL isown returns 0. Otherwise the value's text is parsed, so a stored
            // 1 becomes "1" and then 1, and text that is not an integer makes int.Parse throw.
            return (result != null && result != DBNull.Value) ? int.Parse(result.ToString()) : 0;
        }
    }
}
