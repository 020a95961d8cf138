/*
 * Saves and reads rate master records and finds the rate in effect for a crop on a date. post
 * prepares, tracks, updates and runs UpdateDataForHO on one ReadCommitted transaction, committing
 * only after all four steps. Each read method opens its own connection, with ids and dates
 * quote-escaped before being placed in the SQL text.
 */
using System;
using System.Data;
using DataAccess;
using Share.DS;
using Common;


namespace Share.DAL
{
    public class NcsRateDB
    {
        public NcsRateDB()
        { }

 		/// <summary>
		/// This is used to save or update the NcsRateDS
		/// </summary>
        public bool post(NcsRateDS ncsRateDS, EntryEnum entry)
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
 				 	db.prepareDsForUpdation(ncsRateDS,NcsRateDS.NCSRATEMAST_TABLE, entry);
 				    db.TrackUpdate(ncsRateDS, entry, tr, NcsRateDS.NCSRATEMAST_TABLE, NcsRateDS.NCSRATEMASTID_FIELD);
					db.UpdateDataset(ncsRateDS, entry, tr,NcsRateDS.NCSRATEMAST_TABLE, NcsRateDS.NCSRATEMASTID_FIELD);
					db.UpdateDataForHO(ncsRateDS, entry, tr, NcsRateDS.NCSRATEMAST_TABLE, NcsRateDS.NCSRATEMASTID_FIELD);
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
				// tr is null if the connection or the transaction never started, so disposing is
				// skipped in that case.
				if (tr != null)
					tr.Dispose();
			}
		}

		/// <summary>
		/// This is used to get the NcsRateDS by using ID
		/// </summary>
        public void fillByID(NcsRateDS ncsRateDS, string ncsRateMastID)
		{
			DataBase db = new DataBase();
			using(IDbConnection conn = db.GetConnection())
			{
                // Fills the caller's dataset in place, with the key column given as the literal
                // NCSRateMastID.
                db.FillDatasetByID(ncsRateDS, conn, "NCSRateMastID", ncsRateMastID);
			}
		}

        public DataSet getentityproperty(string ncsRateMastId)
        {
            string strSql = "SELECT * FROM " + NcsRateDS.NCSRATEMAST_TABLE +
                 " " + Settings.dbNoLockString +
                 " WHERE " + NcsRateDS.NCSRATEMAST_TABLE + "." + NcsRateDS.NCSRATEMASTID_FIELD + "='" + escapeQuotes(ncsRateMastId) + "'";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public DataSet getNcsRateMastListByCondi(string filterCondiString)
        {
            // Lists the rate masters matching the filter, highest RefNo first.
            string strSql = "SELECT NCSRateMastId,REfNo,date    FROM NCSRateMast " +
                 Settings.dbNoLockString +
                 " WHERE NcsRateMast.R = 0 AND NcsRateMast.T = 0 AND " + filterCondiString +
                 " ORDER BY NCSRateMast.RefNo DESC ";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public decimal getNcsItemRatebyItmastid(string strNcsCropMastId, string strDt)
        {
            // Takes the rate from the latest live rate master dated on or before strDt. With an
            // older master at rate 10 and a newer one at rate 12, a strDt after both returns 12,
            // and a strDt between them returns 10.
            string strSql = "SELECT  top 1  " +
            "Rate from ncsratedet" +
            " inner join ncsratemast" +
            " on NcsRateDet.NcsRateMastId" +
            " = NcsRateMast.ncsRateMastId" +
            " where NcsRateDet.NcscropId" +
            " = '" + escapeQuotes(strNcsCropMastId) + "' and NcsRateMast.date" +
            "<= '" + escapeQuotes(strDt) + "'" +
            " and NcsRateMast.R = 0 and NcsRateMast.T = 0 and NcsRateDet.R = 0" +
            "  order by NcsRateMast.date desc ";

            object obj;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                obj = db.ExecuteScalar(conn, CommandType.Text, strSql);
            }
            // A missing row, a null or an empty value all become 0, so "no rate" and "rate 0" look
            // the same to the caller. Text that is not numeric makes decimal.Parse throw.
            return obj == null || obj == System.DBNull.Value || obj.ToString() == string.Empty ? 0 : decimal.Parse(obj.ToString()); 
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
