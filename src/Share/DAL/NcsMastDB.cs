/*
 * Saves and reads NcsMast records and builds report and per-party listings from them. post
 * prepares, tracks, updates and runs UpdateDataForHO on one ReadCommitted transaction, committing
 * only after all four steps. Read methods each open their own connection for one query. Ids are
 * quote-escaped, while filter and order strings are appended as given.
 */
using System;
using System.Data;
using DataAccess;
using Share.DS;
using Common;


namespace Share.DAL
{
    public class NcsMastDB
    {
        public NcsMastDB()
        { }

 		/// <summary>
		/// This is used to save or update the NcsMastDS
		/// </summary>
        public bool post(NcsMastDS ncsMastDS, EntryEnum entry)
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
 				 	db.prepareDsForUpdation(ncsMastDS,NcsMastDS.NCSMAST_TABLE, entry);
 				    db.TrackUpdate(ncsMastDS, entry, tr, NcsMastDS.NCSMAST_TABLE, NcsMastDS.NCSMASTID_FIELD);
					db.UpdateDataset(ncsMastDS, entry, tr,NcsMastDS.NCSMAST_TABLE, NcsMastDS.NCSMASTID_FIELD);
					db.UpdateDataForHO(ncsMastDS, entry, tr, NcsMastDS.NCSMAST_TABLE, NcsMastDS.NCSMASTID_FIELD);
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
				// tr is null when opening the connection or starting the transaction failed, hence
				// the check.
				if (tr != null)
					tr.Dispose();
			}
		}

		/// <summary>
		/// This is used to get the NcsMastDS by using ID
		/// </summary>
        public void fillByID(NcsMastDS ncsMastDS, string ncsMastID)
		{
			DataBase db = new DataBase();
			using(IDbConnection conn = db.GetConnection())
			{
                // Fills the caller's dataset in place, with the key column given as the literal
                // NCSMastID.
                db.FillDatasetByID(ncsMastDS, conn, "NCSMastID", ncsMastID);
			}
		}

        public DataSet getentityproperty(string ncsMastId)
        {
            // Selects every column of one NcsMast row, with the id quote-escaped.
            string strSql = "SELECT " + NcsMastDS.NCSMAST_TABLE + ".* FROM " + NcsMastDS.NCSMAST_TABLE +
                 " " + Settings.dbNoLockString +
                 " WHERE " + NcsMastDS.NCSMAST_TABLE + "." + NcsMastDS.NCSMASTID_FIELD + "='" + escapeQuotes(ncsMastId) + "'";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public DataSet getNcsMastListByCondi(string filterCondiString)
        {
            // The left join keeps NcsMast rows with no matching acmast, returning a null name for
            // them. Rows are sorted by RefNo, descending.
            string strSql = "SELECT NCSMastId,REfNo,acmast.name    FROM NCSMAst " +
                 Settings.dbNoLockString +
                 " left join "+
                 " acmast " +
                 Settings.dbNoLockString +
                 " on ncsmast.acsubid = acmast.acmastid " +
                 " WHERE NcsMast.R = 0 AND NcsMast.T = 0 AND " + filterCondiString +
                 " ORDER BY NCSMast.RefNo DESC ";

            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
        }

        public DataSet getNcsReport(string strCondistring,string orderString)
        {
            // Returns one row per NcsDet row whose R and T are 0. The left joins keep a row even
            // when its crop, unit, party view or PartyMastK row is missing. Only detail rows are
            // filtered on R and T, so any master condition must come from strCondistring. SlNo is
            // always 0 from the query.
            string strSql = " SELECT 0 as SlNo, Ncsmast.ncsmastid, (Ncsmast.Fromdt) as FromDT, Ncsmast.todt, " +
         "cast(Ncsmast.Sno as int) as Sno,cast(Ncsmast.refno as int) as refno, Ncsmast.acres,NcsMast.Remark, " +
         "Ncsdet.rate, Ncsdet.qty, Ncsdet.amount,  Ncscrop.namek as CropName,Ncscrop.name as CropNameE, Ncscrop.porder, " +
         "Ncsunit.Name as UnitName, ShareViewAll.pfix, ShareViewAll.vcno, ShareViewAll.sfix,ShareViewAll.shortAc as Account," +
         "ShareViewAll.Name AS PARTYNAMEE,PartyMastK.Namek as PartyName, isnull(PartyMastK.pnamek,'') as PnameK," +
         "isnull(PartyMastK.Add1K,'') as Add1K,isnull(PartyMastK.Add2K , '') as Add2k,isnull(PartyMastK.Add3K,'') as Add3k ," +
         "isnull(PartyMastK.PostK,'') as PostK,ShareViewAll.prelation,ShareViewAll.DoorNo," +
         "ShareViewAll.ADD1,ShareViewAll.ADD2,ShareViewAll.ADD3 ," +
         "isnull(ShareViewAll.PlaceName,'') as PlaceName, isnull(ShareViewAll.PlaceNameK,'') as PlaceNamek ," +
         "ShareViewAll.AAdharIDNo,ShareViewAll.RupaycardNo" +

         " FROM ncsmast" +
         
         " INNER JOIN ncsdet  ON  Ncsmast.ncsmastid = Ncsdet.ncsmastid " +
         " left JOIN ncscrop   ON  Ncsdet.ncscropid = Ncscrop.ncscropid " +
         " LEFT OUTER JOIN ncsunit  ON  Ncsdet.Ncsunitid = Ncsunit.NcsUnitid " +
         " left join ShareViewAll on   ncsmast.AcSubid = ShareViewAll.acMastID" +
        " LEFT JOIN Partymastk ON ShareViewAll.partymastId = PartyMastK.PartyMastId " +
        " where NCsDet.R = 0 and NcsDet.T = 0 and  " + strCondistring +
        " Order By "+ orderString;

        DataSet ds;
        DataBase db = new DataBase();
        using (IDbConnection conn = db.GetConnection())
        {
            ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
        }
        return ds;
    }


        public DataSet getNCSQuery(string strPartyMastId)
        {
            // Lists the NcsMast rows with R and T equal to 0 for accounts whose ShareViewAll row
            // has this PartyMastID, newest FromDt first. The inner join drops masters with no
            // ShareViewAll match.
            string strSql = " SELECT Ncsmast.ncsmastid, " +
          " Ncsmast.FromDT, " +
          "Ncsmast.todt, (Ncsmast.Sno)" +
          " as Sno,(Ncsmast.refno)" +
          " as refno, " +
          "Ncsmast.acres," +
          "Ncsmast.MID," +
          "NcsMast.Remark" +
          "  FROM ncsmast  INNER join ShareViewAll on   " +
          "ncsmast.AcSubid = ShareViewAll.acMastID" +
          "  where  ShareViewAll.PartyMastID = '" +
          escapeQuotes(strPartyMastId) + "' and NcsMast.R = 0 and NcsMast.T = 0  order by FromDt desc";


            DataSet ds;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                ds = db.ExecuteDataset(conn, CommandType.Text, strSql);
            }
            return ds;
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
