/*
 * Reads and writes party master rows through the DataBase helper, with each method opening its own
 * connection inside a using block. post saves a PartyHeadDS in one ReadCommitted transaction,
 * running link filling, preparation, change tracking, the update and the head-office update in
 * that order before it commits. fillByID loads a dataset by partyMastID, and the three list
 * methods run fixed SELECT text on PARTYMAST that keeps only rows where R and T are zero.
 */
using System;
using System.Data;
using Common;
using Share.DS;
using DataAccess;

namespace Share.DAL
{
	public class PartyHeadDB
	{
		public PartyHeadDB()
		{
		}

        /// <summary>
        /// Updating PartyHead Dataset
        /// </summary>
        public bool post(PartyHeadDS partyHeadDS, EntryEnum entry)
        {
            DataBase objDataBase = new DataBase();
            IDbTransaction trans = null;

            try
            {
                DataRow drCurrent;
                // Reading Rows[0] throws when the partyMast table is empty, before any connection
                // opens, and the catch below reports that as a DALException.
                drCurrent = partyHeadDS.Tables["partyMast"].Rows[0];

                using (IDbConnection conn = objDataBase.GetConnection())
                {
                    // The last three DataBase calls receive trans, so their writes share this
                    // transaction; if any step throws, Commit is skipped.
                    trans = conn.BeginTransaction(IsolationLevel.ReadCommitted);

                    //partyHead
                    Utility.FillLink(partyHeadDS, "PartyMast", "PartyMastID", objDataBase.GetEntrydt());
                    objDataBase.prepareDsForUpdation(partyHeadDS, "PartyMast", entry);
                    objDataBase.TrackUpdate(partyHeadDS, entry, trans, "PartyMast", "partyMastId");
                    objDataBase.UpdateDataset(partyHeadDS, entry, trans, "PartyMast", "partyMastId");
                    objDataBase.UpdateDataForHO(partyHeadDS, entry, trans, "PartyMast", "partyMastId");

                    trans.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a bad connection or an empty table, reaches callers as
                // a DALException that carries the dataset.
                throw new DALException("Updataion failure", ex, partyHeadDS);
            }
            finally
            {
                // trans is still null when the failure comes before BeginTransaction, so the null
                // check keeps Dispose from being called on nothing.
                if (trans != null)
                    trans.Dispose();
            }
        }

        public void fillByID(PartyHeadDS partyHeadDS, string strPartyMastID)
        {
            DataBase objDataBase = new DataBase();
            using (IDbConnection conn = objDataBase.GetConnection())
            {
                // The key column is passed as "partyMastID", with the ID given as a string.
                objDataBase.FillDatasetByID(partyHeadDS, conn, "partyMastID", strPartyMastID);
            }
        }

        /// <summary>
        /// To list only the party heads.
        /// </summary>
        public DataSet getPartyHeadList()
        {
            // Settings.dbNoLockString sits between the table name and WHERE. Rows come back
            // unordered, with ORGTYPEID and NOMASTID included.
            string sql = "SELECT PARTYMASTID,NAME,ORGTYPEID,NOMASTID FROM PARTYMAST "
                            + Settings.dbNoLockString +
                            " WHERE TYPE = 2 AND R= 0 AND T = 0 ";
            DataSet myds;
            DataBase objDataBase = new DataBase();
            using (IDbConnection conn = objDataBase.GetConnection())
            {
                myds = objDataBase.ExecuteDataset(conn, CommandType.Text, sql);
            }

            return myds;
        }

        /// <summary>
        /// To list Parents [HO, CO, RO, BO]
        /// </summary>
        public DataSet getPartyParentList(int type)
        {
            // type is joined into the SQL text as a number; for example, type 3 gives "WHERE TYPE
            // =3 AND R= 0 AND T = 0".
            string sql = "SELECT PARTYMASTID,NAME FROM PARTYMAST "
                            + Settings.dbNoLockString +
                            " WHERE TYPE =" + type
                            + " AND R= 0 AND T = 0 ";
            DataSet myds;

            DataBase objDataBase = new DataBase();
            using (IDbConnection conn = objDataBase.GetConnection())
            {
                myds = objDataBase.ExecuteDataset(conn, CommandType.Text, sql);
            }

            return myds;
        }

        /// <summary>
        /// To list only the party heads.
        /// </summary>
        public DataSet getPartyHeads()
        {
            // Uses the same filter as getPartyHeadList but returns only the ID and name, sorted by
            // name.
            string sql = "SELECT PARTYMASTID,NAME FROM PARTYMAST "
                            + Settings.dbNoLockString +
                            " WHERE TYPE = 2 AND R= 0 AND T = 0 " +
                            " order by name ";
            
                DataSet myds;
                DataBase objDataBase = new DataBase();
                using (IDbConnection conn = objDataBase.GetConnection())
                {
                    myds = objDataBase.ExecuteDataset(conn, CommandType.Text, sql);
                }
            
            return myds;
        }
    }
}
