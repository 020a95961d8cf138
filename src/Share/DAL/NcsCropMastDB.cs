/*
 * Saves and reads crop records in NCSCROP_TABLE and answers two unit lookups. post prepares,
 * tracks, updates and runs UpdateDataForHO on one ReadCommitted transaction, committing only after
 * all four steps. Each read method opens its own connection for a single query, and crop ids are
 * quote-escaped before being placed in the SQL text.
 */
using System;
using System.Data;
using DataAccess;
using Share.DS;
using Common;


namespace Share.DAL
{
    public class NcsCropMastDB
    {
        public NcsCropMastDB()
        { }

 		/// <summary>
		/// This is used to save or update the NcsCropMastDS
		/// </summary>
        public bool post(NcsCropMastDS ncsCropMastDS, EntryEnum entry)
		{
			
			// Returns true only after the commit. Any failure is passed on as an exception, and no
			// changes are committed.
			DataBase db = new DataBase();

			IDbTransaction tr = null;

			try
			{
				using (IDbConnection conn = db.GetConnection())
				{
					tr = conn.BeginTransaction(IsolationLevel.ReadCommitted);  // we are specifying the IsolationLevel
 				 	db.prepareDsForUpdation(ncsCropMastDS,NcsCropMastDS.NCSCROP_TABLE, entry);
 				    db.TrackUpdate(ncsCropMastDS, entry, tr, NcsCropMastDS.NCSCROP_TABLE, NcsCropMastDS.NCSCROPID_FIELD);
					db.UpdateDataset(ncsCropMastDS, entry, tr,NcsCropMastDS.NCSCROP_TABLE, NcsCropMastDS.NCSCROPID_FIELD);
					db.UpdateDataForHO(ncsCropMastDS, entry, tr, NcsCropMastDS.NCSCROP_TABLE, NcsCropMastDS.NCSCROPID_FIELD);
                    //Transaction to be completed correctly
					tr.Commit();
					return true;
				}
			}
			catch(Exception ex)
			{
				
				throw ex;
			}
			finally
			{
				// tr is null when the connection or the transaction could not be started, so
				// disposing is skipped in that case.
				if (tr != null)
					tr.Dispose();
			}
		}

		/// <summary>
		/// This is used to get the NcsCropMastDS by using ID
		/// </summary>
        public void fillByID(NcsCropMastDS ncsCropMastDS, string ncsCropID)
		{
			DataBase db = new DataBase();
			using(IDbConnection conn = db.GetConnection())
			{
                // Fills the caller's dataset in place with the crop whose NCSCROPID_FIELD matches.
                db.FillDatasetByID(ncsCropMastDS, conn, NcsCropMastDS.NCSCROPID_FIELD, ncsCropID);
			}
		}

        public DataSet getentityproperty(string ncsCropId)
        {
            string strSql = "SELECT " + NcsCropMastDS.NCSCROP_TABLE + ".* FROM " + NcsCropMastDS.NCSCROP_TABLE +
                 " " + Settings.dbNoLockString +
                 " WHERE " + NcsCropMastDS.NCSCROP_TABLE + "." + NcsCropMastDS.NCSCROPID_FIELD + "='" + escapeQuotes(ncsCropId) + "'";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public DataSet getCropMastListByCondi(string filterCondiString)
        {
            // Returns the id and name of crops matching the filter, highest TNO first. The filter
            // must be a non-empty condition because it follows AND.
            string strSql = "SELECT " + NcsCropMastDS.NCSCROPID_FIELD + ", name    FROM " + NcsCropMastDS.NCSCROP_TABLE +
                 " " + Settings.dbNoLockString +
                 " WHERE " + NcsCropMastDS.NCSCROP_TABLE + ".R = 0 AND T = 0 AND " + filterCondiString +
                 " ORDER BY " + NcsCropMastDS.NCSCROP_TABLE + ".TNO DESC ";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }


        public DataSet getNcsUnitList()
        {
            // Lists every NcsUnit with r and T equal to 0, sorted by name. It takes no input.
            string strSql = " SELECT NcsUnitID, Name from "
                + "NcsUnit where r = 0 and T = 0  order by Name ";
            DataSet ds;
            DataBase db = new DataBase();

            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public object getncsUnitByCropMastId(string strNcsCropMastID)
        {
            // Reads the NcsUnitID of one crop. No R or T filter is applied here.
            string strSql = " SELECT NcsUnitID from  " +
            "NcsCrop where  ncscropId = '" + escapeQuotes(strNcsCropMastID) + "'";

            object obj;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                obj = db.ExecuteScalar(conn, CommandType.Text, strSql);
            }
            // The scalar is returned as object without conversion, so the caller decides how to
            // treat a missing crop or an empty unit.
            return obj; 
         }

        /// <summary>
        /// Doubles single quotes for a SQL literal and passes null through as null.
        /// </summary>
        private static string escapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


    }
}
