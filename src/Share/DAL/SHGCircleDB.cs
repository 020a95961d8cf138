/*
 * Reads and writes SHG circle rows. post saves the first ShgCircle row on one ReadCommitted
 * transaction, running FillLink, DataBase preparation, change tracking, the dataset update and the
 * head-office update, and commits only if every step returns. fillByID loads by ShgCircleID. Each
 * query method opens its own connection for one statement and returns the DataSet or scalar.
 * Queries keep only circles with R = 0 and T = 0, and the code lookup doubles single quotes in the
 * code it embeds.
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
    /// Database Layer class for HGCircle table resposible for database transactions  
    /// </summary>
    public class SHGCircleDB
    {
        #region Constructor
        
        /// <summary>
        /// constructor
        /// </summary>
        /// <returns>void</returns>
        public SHGCircleDB()
        { 
        } 
        #endregion

        #region method to post
        /// <summary>
        /// post 
        /// </summary>
        /// <param name="shgCircleDS">shgcircleDS</param>
        /// <param name="entry">EntryEnum</param>
        /// <returns>bool</returns>
        public bool post(SHGCircleDS shgCircleDS, EntryEnum entry)
        {
            DataBase db = new DataBase();
            IDbTransaction myTrans = null;
            try
            {
                // Row 0 must exist; an empty ShgCircle table throws here, before the connection
                // opens, and ends up as a DALException.
                DataRow dr = shgCircleDS.Tables["ShgCircle"].Rows[0];                            
                
                using (IDbConnection myConnection = db.GetConnection())
                {
                    // All the writes share myTrans, so they commit together at Commit, and none of
                    // them is committed when any step throws.
                    myTrans = myConnection.BeginTransaction(IsolationLevel.ReadCommitted);                    

                    Utility.FillLink(shgCircleDS, "ShgCircle", "ShgCirCleID", db.GetEntrydt());

                    db.prepareDsForUpdation(shgCircleDS, "ShgCircle", entry);

                    //track update
                    db.TrackUpdate(shgCircleDS, entry, myTrans, "ShgCircle", "ShgCircleId");

                    db.UpdateDataset(shgCircleDS, entry, myTrans, "ShgCircle", "ShgCircleId");

                    //update Atlocal
                    db.UpdateDataForHO(shgCircleDS, entry, myTrans, "ShgCircle", "ShgCircleId");

                    myTrans.Commit();
                    return true;
                }
            }
            catch (Exception e)
            {                
                // Every exception is wrapped with the dataset attached; the finally block then
                // disposes the transaction, and the using block has already closed the connection.
                throw new DALException("Updataion failure", e, shgCircleDS);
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
        /// Fill method for shgCircleTable
        /// </summary>
        /// <param name="shgCircleDS">shgCircle</param> 
        /// <param name="shgCircleID">shgCircleID</param> 
        /// <returns>void</returns>
        public void fillByID(SHGCircleDS shgCircleDS, string shgCircleID)
        {      
            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                db.FillDatasetByID(shgCircleDS, myConnection, "ShgCircleID", shgCircleID);               
            }            
        }
        #endregion
        #region method to get SHGCircleList
        /// <summary>
        /// getSHGCircleList method
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getSHGCircleList()
        {
            // Left joins keep every active circle even when it has no taluk, animator, supervisor
            // or centre; the missing names come back as null. AcMast is joined twice, under the
            // aliases animator and superwiser, once for each account column on the circle. There
            // is no ORDER BY, so row order is whatever the server returns.
            String strSql = " SELECT "
              + " SHGCIRCLEID, "
              + "CODE, "
              + "SHGTALUKAll.Placename as SHGTALUKNAME , "
              + "animator.name as ANIMATORNAME,"
              + "superwiser.Name as SUPERWISERNAME, "
              + "ShgCentre.name as CENTERNAME "

             + "  From "

             + " ShgCircle  left join ShgTalukAll on "
             + "ShgCircle.ShgTalukId =  shgTalukAll.ShgTalukId "
             + " left join AcMast animator on shgcircle.AnimatorAcSubId "
             + " = animator.acmastid "
             + " left join AcMast superwiser on shgcircle.SuperwiserAcSubID "
             + "=superwiser.acmastid "
             + " left join shgcentre on shgcircle.ShgCentreid = ShgCentre.ShgCentreid "
             + " where  ShgCircle.r = 0 "
             + " and ShgCircle.t= 0";
            DataSet dsShgCircleDS;
            DataBase db = new DataBase();

            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgCircleDS = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsShgCircleDS;

        }
        #endregion
        #region getSHGCircleIDByCircleCode
        /// <summary>
        /// getSHGCircleIDByCircleCode
        /// given CircleCode returns shgCircleId
        /// </summary>
        /// <param name="strCircleCode">CircleCode</param>
        /// <returns>string</returns>
        public string getSHGCircleIDByCircleCode(string strCircleCode)
        {
            DataBase db = new DataBase();

            string strSHGCircleID;
            // Doubling quotes turns a code such as A'1 into A''1 inside the literal; a null code
            // is searched as the empty string, and only rows with R and T both zero can match.
            string strSql = "SELECT ShgCircleId from "
                + "ShgCircle where "
                + "Code ='"
                + (strCircleCode ?? string.Empty).Replace("'", "''")
                + "' and R = 0 and T = 0";

            using (IDbConnection myConnection = db.GetConnection())
            {
                // The cast yields null when the call returns null, and throws for any non-string
                // result such as DBNull.
                strSHGCircleID = (string)db.ExecuteScalar(myConnection, CommandType.Text, strSql);
            }

            return strSHGCircleID;
        }        
        #endregion

        #region getSHGCircles
        /// <summary>
        /// getSHGCircles
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getSHGCircles()
        {
            // The lock setting is read once and reused after each of the three table names.
            string dbNoLock = Settings.dbNoLockString;

            string strSql;
            // Compared with getSHGCircleList, this query joins only the centre and the animator
            // and sorts by Code; circles with no centre or animator still appear, with null names.
            strSql = "SELECT ShgCircleID, Code,shgCentre.Name as Center,AcMast.Name as Animator "
                + " FROM ShgCircle " + dbNoLock
                + " left join  shgCentre " + dbNoLock
                + " on shgcircle.shgCentreId = shgCentre.shgCentreId"
                + " left join  AcMAst " + dbNoLock
                + " on  ShgCircle.AnimatorAcSubId = AcMast.acmastid "
                + "  WHERE (ShgCirCle.R = 0) AND (shgCircle.T = 0) ORDER BY Code";

            DataBase db = new DataBase();
            DataSet dsShgCircle;
            using (IDbConnection myConnection = db.GetConnection())
            {
                dsShgCircle = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
            }
            return dsShgCircle;

        }
        #endregion
    }
}
