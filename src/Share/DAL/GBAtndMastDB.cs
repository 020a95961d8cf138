/*
 * Reads and writes attendance master records in the GBAtndMast table through the shared DataBase
 * helper. It also runs lookups that join those records with detail rows, a view and account
 * tables. The post method runs its three helper steps on one ReadCommitted transaction and commits
 * only after all of them finish. Each read method creates its own DataBase instance, opens a
 * connection for one query and returns the result once that connection is closed. Single values
 * are passed through escapeQuotes and placed between quotes, while filter strings are appended
 * unchanged after the fixed conditions.
 */
using System;
using System.Data;
using System.Data.SqlClient;


using Share.DS;
using DataAccess;
using Common;

namespace Share.DAL
{
	/// <summary>
	/// This gives you info about GBAtndMastDB class
	/// </summary>
	///		 
	internal class GBAtndMastDB
	{
		
		/// <summary>
		/// This is used to save or update the GBAtndMastDS
		/// </summary>
		public bool post(GBAtndMastDS gBAtndMastDS, EntryEnum entry)
		{
			
			// Saves the dataset for the given entry mode and returns true only after the commit,
			// so a false result is never produced: failure surfaces as an exception instead.
			DataBase db = new DataBase();

			IDbTransaction tr = null;
			
			try
			{
				using (IDbConnection conn = db.GetConnection())
				{
					// The transaction is begun on the connection from GetConnection, and every
					// helper call below receives tr so all of them run inside it.
					tr = conn.BeginTransaction(IsolationLevel.ReadCommitted);  // we are specifying the IsolationLevel
				 	// The order matters: the table is prepared first, then TrackUpdate and
				 	// UpdateDataset run against the same transaction. If any step throws, Commit
				 	// is never reached.
				 	db.prepareDsForUpdation(gBAtndMastDS,GBAtndMastDS.GBATNDMAST_TABLE, entry);
 				    db.TrackUpdate(gBAtndMastDS, entry, tr, GBAtndMastDS.GBATNDMAST_TABLE, GBAtndMastDS.GBATNDMASTID_FIELD);
					db.UpdateDataset(gBAtndMastDS, entry, tr,GBAtndMastDS.GBATNDMAST_TABLE, GBAtndMastDS.GBATNDMASTID_FIELD);
 
                    //Transaction to be completed correctly
					tr.Commit();
					return true;
				}
			}
			catch(Exception ex)
			{
				
				// Any failure from the connection, the helpers or the commit is passed on to the
				// caller, and the work is left uncommitted.
				throw ex;
			}
			finally
			{
				tr.Dispose();
			}
		}

		/// <summary>
		/// This is used to get the GBAtndMastDS by using ID
		/// </summary>
        public void fillByID(GBAtndMastDS gBAtndMastDS, string gBAtndMastId)
		{
			// Fills the caller's dataset in place with rows whose GBATNDMASTID_FIELD equals the
			// given id. Nothing is returned, so results are seen only through the passed dataset.
			DataBase db = new DataBase();
			using(IDbConnection conn = db.GetConnection())
			{
				db.FillDatasetByID(gBAtndMastDS, conn,GBAtndMastDS.GBATNDMASTID_FIELD, gBAtndMastId);
			}
		}

        public DataSet getentityproperty(string gBAtndMastId)
        {
            // Selects every column of the master row with this id. The id is quote-escaped first,
            // so O'Neil becomes O''Neil inside the literal.
            string strSql = "SELECT " + GBAtndMastDS.GBATNDMAST_TABLE + ".* FROM " + GBAtndMastDS.GBATNDMAST_TABLE +
                 " " + Settings.dbNoLockString +
                 " WHERE " + GBAtndMastDS.GBATNDMAST_TABLE + "."+ GBAtndMastDS.GBATNDMASTID_FIELD + "='" + escapeQuotes(gBAtndMastId) + "'";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }


        public DataSet getGBAtndMastListByCondi(string filterCondiString)
        {
                // The inner join to gbAtnddet repeats the master columns once per detail row, and
                // DISTINCT collapses them. A master with three detail rows appears once, and a
                // master with none is left out. filterCondiString follows a trailing "and", so it
                // must be a non-empty SQL condition.
                string strSql = "SELECT distinct GBAtndMast.GBAtndMastID,dt,GBDt,un,uc FROM GBAtndMast " + Settings.dbNoLockString +
                " inner join gbAtnddet "+ Settings.dbNoLockString+" on GBAtndMast.GBAtndMastId = GbAtndDet.GBAtndMastID "+
                 " WHERE  GBAtndMast.R = 0 and GBAtndMast.T = 0 and " + filterCondiString;
      
            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        
        }


        public DataSet getNoAndNameListByGBAtndMastID(string gBAtndMastID)
        {
            // Lists the accounts linked to the given master through GBAtndMastView. AcParentId is
            // returned as AcHeadId and AcmastId as acsubid.
            string strSql = "SELECT AcSub.AcParentId AS AcHeadId,AcSub.AcmastId as acsubid, AcSub.Account, AcSub.Name FROM AcSub " +
                Settings.dbNoLockString +
                " INNER JOIN GBAtndMastView " + Settings.dbNoLockString +
                " ON AcSub.AcmastId = GBAtndMastView.AcMastId" +
                "  WHERE GBAtndMastView.GBAtndMastId ='" + escapeQuotes(gBAtndMastID) + "'";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public bool isValidGBmeetingDt(string gbdt ,string yrStartDt,string yrEndDt)
        {
            // Looks for one gbdt of a row with R and T equal to 0 that lies between yrStartDt and
            // yrEndDt, both ends inclusive.
            string strSql = "select top 1 " + GBAtndMastDS.GBATNDMAST_TABLE + ".gbdt from " + GBAtndMastDS.GBATNDMAST_TABLE +
                " " + Settings.dbNoLockString +
                " where " + GBAtndMastDS.GBATNDMAST_TABLE + ".gbdt >='" + escapeQuotes(yrStartDt) + "' AND " + GBAtndMastDS.GBATNDMAST_TABLE + ".GBDT <='" + escapeQuotes(yrEndDt) + "'" +
                " AND " + GBAtndMastDS.GBATNDMAST_TABLE + ".R = 0 AND " + GBAtndMastDS.GBATNDMAST_TABLE + ".T =0";


            object obj = null;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                obj = db.ExecuteScalar(conn, CommandType.Text, strSql);
            }

            // Starts false, so only the two cases below make the date valid.
            bool isValid = false;

            // No matching row means the year has no meeting yet, so any date is accepted.
            if (obj == null)
            {
                isValid = true;
            }

            else

                if (DateTime.Parse(obj.ToString()).Equals(DateTime.Parse(gbdt)))
                {
                    // Both values are parsed to DateTime before comparing, so two text forms of
                    // the same day still match. If the year already holds a meeting on one day,
                    // only that same day is valid. Text that cannot be parsed throws a
                    // FormatException.
                    isValid = true;
                }

            return isValid;
        
        }

        /// <summary>
        /// Returns open accounts matching the filter that have a non-zero SubAcClBal as of statusdt
        /// and no GBAtndMastView row for gbdt. The result is ordered by Pfix, Vcno and Sfix.
        /// </summary>
        public DataSet getAttendancePendingMemList(string filterCondiString,string statusdt,string gbdt,string yrStartDt)
        {
            // statusdt and gbdt go through Utility.CleanDate before use. yrStartDt is used as
            // given.
            statusdt = Utility.CleanDate(statusdt);
            gbdt = Utility.CleanDate(gbdt);

           // ISNULL turns a null balance into 0, so those accounts are excluded the same way as
           // zero balances. The function name is built from Settings.dbFuncPfix.
           string strSql = "select AcMast.AcparentId,AcMast.Acmastid,AcMast.Account,AcMast.Name," +
               " AcMast.AcParentId As AcHeadId,Acmast.AcmastId As AcSubID" +
               "  FROM Acmast" +
               
               " where Acmast.R = 0 AND Acmast.T = 0 and Acmast.IsClosed = 0  AND " + filterCondiString +
               " AND ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(AcMast.AcmastId,AcMast.AcParentId,'" + escapeQuotes(statusdt) + "','"+escapeQuotes(yrStartDt)+"','#ALL','#ALL'),0) <> 0 " + 

                " And AcMastId not in("  +
                "select " +
      "GBAtndMastView.AcMastId FROM GBAtndMastView" +
      " WHERE GBAtndMastView.Gbdt ='" + escapeQuotes(gbdt) + "')" +

     " ORDER BY AcMast.Pfix,AcMast.Vcno,AcMast.Sfix";

      
           
            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }


        public DataSet getGBAtendenceList(string filterCondiString)
        {
             // Returns one row per detail row with R equal to 0, under a master with R and T equal
             // to 0, carrying member fields from AcSubAll. The inner joins drop details that have
             // no AcSubAll match. Rows are ordered by AcPrintOrder, then Pfix, Vcno and Sfix.
             string strSql = "SELECT GBAtndMast.GBAtndMastID, GBAtndMast.Dt, GBAtndMast.GBDt, GBAtndDet.GBAtndDetID, " +
                 "AcSubAll.Account, AcSubAll.salute, AcSubAll.Name, AcSubAll.Prelation,  AcSubAll.Pname, AcSubAll.ShortAc, " +
                 "AcSubAll.BmrNo, AcSubAll.BmrDt, AcSubAll.AcParentName, AcSubAll.AcParentNameK, AcSubAll.DoorNo, " +
                 "AcSubAll.Add1, AcSubAll.Add2,  AcSubAll.Add3, AcSubAll.PinCode, AcSubAll.POST, AcSubAll.MobileNo, " +
                 "AcSubAll.MobileCode, AcSubAll.Email, AcSubAll.PartyNo " +
             " FROM GBAtndMast INNER JOIN GBAtndDet ON GBAtndMast.GBAtndMastID = GBAtndDet.GBAtndMastId" +
             " INNER JOIN  AcSubAll ON GBAtndDet.AcmastId = AcSubAll.AcMastId " +
             " WHERE GBAtndMast.R = 0 AND GBAtndMast.T = 0 AND GBAtndDet.R = 0 AND " + filterCondiString +
             " order by acsuball.AcPrintOrder,AcSubAll.Pfix,AcSubAll.Vcno,AcSubAll.Sfix";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal, for example
        /// a'b becomes a''b. A null value returns null, and string concatenation then inserts it as
        /// empty text.
        /// </summary>
        private static string escapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

	}


}
