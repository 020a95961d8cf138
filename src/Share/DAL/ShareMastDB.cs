/*
 * Reads and writes share accounts. Two posting methods save a ShareMastDS inside one ReadCommitted
 * transaction, and the query methods each open their own connection, run a text SQL command and
 * return a DataSet, a string or a bool. In post, the first Acmast row drives every step: an
 * account number step on add, then a duplicate check that aborts by throwing, then dataset writes
 * keyed on AcMastId. When the parent's super id is #ACMASSHARECAPITAL, post also rewrites the
 * membership fields of the linked PartyMast rows. Values placed inside quoted SQL literals go
 * through SqlText, while condition, filter and order strings from callers are appended to the SQL
 * as given.
 */
using System;
using System.Data;

using Share.DS;

using Common;
using DataAccess;

namespace Share.DAL
{
    public class ShareMastDB 
    {

        public ShareMastDB()
        {
           
        }

      

        /// <summary>
        /// Saves the share account for an add or an update and returns true once Commit runs; every
        /// failure reaches the caller as an exception, so false is never returned. Acmast and
        /// AcExtra must each hold at least one row, because both are read at index 0.
        /// </summary>
        public bool post(ShareMastDS shareMastDS, EntryEnum entry)
        {
            DataBase dataBase = new DataBase();
            // Declared outside the try so the finally block can dispose it after any exception
            // that follows BeginTransaction.
            IDbTransaction trans = null;
            try
            {
                AccountDB acDB = new AccountDB();
                NomastDB nomastDB = new NomastDB();
                // The duplicate check, the AcExtra link and both PartyMast updates read only this
                // first Acmast row.
                DataRow drAcmast = shareMastDS.Tables["Acmast"].Rows[0];
                using (IDbConnection conn = dataBase.GetConnection())
                {
                    // The dataset writes and the PartyMast updates below are passed this
                    // transaction, so none of them is committed unless control reaches Commit.
                    trans = conn.BeginTransaction(IsolationLevel.ReadCommitted);

                    if (entry == EntryEnum.AddEntry)
                    {
                        // Only an add runs createNewAccountNumber; an update keeps the Account
                        // already in the row, and the duplicate check below still tests it.
                        nomastDB.createNewAccountNumber(drAcmast, trans, dataBase);
                    }


                    // A false result throws before any dataset write, so Commit is skipped and the
                    // finally block disposes the uncommitted transaction.
                    if (!nomastDB.validateDuplicateAccountNumber(drAcmast, entry, trans, dataBase))
                    {
                        throw new Exception("DUPLICATE SHARE NUMBER: " + drAcmast["Account"].ToString());
                    }

                    // Stays null on an add; on an update it holds the party stored for this
                    // account, which is later compared with the posted PartyMastId.
                    string PartyMastIDByAcMastID = null;



                    if (entry == EntryEnum.UpdateEntry)
                    {
                        PartyDB partyDB = new PartyDB();
                        // Read before the dataset writes below, so it reflects the party linked to
                        // this AcmastID before this post; the lookup is not given the open
                        // transaction.
                        PartyMastIDByAcMastID = partyDB.getPartyMastIDbyAcmastID(drAcmast["AcmastID"].ToString());
                    }

                    // Runs after the account number and duplicate steps; the next line copies
                    // AcmastId only after this call, so AcExtra receives whatever id the Acmast
                    // row holds at that point.
                    Utility.FillLink(shareMastDS, "Acmast", "AcmastId", dataBase.GetEntrydt());
                    // Links the AcExtra row to its account; an empty AcExtra table makes this line
                    // throw and aborts the post.
                    shareMastDS.Tables["AcExtra"].Rows[0]["AcSubBaseId"] = drAcmast["AcmastId"];

                    // These four calls run in this order on the same transaction, all naming
                    // Acmast and its AcMastId key.
                    dataBase.prepareDsForUpdation(shareMastDS, "Acmast", entry);
                    dataBase.TrackUpdate(shareMastDS, entry, trans, "Acmast", "AcMastId");
                    dataBase.UpdateDataset(shareMastDS, entry, trans, "AcMast", "AcMastId");
                    dataBase.UpdateDataForHO(shareMastDS, entry, trans, "AcMast", "AcMastId");


                    // PartyMast is touched only when the parent's super id is this value; any
                    // other share account goes straight to Commit. The lookup does not use the
                    // open transaction.
                    if (acDB.getAcSuperIDByID(drAcmast["AcParentId"].ToString()) == "#ACMASSHARECAPITAL")
                    {

                        // The same cleaned EDT text is stamped on the cleared party and on the
                        // newly linked party.
                        string edt = Utility.CleanDateTime(drAcmast["EDT"].ToString());

                        // The old party is cleared only on an update whose posted PartyMastId
                        // differs from the stored one. Example: stored P1 and posted P2 clear P1
                        // and then fill P2; posted P1 skips the clear. When the stored value is
                        // null, Equals returns false, so the clear runs with SqlText turning null
                        // into an empty PartymastId.
                        if (entry == EntryEnum.UpdateEntry
                        && drAcmast["PartyMastId"].ToString().Equals(PartyMastIDByAcMastID) == false)
                        {
                            // The MemId condition limits the reset to a party whose membership
                            // still points at this account, so a party already linked to another
                            // account is left unchanged.
                            string clearPartyMast = "UPDATE PartyMast SET MemId = null, MemHdID = null, MemHdPfix ='', MemNoPfix ='', MemNoPzero =00, MemNoVcno =0, MemNoSfix ='', MemberNo ='', MemShortAc ='', EDT ='" + edt + "' WHERE PartyMast.PartymastId = '" + SqlText(PartyMastIDByAcMastID) + "' AND PartyMast.MemId ='" + SqlText(drAcmast["AcmastId"]) + "'";
                            dataBase.ExecuteNonQuery(trans, CommandType.Text, clearPartyMast);
                        }

                        // The parent's prefix is read outside the transaction and stored as
                        // MemHdPfix.
                        string HdpfixByAcparentId = acDB.getAcPfix(drAcmast["AcParentId"].ToString());
                        // Copies the account id, parent id, parent prefix, the Pfix, Pzero, VcNo
                        // and Sfix parts, and both account numbers into the posted party's row.
                        // This runs on every add and update of this kind, even when the party is
                        // unchanged.
                        string updatePartyMast = "UPDATE PartyMast SET MemId = '" + SqlText(drAcmast["AcmastId"].ToString().Trim()) + "', MemHdID ='" + SqlText(drAcmast["AcParentID"]) + "', MemHdPfix ='" + SqlText(HdpfixByAcparentId) + "', MemNoPfix ='" + SqlText(drAcmast["Pfix"]) + "', MemNoPzero ='" + SqlText(drAcmast["Pzero"]) + "', MemNoVcno ='" + SqlText(drAcmast["VcNo"]) + "', MemNoSfix ='" + SqlText(drAcmast["Sfix"]) + "', MemberNo ='" + SqlText(drAcmast["Account"]) + "', MemShortAc ='" + SqlText(drAcmast["AccountK"]) + "', Edt ='" + edt + "' WHERE PartyMast.PartymastId = '" + SqlText(drAcmast["PartymastId"]) + "'";
                        dataBase.ExecuteNonQuery(trans, CommandType.Text, updatePartyMast);


                    }



                    // Commit is the last step inside the using block, while the connection is
                    // still open; an exception anywhere above skips it.
                    trans.Commit();

                }

                return true;                


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

                // trans is still null if GetConnection or BeginTransaction threw, so this guard
                // avoids a null dereference in the cleanup.
                if (trans != null)
                {
                    trans.Dispose();
                }


            }
        }

        /// <summary>
        /// Saves the dataset after stamping an entry-mode flag from billTypeSecurity. Unlike post,
        /// it calls createNewAccountNumber whatever entry is, skips TrackUpdate and the PartyMast
        /// writes, and calls UpdateDataset without a table or key name.
        /// </summary>
        public bool postEntryMode(ShareMastDS shareMastDS, EntryEnum entry, int billTypeSecurity)
        {
            DataBase dataBase = new DataBase();
            IDbTransaction trans = null;

            try
            {


                // FillLink, the flag and prepareDsForUpdation all run before a connection is
                // opened, whereas post calls FillLink only after the duplicate check.
                Utility.FillLink(shareMastDS, "Acmast", "AcmastId", dataBase.GetEntrydt());


                Utility.fillEntryModeFlag(shareMastDS, billTypeSecurity);

                dataBase.prepareDsForUpdation(shareMastDS, "Acmast", entry);

                using (IDbConnection conn = dataBase.GetConnection())
                {
                    // An empty Acmast table throws here, after the connection opens but before any
                    // transaction exists, so trans stays null for the finally block.
                    DataRow shareMastRow = shareMastDS.Tables["Acmast"].Rows[0];
                    trans = conn.BeginTransaction(IsolationLevel.ReadCommitted);


                    NomastDB nomastDB = new NomastDB();
                    // Runs for updates as well as adds, unlike in post.
                    nomastDB.createNewAccountNumber(shareMastRow, trans, dataBase);

                    // Check for duplicate account number
                    if (!nomastDB.validateDuplicateAccountNumber(shareMastRow, entry, trans, dataBase))
                    {
                        throw new Exception("DUPLICATE SHARE NUMBER: " + shareMastRow["Account"].ToString());
                    }

                    // This is the only UpdateDataset call that passes no table or key name.
                    dataBase.UpdateDataset(shareMastDS, entry, trans);
                    dataBase.UpdateDataForHO(shareMastDS, entry, trans, "Acmast", "AcmastId");
                    trans.Commit();
                }




                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (trans != null)
                {
                    trans.Dispose();
                }

            }


        }

        /// <summary>
        /// Fills the caller's dataset in place instead of returning a new one; the connection is
        /// disposed as soon as the fill returns.
        /// </summary>
        public void fillByID(ShareMastDS shareMastDS, string acMastID)
        {
            DataBase data = new DataBase();

            using (IDbConnection conn = data.GetConnection())
            {

                data.FillDatasetByID(shareMastDS, conn, "AcMastId", acMastID);
            }
        }


        /// <summary>
        /// condistring is appended after WHERE as raw SQL, so callers pass a complete predicate
        /// with any literals already quoted. Rows come back in descending TNO order.
        /// </summary>
        public DataSet shareListByCondi(string condistring)
        {

            // Settings.dbNoLockString is inserted after the table names in most queries in this
            // class.
            string cmdString = "SELECT AcMastId,Account,AcOpenDt,salute,Name,Prelation,Pname,DoorNo,Add1,  Pfix, Vcno, Sfix, Add2, Add3, Post, PinCode, LocId, SecId,MobileCode, MobileNo,  ResPhoneCode, ResPhoneNo, sex, OfficePhoneCode, OfficePhoneNo, AreaName, OccupationName,  DesignationName, BirthDt, CategoryName,PartyMastId,IsClosed, T  FROM AcSubAll " + Settings.dbNoLockString + " WHERE " + condistring + " ORDER BY TNO DESC";
            DataBase dataBase = new DataBase();
            DataSet ds;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);

            }

            return ds;
        }


        /// <summary>
        /// The inner join drops an account whose VillageId has no Village match, so the caller gets
        /// an empty table rather than a row with a null PlaceName.
        /// </summary>
        public DataSet getPlaceByAcMastId(string acMastID)
        {
            string cmdString = " SELECT AcSub.VillageId,Village.PlaceName FROM AcSub " + Settings.dbNoLockString + " INNER JOIN Village " + Settings.dbNoLockString + " ON AcSub.VillageId = Village.VillageId  WHERE AcSub.AcmastId = '" + SqlText(acMastID) + "'";
            DataBase dataBase = new DataBase();
            DataSet ds;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);
            }

            return ds;

        }


        /// <summary>
        /// Reads the classification and flag columns of one AcSub row; an unknown id yields an
        /// empty table.
        /// </summary>
        public DataSet getEntityproperty(string acmastID)
        {
            string cmdString = "SELECT BalSheet, AcSuperId, AcActId, AcParentId,  LinkSub, HasSubAc, mid , t,isclosed FROM  AcSub " + Settings.dbNoLockString + " WHERE AcMastId='" + SqlText(acmastID) + "'";
            DataBase dataBase = new DataBase();
            DataSet ds;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);

            }

            return ds;
        }


        /// <summary>
        /// Only rows with R = 0 and IsClosed = 0 under the given parent and party qualify. The
        /// direct (string) cast accepts a null or a string scalar, but a DBNull value would throw
        /// InvalidCastException.
        /// </summary>
        public string getAcMastIDByPartyMastID(string acParentId, string partyMastID)
        {

            string cmdString = " SELECT Acmast.AcMastId from AcMast " + Settings.dbNoLockString + " where Acmast.R = 0 AND Acmast.IsClosed = 0  AND AcMast.AcparentId ='" + SqlText(acParentId) + "' AND AcMast.PartyMastId ='" + SqlText(partyMastID) + "'";
            DataBase dataBase = new DataBase();
            string acmastID;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                acmastID = (string)dataBase.ExecuteScalar(conn, CommandType.Text, cmdString);


            }

            return acmastID;
        }

        /// <summary>
        /// Maps both null and DBNull to string.Empty, so callers test for an empty string.
        /// filterString is joined to IsClosed = 0 with AND and must be a full SQL predicate.
        /// </summary>
        public string getAcMastIDByCondi(string filterString)
        {

            string cmdString = " SELECT ShareViewAll.AcMastId from ShareViewAll " + Settings.dbNoLockString + " where ShareViewAll.IsClosed = 0 AND " + filterString;
            DataBase dataBase = new DataBase();
            object obj;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                obj = dataBase.ExecuteScalar(conn, CommandType.Text, cmdString);


            }

            if (obj == null || obj == DBNull.Value)
            {
                return string.Empty;
            }
            else
            {
                return obj.ToString();
            }
        }

        /// <summary>
        /// R = 0 sits in the join condition, so nominees with another R value never match. The
        /// inner join also drops nominees whose party is missing from PartyList.
        /// </summary>
        public DataSet getNomineePartyNoByAcMastID(string acMastID)
        {

            string cmdString = "SELECT Nominee.PartymastId, PartyList.PartyNo  FROM PartyList " + Settings.dbNoLockString + " INNER JOIN  Nominee " + Settings.dbNoLockString + " ON PartyList.PartyMastId = Nominee.PartymastId AND Nominee.R = 0  WHERE Nominee.AcmastId = '" + SqlText(acMastID) + "'";
            DataBase dataBase = new DataBase();
            DataSet ds;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);

            }

            return ds;
        }

        /// <summary>
        /// Returns members of the account with their party number and names; members whose party is
        /// not in PartyList are dropped by the inner join.
        /// </summary>
        public DataSet getAcMemPartyNoAndNameValuelistByAcMastID(string acmastID)
        {

            string cmdString = "SELECT AcMem.PartymastId,PartyList.PartyNo,PartyList.Name, PartyList.MemberNo,PartyList.Pname  FROM AcMem " + Settings.dbNoLockString + " INNER JOIN PartyList " + Settings.dbNoLockString + " ON AcMem.PartyMastId = PartyList.PartymastId AND Acmem.R = 0  WHERE AcMem.AcmastId = '" + SqlText(acmastID) + "'";
            DataBase dataBase = new DataBase();
            DataSet ds;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);
            }

            return ds;
        }

        /// <summary>
        /// Same column set and Address build as getAcMemByAcmastID, plus MemberNo, MemShortAc and
        /// MemHdPfix, read only from AcMemView.
        /// </summary>
        public DataSet getAcMemListByAcmastID(string acmastID)
        {

            string cmdString = "SELECT AcMemView.PartyMastId, AcMemView.AcmastId,AcMemView.salute,AcMemView.Name, AcMemView.Prelation,AcMemView.Pname, AcMemView.DoorNo, AcMemView.Add1, AcMemView.Add2, AcMemView.Add3, AcMemView.post, AcMemView.PinCode, AcMemView.DesignationName,  ISNULL(RTRIM(LTRIM(AcMemView.DOORNO)),' ') + ISNULL(LTRIM(RTRIM(AcMemView.Add1)),' ') +  ISNULL(LTRIM(RTRIM(AcMemView.Add2)),' ') +  ISNULL(RTRIM(LTRIM(AcMemView.Add3)),' ') + ' ' + ISNULL(RTRIM(LTRIM(AcMemView.POST)),' ') + '-' + ISNULL(RTRIM(LTRIM(AcMemView.Pincode)),' ') AS Address,  AcMemView.PartyNo,AcMemView.MemberNo,AcMemView.MemShortAc,AcMemView.MemHdPfix  FROM AcMemView " + Settings.dbNoLockString + " WHERE AcmastId ='" + SqlText(acmastID) + "'";

            DataBase dataBase = new DataBase();
            DataSet ds;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);
            }

            return ds;
        }

        /// <summary>
        /// Tries AcMemView first, ordered by SLNO. If that yields no rows, it reads AcSubMastAll
        /// with a literal empty PartyNo, so both results have the same columns.
        /// </summary>
        public DataSet getAcMemByAcmastID(string acmastID)
        {
            // Address joins the trimmed parts with no separator between DoorNo and Add1. Example:
            // DoorNo '12', Add1 'Main St', Add2 and Add3 null, Post 'City', PinCode '5600' gives
            // '12Main St   City-5600'.
            string selectString = "SELECT PartyMastId, AcmastId,salute, Name, Prelation,Pname, DoorNo, Add1, Add2, Add3, post, PinCode, DesignationName,  ISNULL(RTRIM(LTRIM(DOORNO)),' ') + ISNULL(LTRIM(RTRIM(Add1)),' ') + ISNULL(LTRIM(RTRIM(Add2)),' ') + ISNULL(RTRIM(LTRIM(Add3)),' ') + ' ' + ISNULL(RTRIM(LTRIM(POST)),' ') + '-' + ISNULL(RTRIM(LTRIM(Pincode)),' ') AS Address "; 
            DataSet ds;
            DataBase dataBase = new DataBase();

            using (IDbConnection conn = dataBase.GetConnection())
            {
                //first try from acMemView
                ds = dataBase.ExecuteDataset(conn, CommandType.Text, selectString + ",PartyNo FROM AcMemView " + Settings.dbNoLockString + " WHERE AcmastId ='" + SqlText(acmastID) + "' ORDER BY ACMEMVIEW.SLNO");


                // Assumes the first query returns at least one table; the fallback result replaces
                // ds entirely.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    ds = dataBase.ExecuteDataset(conn, CommandType.Text, selectString + ", '' As PartyNo FROM AcSubMastAll " + Settings.dbNoLockString + " WHERE AcmastId ='" + SqlText(acmastID) + "'");

                }
            }


            return ds;
        }

        /// <summary>
        /// paraCondition must be a full predicate. With isWithNominee, ' AND Nominee.R = 0' is
        /// appended, and the Nominee columns plus the inner join to AllMast mean only accounts with
        /// such a nominee appear, one row per nominee.
        /// </summary>
        public DataSet getShareMastAllDetail(string paraCondition, bool isWithNominee)
        {

            string joinStr = Settings.dbNoLockString;
            // Status, party number and caste come through left joins, so without nominees an
            // account lacking any of them still appears, with nulls.
            string cmdstring = "SELECT ShareViewAll.*,  PartyStatus.PLCodeName AS PartyStatus,PartyList.PartyNo,Caste.Name AS CasteName ";

            if (isWithNominee == true)
            {
                cmdstring += ",Nominee.Name as NomineeName,Nominee.Namek as NomineeNamek, AllMast.Name AS NomineeRelation";
            }

            cmdstring += " FROM ShareViewAll " + joinStr + " LEFT OUTER JOIN  PartyStatus " + joinStr + " ON ShareViewAll.T = PartyStatus.IntCode LEFT OUTER JOIN  PartyList " + joinStr + " ON ShareViewAll.PartyMastID = PartyList.PartyMastId LEFT OUTER JOIN  Caste " + joinStr + " ON ShareViewAll.CasteId = Caste.CasteId ";

            if (isWithNominee == true)
            {
                cmdstring += " LEFT OUTER JOIN Nominee " + Settings.dbNoLockString + " ON ShareViewAll.ACMASTID =Nominee.ACMASTID  INNER JOIN AllMast " + Settings.dbNoLockString + " ON Nominee.RelationId = AllMast.AllMastId ";
                paraCondition += " AND Nominee.R = 0";
            }
                        
            // Rows are ordered by Pfix, then Vcno, then Sfix.
            cmdstring += " WHERE " + paraCondition + " ORDER BY ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix ";

            DataBase dataBase = new DataBase();
            DataSet ds;
            using (IDbConnection conn = dataBase.GetConnection())
            {
                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdstring);
            }

            return ds;
        }

        /// <summary>
        /// Returns nominees with R = 0 that also match paraCondition. AllMast is left-joined with R
        /// = 0 in the join, so a missing or flagged relation leaves RelationName null instead of
        /// dropping the nominee.
        /// </summary>
        public DataSet getNomineeList(string paraCondition)
        {

            string cmdString = "SELECT Nominee.NomineeId, Nominee.AcmastId, Nominee.PartymastId, Nominee.Name,Nominee.Namek, Nominee.RelationId, Nominee.Add1,  Nominee.BirthDt,Nominee.GuarName,Nominee.GuarAdd1,Nominee.Minor,Nominee.Dt,  AllMast.Name AS RelationName,Allmast.NameK As RelationNameK,  PartyList.MemberNo, PartyList.PartyNo  FROM Nominee " + Settings.dbNoLockString + " LEFT OUTER JOIN  AllMast " + Settings.dbNoLockString + " ON Nominee.RelationId = AllMast.AllMastId AND Allmast.R = 0 LEFT OUTER JOIN  PartyList " + Settings.dbNoLockString + " ON Nominee.PartymastId = PartyList.PartyMastId  WHERE Nominee.R = 0 AND " + paraCondition;
            DataBase dataBase = new DataBase();
            DataSet ds;
            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);
            }

            return ds;
        }

        /// <summary>
        /// The inner join to PartyList drops members without a party row, while the left join to
        /// Designation keeps members without a designation, leaving DesignationName null.
        /// </summary>
        public DataSet getAccountOperatorList(string paraCondition)
        {
            string cmdString = "SELECT AcMem.AcMemId, AcMem.PartyMastId, AcMem.AcmastId, AcMem.DesignationId, AcMem.ShareRate,  PartyList.MemberNo, PartyList.Name, PartyList.Pname, PartyList.Add1, PartyList.PartyNo, PartyList.Add2, PartyList.Add3, PartyList.DoorNo,  PartyList.post,PartyList.PinCode, PartyList.Prelation, Designation.Name AS DesignationName  FROM AcMem " + Settings.dbNoLockString + " INNER JOIN  PartyList " + Settings.dbNoLockString + " ON AcMem.PartyMastId = PartyList.PartyMastId LEFT OUTER JOIN  Designation " + Settings.dbNoLockString + " ON AcMem.DesignationId = Designation.DesignationId  WHERE AcMem.R = 0 AND " + paraCondition;
            DataBase dataBase = new DataBase();
            DataSet ds;
            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);
            }

            return ds;
        }

        /// <summary>
        /// Runs cmdString exactly as given, with no quoting, filter or ordering added.
        /// </summary>
        public DataSet getBySqlCommdString(string cmdString)
        {
            DataBase dataBase = new DataBase();
            DataSet ds;
            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);
            }

            return ds;
        }

        /// <summary>
        /// Gets the party's MemId through PartyMastDB and returns null, not an empty DataSet, when
        /// that id equals string.Empty. A null id passes the check, and SqlText turns it into an
        /// empty literal.
        /// </summary>
        public DataSet getMemNomineeListByPartyMastId(string partymastid)
        {
            string cmdString;
            DataSet ds = null;
            PartyMastDB partyMastDB = new PartyMastDB();
            string acMastID = partyMastDB.getMemId(partymastid);



            if (acMastID != string.Empty)
            {
                cmdString = "SELECT PartymastId, Name, RelationId, Add1, BirthDt,  GuarName, GuarAdd1, Minor, Dt, NameK  FROM Nominee " + Settings.dbNoLockString + " WHERE R= 0 AND T =0  AND AcmastId ='" + SqlText(acMastID) + "'";
                DataBase dataBase = new DataBase();

                using (IDbConnection conn = dataBase.GetConnection())
                {

                    ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);

                }


            }

            return ds;
        }

        /// <summary>
        /// Takes the most recently opened account under acparentId for the party and returns its
        /// nominees with R and T at 0. Example: of two such accounts, only the nominees of the one
        /// with the later acopendt come back. The method returns null when no account matches.
        /// </summary>
        public DataSet getNonMemNomineeListByPartyMastId(string partymastid, string acparentId)
        {

            DataSet ds = null;

            string acMastIdCmd;
            string nomineeCmdString;
            DataBase dataBase = new DataBase();
            object acMastId;

            // Unlike getAcMastIDByPartyMastID, this lookup has no R or IsClosed condition, so any
            // account under the parent qualifies.
            acMastIdCmd = "select top 1 acmast.AcMastId from acmast  WHERE AcMast.acparentid ='" + SqlText(acparentId) + "' and acmast.partymastid = '" + SqlText(partymastid) + "' order by AcMast.acopendt desc";
            nomineeCmdString = "SELECT PartymastId, Name, RelationId, Add1, BirthDt,  GuarName, GuarAdd1, Minor, Dt, NameK  FROM Nominee " + Settings.dbNoLockString + " WHERE R= 0 AND T =0";

            using (IDbConnection conn = dataBase.GetConnection())
            {
                acMastId = dataBase.ExecuteScalar(conn, CommandType.Text, acMastIdCmd);

                if (acMastId != null)
                {

                    ds = dataBase.ExecuteDataset(conn, CommandType.Text, nomineeCmdString + " AND AcmastId ='" + SqlText(acMastId) + "'");

                }

            }

            return ds;
        }

        /// <summary>
        /// Relation is left-joined, so a nominee whose RelationId has no Relation row keeps a null
        /// RelationNAme.
        /// </summary>
        public DataSet getNominee(string acmastID)
        {
            string cmdString = "SELECT Nominee.*,relation.Name as RelationNAme FROM Nominee  " + Settings.dbNoLockString + " Left join Relation on Nominee.Relationid = Relation.Relationid  WHERE Nominee.R = 0 AND Nominee.T = 0 AND Nominee.AcmastId ='" + SqlText(acmastID) + "'";
            DataBase dataBase = new DataBase();
            DataSet ds;
            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);
            }

            return ds;
        }

        /// <summary>
        /// Returns every AcMem column for the account, limited to rows with both R and T equal to
        /// 0.
        /// </summary>
        public DataSet getAcMem(string acmastID)
        {
            string cmdString = "SELECT AcMem.* FROM AcMem " + Settings.dbNoLockString + " WHERE R = 0 AND T = 0 AND AcmastID ='" + SqlText(acmastID) + "'";
            DataBase dataBase = new DataBase();
            DataSet ds;
            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);

            }

            return ds;
        }

        /// <summary>
        /// Runs two lookups on one connection: first the demand's PayOrgMastId, then the party's
        /// PayOrgEmp row under that organisation. It returns true only when the second lookup gives
        /// a value other than null or DBNull. If the first lookup gives null or DBNull, SqlText
        /// yields an empty string and the second query matches PayOrgMastID = ''.
        /// </summary>
        public bool isValidPaySalDMDIDforParty(string paySalDmdMastID, string partyMastID)
        {
            string cmdString = "SELECT PayOrgMastId FROM PaySalDmdMast " + Settings.dbNoLockString + " WHERE R = 0 AND T =0 AND PaySalDmdMastID = '" + SqlText(paySalDmdMastID) + "'";
            DataBase dataBase = new DataBase();
            object payOrgMastId, payOrgEmpId;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                payOrgMastId = dataBase.ExecuteScalar(conn, CommandType.Text, cmdString);

                cmdString = "SELECT PayOrgEmpID FROM PayOrgEmp " + Settings.dbNoLockString + " WHERE R = 0 AND T = 0 AND PartyMastId ='" + SqlText(partyMastID) + "' AND PayOrgMastID = '" + SqlText(payOrgMastId) + "'";

                payOrgEmpId = dataBase.ExecuteScalar(conn, CommandType.Text, cmdString);



                if (payOrgEmpId == null || payOrgEmpId == DBNull.Value)
                {
                    return false;
                }
                else
                {
                    return true;
                }


            }

        }

        /// <summary>
        /// The inner join keeps only accounts with an AcSubK row whose PartyLang is null or equals
        /// the trimmed configured language. An account can appear more than once if several AcSubK
        /// rows qualify.
        /// </summary>
        public DataSet getShareMastWithAddress(string filterCondi)
        {
            string cmdString = "SELECT ShareViewAll.*,AcSubK.NameK, AcSubK.PNameK, AcSubK.SaluteK, AcSubK.Add1K, AcSubK.Add2K,AcSubK.Add3K, AcSubK.PostK  FROM ShareViewAll INNER JOIN  AcSubK ON ShareViewAll.AcMastId = AcSubK.AcMastId  WHERE " + filterCondi + " AND (AcSubK.PartyLang IS NULL OR AcSubK.PartyLang ='" + Settings.generalSetting.lang.Trim() + "')";
            DataBase dataBase = new DataBase();
            DataSet ds;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);
            }

            return ds;
        }

        /// <summary>
        /// The ORDER BY clause is added only when orderString is neither null nor empty; otherwise
        /// the row order is left to the database.
        /// </summary>
        public DataSet getShareMast(string filterCondiString, string orderString)
        {
            string cmdString = "SELECT ShareViewAll.Acmastid,ShareViewAll.AcparentId,ShareViewAll.Account,ShareViewAll.Name,ShareViewAll.LocId  FROM ShareViewAll " + Settings.dbNoLockString + " WHERE " + filterCondiString;

            if (!string.IsNullOrEmpty(orderString))
            {

                cmdString += " ORDER BY " + orderString;
            }

            DataBase dataBase = new DataBase();
            DataSet ds;

            using (IDbConnection conn = dataBase.GetConnection())
            {

                ds = dataBase.ExecuteDataset(conn, CommandType.Text, cmdString);


            }

            return ds;
        }

        /// <summary>
        /// Doubles each apostrophe so the value fits inside a single-quoted SQL literal; for
        /// example, it's becomes it''s. null gives an empty string, and DBNull gives its ToString()
        /// result, which is also empty.
        /// </summary>
        private static string SqlText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            return value.ToString().Replace("'", "''");
        }
    }
}
