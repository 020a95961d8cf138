/*
 * Persists meeting master records and reads meetings together with their attendee and resolution
 * rows through the shared DataBase helper. For a new entry, post first requests a transaction
 * number and then writes the dataset, including an UpdateDataForHO step, inside one ReadCommitted
 * transaction. Each read method opens its own connection. getMeetingMastStatusByCondi loads three
 * result sets into one DataSet before that connection closes. Single values go through
 * escapeQuotes, while filter strings are appended as given after fixed R and T conditions.
 */
using System;
using System.Data;
using DataAccess;
using Share.DS;
using Common;


namespace Share.DAL
{
/// <summary>
/// This gives you info about MeetingMastDB Class
/// </summary>
	
internal class MeetingMastDB
	{
		
 		/// <summary>
		/// This is used to save or update the MeetingMastDS
		/// </summary>
        public bool post(MeetingMastDS meetingMastDS, EntryEnum entry)
		{
			
			// Saves the meeting dataset and returns true after the commit. Errors reach the caller
			// as exceptions.
			DataBase db = new DataBase();

			IDbTransaction tr = null;

            // NomastDB is created up front but used only for New entries below.
            NomastDB nomastdb = new NomastDB();
			try
			{
				using (IDbConnection conn = db.GetConnection())
				{
					tr = conn.BeginTransaction(IsolationLevel.ReadCommitted);  // we are specifying the IsolationLevel
                    // Only New entries get a number, and edits are not renumbered here. The first
                    // row of MEETINGMAST_TABLE is passed with the column names MeetingNo and Dt,
                    // along with tr and db. Numbering happens before anything is saved, and an
                    // empty table throws at Rows[0].
                    if (entry == EntryEnum.New)
                        nomastdb.createNewTransactionNumber(meetingMastDS.Tables[MeetingMastDS.MEETINGMAST_TABLE].Rows[0],
                            "MeetingNo", "Dt", tr, db);
 				 	// Four steps run in fixed order on the same transaction: prepare, track,
 				 	// update, then UpdateDataForHO. The single commit below covers all of them.
 				 	db.prepareDsForUpdation(meetingMastDS,MeetingMastDS.MEETINGMAST_TABLE, entry);
 				    db.TrackUpdate(meetingMastDS, entry, tr, MeetingMastDS.MEETINGMAST_TABLE, MeetingMastDS.MEETINGMASTID_FIELD);
					db.UpdateDataset(meetingMastDS, entry, tr,MeetingMastDS.MEETINGMAST_TABLE, MeetingMastDS.MEETINGMASTID_FIELD);
                    db.UpdateDataForHO(meetingMastDS, entry, tr, MeetingMastDS.MEETINGMAST_TABLE, MeetingMastDS.MEETINGMASTID_FIELD);
 
                    //Transaction to be completed correctly
					tr.Commit();
					return true;
				}
			}
			catch(Exception ex)
			{
				
				// Any failure is passed on to the caller without a commit.
				throw ex;
			}
			finally
			{
				// tr stays null if GetConnection or BeginTransaction throws, which is why it is
				// checked before disposing.
				if (tr != null)
					tr.Dispose();
			}
		}

		/// <summary>
		/// This is used to get the MeetingMastDS by using ID
		/// </summary>
        public void fillByID(MeetingMastDS meetingMastDS, string meetingMastID)
		{
			DataBase db = new DataBase();
			using(IDbConnection conn = db.GetConnection())
			{
                // Loads the rows for this meeting id into the caller's dataset in place.
                db.FillDatasetByID(meetingMastDS, conn, MeetingMastDS.MEETINGMASTID_FIELD, meetingMastID);
			}
		}

        public DataSet getentityproperty(string meetingMastId)
        {
            // Selects every column of one meeting row, with the id quote-escaped.
            string strSql = "SELECT " + MeetingMastDS.MEETINGMAST_TABLE + ".* FROM " + MeetingMastDS.MEETINGMAST_TABLE +
                 " " + Settings.dbNoLockString +
                 " WHERE " + MeetingMastDS.MEETINGMAST_TABLE + "."+ MeetingMastDS.MEETINGMASTID_FIELD + "='" + escapeQuotes(meetingMastId) + "'";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public DataSet getMeetingMastListByCondi(string filterCondiString)
        {
            // Returns the id, date and MeetingNo of meetings matching the filter, highest TNO
            // first. R is qualified with the table name but T is not.
            string strSql = "SELECT " + MeetingMastDS.MEETINGMAST_TABLE + ".MeetingMastId, " + MeetingMastDS.MEETINGMAST_TABLE + ".Dt,"+
                                "" + MeetingMastDS.MEETINGMAST_TABLE + ".MeetingNo " +
                 " FROM " + MeetingMastDS.MEETINGMAST_TABLE +
                  " " + Settings.dbNoLockString +
                 " WHERE "+MeetingMastDS.MEETINGMAST_TABLE+".R = 0 AND T = 0 AND " + filterCondiString +
                 " ORDER BY " + MeetingMastDS.MEETINGMAST_TABLE + ".TNO DESC ";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public DataSet getNoAndNameListByMeetingMastID(string meetingMastId)
        {
            // Lists the accounts attached to a meeting through its MeetingDet rows, counting only
            // detail rows with R equal to 0.
            string strSql = "SELECT AcSub.AcParentId AS AcHeadId,AcSub.AcmastId as acsubid, AcSub.Account, AcSub.Name FROM AcSub " +
                Settings.dbNoLockString +
                " INNER JOIN " + MeetingMastDS.MEETINGDET_TABLE + " " + Settings.dbNoLockString +
                " ON AcSub.AcmastId = MeetingDet.AcMastId"+
                "  WHERE MeetingDet.R= 0 AND MeetingDet.MeetingMastId ='"+ escapeQuotes(meetingMastId)+"'";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public DataSet getBMRNumberList (string filterCondiString)
        {
            // Returns one row per live resolution of each live meeting, with the meeting id, its
            // date and Resolno. There is no ORDER BY, so row order is left to the database.
            string strSql = "SELECT " + MeetingMastDS.MEETINGMAST_TABLE + ".MeetingMastID, " + 
                MeetingMastDS.MEETINGMAST_TABLE + ".Dt, " + MeetingMastDS.MEETINGRES_TABLE + ".Resolno " +
                " FROM " + MeetingMastDS.MEETINGMAST_TABLE + " " + Settings.dbNoLockString +
                " INNER JOIN " + MeetingMastDS.MEETINGRES_TABLE + " " + Settings.dbNoLockString +
                " ON " + MeetingMastDS.MEETINGMAST_TABLE + ".MeetingMastID = " + MeetingMastDS.MEETINGRES_TABLE + ".MeetingMastId" +
                " WHERE " + MeetingMastDS.MEETINGMAST_TABLE + ".R = 0 AND " + MeetingMastDS.MEETINGMAST_TABLE + ".T = 0 AND " +
                MeetingMastDS.MEETINGRES_TABLE + ".R = 0 "+
                " AND " +filterCondiString;

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public DataSet getMeetingMastStatusByCondi(string filterCondiString)
        {
            // Three queries share the same filter and ordering. The first query creates the
            // DataSet, and the next two are added as MEETINGDET_TABLE and MEETINGRES_TABLE. The
            // filter may name MeetingMast columns, but naming AcSub columns fails in the third
            // query, which does not join AcSub.
            string strSql = "SELECT MeetingMast.MeetingMastID, MeetingMast.LocID, MeetingMast.UN, MeetingMast.UC, MeetingMast.Dt, " +
                " MeetingMast.MeetingNo, MeetingMast.AcParentId, MeetingMast.AcMastId, AcSub.Account, AcSub.ShortAc, AcSub.Name, " +
                " AcSub.MemberNo, AcSub.AcParentName" +
                " FROM MeetingMast INNER JOIN AcSub ON MeetingMast.AcMastId = AcSub.AcMastId " +
                " WHERE MeetingMast.R = 0 AND MeetingMast.T = 0 AND " +
                filterCondiString +
                " ORDER BY MeetingMast.Dt,MeetingMast.Pfix,MeetingMast.Vcno,MeetingMast.Sfix";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);

                // The inner join to HrAcExtra drops attendees without a HrAcExtra row. The left
                // join keeps attendees without a designation, giving them a null EmpDesigName.
                strSql = "SELECT MeetingMast.MeetingMastID,MeetingDet.MeetingDetID, MeetingDet.AcmastId, AcSub.Account, AcSub.Name, " +
                    "AcSub.ShortAc, AcSub.MemberNo , HrAcExtra.EmpDesigId, EmpDesig.Name as EmpDesigName " +
                    " FROM MeetingMast INNER JOIN MeetingDet  ON MeetingMast.MeetingMastID = MeetingDet.MeetingMastId" +
                    " INNER JOIN AcSub  ON MeetingDet.AcmastId = AcSub.AcMastId " +
                    " INNER JOIN HrAcExtra on AcSub.AcMastId = HrAcExtra.AcmastId " +
                    " LEFT OUTER JOIN Empdesig ON HrAcExtra.EmpDesigID = EmpDesig.EmpDesigID " +
                    " WHERE MeetingMast.R = 0 AND MeetingMast.T = 0 AND MeetingDet.R = 0 AND " +
                    filterCondiString +
                    " ORDER BY MeetingMast.Dt,MeetingMast.Pfix,MeetingMast.Vcno,MeetingMast.Sfix";
                // FillDataset adds the rows into the existing ds under the named table instead of
                // creating a new DataSet.
                IDbCommand cmd = db.getSqlStringCommand(strSql);
                db.FillDataset(cmd, ds, MeetingMastDS.MEETINGDET_TABLE);

                // Resolutions with R equal to 0 are returned for the same meetings, in the same
                // order as the master rows.
                strSql = "SELECT MeetingMast.MeetingMastID, MeetingRes.MeetingResID, MeetingRes.Resolno,MeetingRes.MSubject, MeetingRes.Resols " +
                    " FROM MeetingMast INNER JOIN MeetingRes ON MeetingMast.MeetingMastID = MeetingRes.MeetingMastId " +
                    " WHERE MeetingMast.R = 0 AND MeetingMast.T = 0 AND MeetingRes.R = 0 AND " +
                    filterCondiString +
                    " ORDER BY MeetingMast.Dt,MeetingMast.Pfix,MeetingMast.Vcno,MeetingMast.Sfix";
                 cmd = db.getSqlStringCommand(strSql);
                db.FillDataset(cmd, ds, MeetingMastDS.MEETINGRES_TABLE);

            }
            return ds;
        }

        /// <summary>
        /// Doubles each single quote for use inside a SQL literal. A null value returns null.
        /// </summary>
        private static string escapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
  
    }
    }
