/*
 * Saves and reads account records held in AcMast together with their AcExtra row, and builds list
 * and report queries over account, party and YashMast data. post works on the first Acmast row
 * inside one ReadCommitted transaction. It numbers new entries, rejects a duplicate account
 * number, links and prepares the dataset, then runs tracking, the dataset update and the
 * head-office update before committing. Unlike the SHG classes, post lets exceptions leave
 * unwrapped. The read methods each open a connection for one statement, and the list and report
 * methods append a condition written by the caller verbatim.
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
    /// Database Layer class for YashaswiniMast resposible for database transactions  
    /// </summary>
    public class YashaswiniMastDB
    {
        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <returns>void</returns>
        public YashaswiniMastDB()
        { 
        }        
        #endregion

        #region method for post
        /// <summary>
        /// post method to post yashaswini dataset
        /// </summary>
        /// <param name="yashaswiniMastDS">yashaswiniMastDS</param>
        /// <param name="entry">EntryEnum</param>
        /// <returns>bool</returns>
        public bool post(YashaswiniMastDS yashaswiniMastDS, EntryEnum entry)
        {
            DataBase db = new DataBase();
            IDbTransaction myTrans = null;  
            try
            {
                DataRow dr;
                AccountDB accountDB = new AccountDB();
                NomastDB nomastDB = new NomastDB();               
                // Row 0 of Acmast is required; an empty table throws here, before any connection
                // opens.
                dr = yashaswiniMastDS.Tables["Acmast"].Rows[0];
                using (IDbConnection myConnection = db.GetConnection())
                {
                    // The numbering and duplicate-check helpers below are given this transaction
                    // and db, so they run on the same transaction as the writes and share its
                    // commit.
                    myTrans = myConnection.BeginTransaction(IsolationLevel.ReadCommitted);

                    if (entry == EntryEnum.New)
                    {
                        // Only new entries call createNewAccountNumber, and it runs before the
                        // duplicate check on the same row; modified entries go straight to the
                        // check.
                        nomastDB.createNewAccountNumber(dr, myTrans, db);
                    }
                    // A false result aborts with the row's Account value in the message; Commit is
                    // never reached, so nothing from this call is committed.
                    if (nomastDB.validateDuplicateAccountNumber(dr, entry, myTrans, db) == false)
                    {
                        throw new Exception("DUPLICATE  NUMBER: " + dr["Account"].ToString());
                    }

                    string partymastId = null;
                    if (entry == EntryEnum.Modify)
                    {
                        PartyDB partyDB = new PartyDB();
                        partymastId = partyDB.getPartyMastIDbyAcmastID(dr["AcmastID"].ToString());
                    }

                    Utility.FillLink(yashaswiniMastDS, "Acmast", "AcmastId", db.GetEntrydt());

                    // AcExtra must have at least one row. The copy runs after FillLink, so AcExtra
                    // gets the AcmastId the Acmast row holds once FillLink has run.
                    yashaswiniMastDS.Tables["AcExtra"].Rows[0]["AcSubBaseId"] = dr["AcmastId"];

                    db.prepareDsForUpdation(yashaswiniMastDS, "Acmast", entry);

                    //track update
                    db.TrackUpdate(yashaswiniMastDS, entry, myTrans, "Acmast", "AcMastId");
                    db.UpdateDataset(yashaswiniMastDS, entry, myTrans, "AcMast", "AcMastId");
                    //update Atlocal
                    db.UpdateDataForHO(yashaswiniMastDS, entry, myTrans, "AcMast", "AcMastId");
                    
                    myTrans.Commit();
                    return true;
                }
            }
            catch (Exception e)
            {
                // The exception is rethrown as it is rather than wrapped, so callers see messages
                // such as the duplicate-number one directly; finally still disposes the
                // transaction.
                throw (e);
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
        /// Fill method for yashaswini tables
        /// </summary>
        /// <param name="yashaswiniMastDS">yashaswiniMastDS</param> 
        /// <param name="strAcMastId">strAcMastId</param> 
        /// <returns>void</returns>
        public void fillByID(YashaswiniMastDS yashaswiniMastDS, string strAcMastId)
        {
            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                db.FillDatasetByID(yashaswiniMastDS, myConnection, "AcMastID", strAcMastId);               
            }           

        }
        #endregion

        #region method to getentityproperty
        /// <summary>
        /// getentityproperty method to get entity details
        /// </summary>
        /// <param name="acmastID">acmastID</param>
        /// <returns>DataSet</returns>
        public DataSet getentityproperty(string acmastID)
        {
            DataSet ds;

            string strSql;
            // Returns every column of the AcMAst row with this id, with the lock setting after the
            // table; a null id is searched as the empty string.
            strSql = "SELECT * FROM AcMAst " + Settings.dbNoLockString
                           + " WHERE AcMAst.acmastid"
                           + "='" + (acmastID ?? string.Empty).Replace("'", "''") + "'";

            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                ds = db.ExecuteDataset(myConnection, CommandType.Text, strSql);               
            }

            return ds;
        }
        #endregion

        #region method to get Yashaswnini Insurance List
        /// <summary>
        /// method to get Yashaswnini Insurance List
        /// </summary>
        /// <param name="strCondi">strCondi</param>
        /// <returns>DataSet</returns>
        public DataSet getYashaswniniInsuranceList(string strCondi)
        {
            string strSql;
            // Only AcSub rows with type = 3 are listed. strCondi comes after that and must be a
            // complete condition, since an empty one leaves a dangling and. Left joins keep
            // accounts with no AcExtra, party member or YashMast row, and the newest EDT comes
            // first.
            strSql =
                " SELECT  AcSub.AcmastId,"
                    + "AcSub.account,"
                    + "AcSub.VcNo,"
                    + " AcSub.Name as GroupName ,"
                    + " PartyMem.Name,"
                    + " AcSub.T ,"
                    + "yashMast.yashMastID ,"
                    + "AcSub.UN as UserName,"
                    + "AcSub.AcOpenDt"
                + " From  AcSub  "
                + Settings.dbNoLockString
                + " left join AcExtra "
                + Settings.dbNoLockString
                + "  on AcSub.Acmastid = acextra.acmastid "
                + " left join PartyMem "
                + Settings.dbNoLockString
                + "  on AcExtra.partymemid = partyMem.PartyMemId  "
                + " Left join YashMast "
                + Settings.dbNoLockString
                + "  on yashmast.AcMastId = acsub.AcMastId "
                + " where  "
                + "    AcSub.type = 3 and "
                + strCondi + " Order by AcSub.EDT desc ";

            DataSet ds = new DataSet();
            DataBase db = new DataBase();
            using (IDbConnection myConnection = db.GetConnection())
            {
                ds = db.ExecuteDataset(myConnection, CommandType.Text, strSql);               
            }
            return ds;


        }

        #endregion 

        #region method to get Yashaswnini Insurance Report
        /// <summary>
        /// method to get Yashaswnini Insurance Report
        /// </summary>
        /// <param name="strCondi">strCondi</param>
        /// <returns>DataSet</returns>
        public DataSet getYashaswniniReport(string strCondi)
        {
            string strSql;
            // Voucher is left joined, but its R and T are tested in WHERE and Billmast is inner
            // joined on it, so only accounts with an active matching voucher and bill appear.
            // isnull turns a missing relation into 'SELF', and AddressK rows are limited to Lang
            // 'KN'. Ordering by account, then SlNo, keeps each account's members together in
            // sequence. strCondi follows the final AND and must be a full condition.
            strSql =
                " SELECT partyall.salute,Acmast.Account,yashmem.slno,AcMAst.EccNo,acmast.Name,"
                + " partyall.Prelation,partyall.Pname,partyall.DoorNo,partyall.Add1,partyall.Add2,partyall.Add3,"
                + " partyall.Post,partyall.Pincode,partyall.sex,partyall.BirthDt,partyall.MobileNo,partyall.VillageName,"
                + " partyall.AreaName,partyall.OccupationName,partyall.DesignationName,partyall.TalukName,"
                + " partyall.DistrictName,partyall.MemHdPfix,partyall.MemberNo,partyall.Castename,AddressK.NameK,AddressK.PnameK,"
                + " AddressK.DoorNoK,AddressK.Add1K,AddressK.Add2K,AddressK.Add3K,AddressK.PostK,YashMem.Name as YName,"
                + " YashMem.Prelation as YPrelation,Yashmem.PName as YPName ,YashMem.Sex as ysex,"
                + " YashMem.age AS yAge ,YashMem.isnew, YashMem.Amount , isnull(ALLMAST.Name, 'SELF') AS YRelation ,"
                + "billmast.BillNo,BillMast.Dt,YashMem.AadharIdNo from AcMast "
                + Settings.dbNoLockString
                + " inner join partyall " + Settings.dbNoLockString
                + " on AcMast.PartyMastID = partyall.PartyMastID  "
                + " LEFT join voucher " + Settings.dbNoLockString
                + " on voucher.AcSubId = acmast.AcMastId AND VOUCHER.AcMAstID =Voucher.AcHeadID "
                + " inner join Billmast " + Settings.dbNoLockString
                + " on voucher.BillMastId = billmast.billmastid "
                + " inner join YashMast " + Settings.dbNoLockString
                + " on acmast.acmastid = yashmast.AcMastID "
                + " left  join YashMem " + Settings.dbNoLockString
                + " on YashMast.YashMastID= yashmem.YashMastID "
                + " left join allmast " + Settings.dbNoLockString
                + " on YashMem.RelationID = allmast.AllMastId   "
                + " inner join AddressK " + Settings.dbNoLockString
                + " on partyall.PartyMastID = addressk.PartyMastID  "
                + " and addressk.Lang = 'KN'"
                + " where acmast.r = 0 and acmast.t = 0"
                + " and voucher.r=0 and voucher.T=0"
                + " and yashmast.r=0  "
                + " and yashmast.t = 0 and addressk.R = 0 and addressk.T = 0 AND "
                + strCondi
                + " order by acmast.account,YashMem.SlNo ";

       DataSet dsReport = new DataSet();
        DataBase db = new DataBase();
        using (IDbConnection myConnection = db.GetConnection())
        {  
           dsReport = db.ExecuteDataset(myConnection, CommandType.Text, strSql);
        }
        
        return dsReport;
          }
        #endregion 
    }
}
