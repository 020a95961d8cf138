/*
 * Builds and runs SQL Server report queries over share-capital members. These cover principal and
 * other-element ledgers, member status and balance lists, attendance, dividend bases, receipt and
 * share registers, and a scalar credit total. Each method splices caller-supplied condition, date
 * and order strings into a text query, opens a connection from a new DataBase object, runs it as
 * CommandType.Text and returns the DataSet or a decimal. Settings.dbNoLockString follows most
 * table names and Settings.dbFuncPfix prefixes database function names. Balance filters share one
 * convention: '#ALL' turns a filter off, and the token LEDGBALANCE.BAL is replaced by the matching
 * SubAcClBal call.
 */
using System;
using System.Data;
using Share;
using DataAccess;
using ExceptionHandling;
using Common;
using System.Data.Common;

namespace Share.DAL
{
    /// <summary>
    /// Holds no fields; every method creates its own DataBase object and connection, so the methods
    /// can be called in any order and share no state.
    /// </summary>
    public class ShareStatusDB
    {
        #region Methods

        #region Share Ledger
        /// <summary>
        /// Returns one row per nonzero VoShareDetPr line joined to its Billmast and Voucher,
        /// restricted to Billmast rows with R = 0 and T = 0 and vouchers with R = 0. paraCondition
        /// is appended after AND without brackets, so it must be a complete predicate such as
        /// '1=1'; an empty string leaves a dangling AND and the query fails. Rows come back in Dt
        /// then Tno order.
        /// </summary>
        public DataSet getSharePrincipleTransactions(string paraCondition)
        {
            string dbNoLockString = Settings.dbNoLockString;
            // SHORTPARTICULARS uses the voucher remark and falls back to the description account
            // name when the remark is NULL or empty, left-trimming either one. AcSub and Account
            // are outer joined, so vouchers without a description account still appear, with NULL
            // Account and ShortAc.
            string strQry = "SELECT Billmast.BillmastId, Billmast.Dt,BillMast.Tno, Billmast.BillNo, Billmast.LocId, Billmast.SecId, Billmast.UN,Billmast.UC, Billmast.mid, " +
                             " ISNULL(VoShareDetPr.Dr,0) As Dr, ISNULL(VoShareDetPr.Cr,0) As Cr, VoShareDetPr.Bmrdt,VoShareDetPr.BmrNo, Voucher.remark, Voucher.CqLeafNo, " +
                             " Account.Account, AcSub.ShortAc, " +
                             " CASE WHEN (Voucher.Remark IS NULL OR Voucher.Remark = '') THEN LTRIM(ISNULL(Account.Account,'')) ELSE LTRIM(ISNULL(Voucher.Remark,'')) END AS " +
                             " SHORTPARTICULARS, VoucherBillType.Name AS VcSubTypeName, VoucherBillType.Pfix AS VcSubTypePfix " +
                             " FROM  Billmast " + dbNoLockString + " INNER JOIN " +
                             " VoShareDetPr " + dbNoLockString + " ON Billmast.BillmastId = VoShareDetPr.BillMastID INNER JOIN " +
                             " Voucher " + dbNoLockString + " ON VoShareDetPr.VoucherID = Voucher.VoucherId AND Voucher.R = 0 LEFT OUTER JOIN " +
                             " AcSub " + dbNoLockString + " ON Voucher.descAcSubId = AcSub.AcMastId LEFT OUTER JOIN " +
                             " Account " + dbNoLockString + " ON Voucher.DescAcMastId = Account.AcMastId " +
                             " INNER JOIN  VoucherBillType ON Billmast.VcTypeSubId = VoucherBillType.VoucherbilltypeId " +
                             " WHERE Billmast.R = 0 AND Billmast.T = 0 AND (ISNULL(VoShareDetPr.Dr,0) <> 0 OR ISNULL(VoShareDetPr.Cr,0) <> 0) AND " + paraCondition +
                             " Order By Billmast.Dt,BillMast.Tno";

            // Returning from inside the using block still disposes the connection once
            // ExecuteDataset has built the DataSet.
            DataBase DB = new DataBase();
            using (IDbConnection cnn = DB.GetConnection())
            {
                return DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }
        }

        /// <summary>
        /// Same shape as the principal ledger, but it reads VoShareDetOtr and adds TillDt,
        /// elementid and the line's own account. That account comes from a second join to Account
        /// under the alias VoShareDetOtrAccount, returned as OtrAccount. Because that join is
        /// INNER, lines whose AcMastID has no Account row are dropped.
        /// </summary>
        public DataSet getShareOtherTransactions(string paraCondition)
        {
            string dbNoLockString = Settings.dbNoLockString;
            // The whole condition, string literals included, is uppercased before the rewrite so
            // that any casing of ACCOUNT matches. Every occurrence is redirected to the alias, so
            // a caller's 'Account.AcMastId = ...' filters the line's own account rather than the
            // voucher's description account. A column name that merely contains the word is
            // rewritten too, for example ACCOUNTK becomes VoShareDetOtrAccountK.
            paraCondition = paraCondition.ToUpper();
            paraCondition = paraCondition.Replace("ACCOUNT", "VoShareDetOtrAccount");

            // Account and ShortAc here still describe the voucher's description account; only
            // OtrAccount comes from the aliased join.
            string strQry = "SELECT Billmast.BillmastId, Billmast.Dt, Billmast.Tno, Billmast.BillNo, Billmast.LocId, Billmast.SecId, Billmast.UN,Billmast.UC, Billmast.mid, " +
                             "ISNULL(VoShareDetOtr.Dr,0) As Dr, ISNULL(VoShareDetOtr.Cr,0) As Cr, VoShareDetOtr.TillDt, VoShareDetOtr.elementid,voucher.remark, voucher.CqLeafNo,  " +
                             "Account.Account,AcSub.ShortAc,  " +
                             "VoShareDetOtrAccount.Account AS OtrAccount, CASE WHEN (Voucher.Remark IS NULL OR Voucher.Remark = '') THEN LTRIM(ISNULL(Account.Account,'')) ELSE LTRIM(ISNULL(Voucher.Remark,'')) END AS SHORTPARTICULARS " +
                             "FROM Billmast " + dbNoLockString + " INNER JOIN " +
                             "VoShareDetOtr " + dbNoLockString + " ON Billmast.BillmastId = VoShareDetOtr.BillMastID INNER JOIN " +
                             "voucher " + dbNoLockString + " ON VoShareDetOtr.VoucherID = voucher.VoucherId AND Voucher.R = 0 LEFT OUTER JOIN " +
                             "AcSub " + dbNoLockString + " ON voucher.descAcSubId = AcSub.AcMastId LEFT OUTER JOIN " +
                             "Account " + dbNoLockString + " ON voucher.DescAcMastId = Account.AcMastId INNER JOIN " +
                             "Account VoShareDetOtrAccount " + dbNoLockString + " ON VoShareDetOtr.AcMastID = VoShareDetOtrAccount.AcMastId " +
                             "WHERE Billmast.R = 0 AND Billmast.T = 0 AND (ISNULL(VoShareDetOtr.Dr,0) <>0 OR ISNULL(VoShareDetOtr.Cr,0) <> 0) " +
                             "AND " + paraCondition +
                             " Order By Billmast.Dt,BillMast.Tno";

            DataBase DB = new DataBase();
            using (IDbConnection cnn = DB.GetConnection())
            {
                return DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }
        }
        #endregion

        #region Share Status Report
        /// <summary>
        /// Runs a two-statement batch. The first SELECT ... INTO fills the temporary table
        /// #FULLADDRESS with member, party and address columns, and the second reads it back with a
        /// per-account balance attached. addCatergory picks the address rows: '#PA' filters
        /// AddressAll.AddcategoryId to that value, '#CA' matches it to the party's ComAddressId,
        /// and any other value keeps every address, giving one result row per member and address.
        /// </summary>
        public DataSet getShareAddQueryByCondi(string condiString, string balCondition, string dtCondiString, string orderString, string addCatergory)
        {
            string dbNoLockString = Settings.dbNoLockString;
            string strQry;
            DataSet ds = null;

            if (addCatergory == "#PA")
            {
                // Appended to condiString, which later becomes the WHERE of the INTO statement, so
                // it narrows the rows copied into #FULLADDRESS.
                condiString = condiString + " AND AddressAll. AddcategoryId ='" + addCatergory + "'";
            }

            // DrCr, AcMastId, AcParentId, BrPfix, PrintOrder, Pfix, Vcno and Sfix are copied into
            // #FULLADDRESS because the balance subquery and the final ORDER BY read them back from
            // it; dropping any of them breaks the second statement.
            strQry = " SELECT shareviewall.AcPfix,shareviewall.DrCr, shareviewall.PartyMastId,shareviewall.AcMastId, shareviewall.Account, shareviewall.Pfix, shareviewall.Pzero,shareviewall.Vcno, shareviewall.Sfix,shareviewall.ShortAc, " +
                    " shareviewall.AcSuperId, shareviewall.AcActId, shareviewall.AcParentId, shareviewall.BalSheet, shareviewall.PrintOrder, " +
                    " shareviewall.AcParentName,shareviewall.AcParentNameK " +
                    ",shareviewall.LocId,shareviewall.Brpfix,shareviewall.BrName, ShareViewAll.acopendt,ShareViewAll.BmrDt, " +
                    // Party
                    " PartyAll.Pfix AS PartyNoPfix, PartyAll.Vcno As PartyNoVcno, PartyAll.Sfix As PartyNoSfix, PartyAll.PartyNo,  " +
                    " PartyAll.sex, PartyAll.BirthDt, PartyAll.AreaName, PartyAll.Dt, PartyAll.AreaNameK,  " +
                    " PartyAll.VillageName AS PlaceName,PartyAll.PlaceNameK,PartyAll.Talukname, PartyAll.TaluknameK,  " +
                    " PartyAll.DistrictName,PartyAll.DistrictNameK,PartyAll.StateName,PartyAll.StateNameK, PartyAll.CountryName, PartyAll.CountryNameK," +
                    " PartyAll.MemberNo, PartyAll.MemId,PartyAll.ageonopdt,  PartyAll.DesignationName,PartyAll.DesignationNameK " +

                    // Address
                    " , AddressAll.Name, AddressAll.Pname,AddressAll.DoorNo, AddressAll.Add1, AddressAll.Add2, AddressAll.Add3,AddressAll.post, AddressAll.PinCode, " +
                    " AddressAll.Prelation, AddressAll.salute, AddressAll.OrgSaluteId,AddressAll.OrgSaluteName,AddressAll.OrgSaluteNameK, " +

                    // Address K
                    " AddressK.saluteK, AddressK.NameK,AddressK.PnameK, AddressK.DoorNoK, AddressK.Add1K,  AddressK.Add3K, AddressK.PostK, AddressK.Add2K" +
                    ",LocSec.Name as HomeLocationName,LTRIM(AddressK.saluteK)+LTRIM(AddressK.NameK) AS SALUTENAMEK, ShareViewAll.isExpired  " +
                    ", shareviewall.MobileNo,shareviewall.AadharIdNo ,shareviewall.Panno ,shareviewall.VoterIDNo,shareviewall.RationCrdNo,ShareViewAll.RupayCardNo" +
                    ",caste.Name as CasteName " +
                    " into #FULLADDRESS " +
                    " FROM shareviewall " + dbNoLockString + " INNER JOIN " +
                    " PartyAll " + dbNoLockString + " ON shareviewall.PartyMastId = PartyAll.PartyMastId INNER JOIN " +
                    " AddressAll " + dbNoLockString + " ON PartyAll.PartyMastId = AddressAll.PartyMastId ";

            // This text joins the ON clause of the AddressAll join written just above, so it has
            // to be appended before the LocSec join text.
            if (addCatergory == "#CA")
            {
                strQry += " AND PartyAll.ComAddressId = AddressAll.AddCategoryId ";
            }

            // AddressK is outer joined on the current Settings.generalSetting.lang, so members
            // without a translation keep NULL K columns. lang must be non-null because Trim is
            // called on it.
            strQry += " INNER JOIN LocSec " + dbNoLockString + " ON LocSec.LocSecId = ShareviewAll.HomeLocId " +
                      " Left join Caste on Partyall.CasteID = caste.Casteid " +
                      " LEFT OUTER JOIN AddressK " + dbNoLockString + " ON AddressAll.AddressId = AddressK.AddressId AND " +
                      " AddressK.R = 0 AND AddressK.Lang ='" + Settings.generalSetting.lang.Trim() + "' " +

                    " WHERE " + condiString +
                      " SELECT #FULLADDRESS.*,ISNULL(bal.bal,0) AS BAL from #FULLADDRESS ";

            // The join type decides who is kept. With '1=1' or '#ALL', a LEFT JOIN keeps members
            // with no ACSUBSUM rows and ISNULL reports their BAL as 0. Any other condition uses an
            // INNER JOIN, so only members with at least one matching ACSUBSUM row can appear.
            if ((balCondition == "1=1") || (balCondition == "#ALL"))
            {
                strQry += " LEFT JOIN ";
            }
            else
            {
                strQry += " INNER JOIN ";
            }

            // Sums ACSUBSUM.bal per member account, matching acmastid to acsubid and acparentid to
            // acmastid, and flips the sign when DRCR is 1. For example, rows of 300 and 200 give
            // bal = -500 for a member with DRCR = 1 and 500 for any other DRCR.
            strQry += " (select ACSUBSUM.acsubid,sum(ACSUBSUM.bal * (CASE WHEN #FULLADDRESS.DRCR = 1 THEN -1 ELSE 1 END))  AS bal " +
                       " from #FULLADDRESS inner join ACSUBSUM " + dbNoLockString + " " +
                       " on #FULLADDRESS.acmastid=ACSUBSUM.acsubid and #FULLADDRESS.acparentid = ACSUBSUM.acmastid ";

            // dtCondiString limits which ACSUBSUM rows are summed, and '#ALL' sums them all. It is
            // evaluated inside the derived table, where only #FULLADDRESS and ACSUBSUM are
            // visible.
            if (dtCondiString != "#ALL")
            {
                strQry = strQry + " WHERE " + dtCondiString;
            }

            strQry = strQry + "  GROUP BY ACSUBSUM.ACsubID) as bal " +
                              " ON #FULLADDRESS.ACMASTID = BAL.ACsubID ";

            // '#ALL' adds no outer WHERE, while '1=1' adds one that keeps everything. Any other
            // condition runs against the joined #FULLADDRESS and bal rows, so it can test bal.bal.
            if (balCondition != "#ALL")
            {
                strQry = strQry + " WHERE " + balCondition;
            }

            // Sorting is fixed here: branch prefix, print order, then the Pfix, Vcno and Sfix
            // parts of the account number.
            strQry = strQry + " ORDER BY #FULLADDRESS.BrPfix,#FULLADDRESS.PrintOrder,#FULLADDRESS.Pfix,#FULLADDRESS.Vcno,#FULLADDRESS.Sfix";

            DataBase DB = new DataBase();
            using (IDbConnection cnn = DB.GetConnection())
            {
                ds = DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }

            return ds;
        }

        /// <summary>
        /// Lists open members with their GbAtndDet/GbAtndMast rows whose GBDt falls between
        /// strFromDt and strToDt, plus their balance as at strToDt. Openness is tested by
        /// shareviewall.isclosed = 0 on the INNER JOIN to PartyAll. The attendance pair is joined
        /// as one bracketed unit, so a member without a matching row still appears with Ispresent =
        /// 0 and NULL GBDt. A member with several rows in the range yields one result row per row.
        /// </summary>
        public DataSet getShareAddQueryWithGBAttandanceByCondi(string condiString, string strFromDt, string strToDt)
        {
            string dbNoLockString = Settings.dbNoLockString;
            string strQry;
            DataSet ds = null;

            // BAL calls SubAcClBal with strToDt as the closing date and
            // Settings.locationInfo.yearStartDt as the year start, not a caller value. Both dates
            // are spliced inside quotes, so callers pass them as text the server can convert.
            strQry = " SELECT shareviewall.AcPfix, shareviewall.PartyMastId,shareviewall.AcMastId, shareviewall.Account, shareviewall.Pfix, shareviewall.Pzero,shareviewall.Vcno, shareviewall.Sfix, " +
                " shareviewall.ShortAc, " +
                " shareviewall.AcSuperId, shareviewall.AcActId, shareviewall.AcParentId,  shareviewall.BalSheet, shareviewall.PrintOrder, " +
                " shareviewall.AcParentName,shareviewall.AcParentNameK , shareviewall.LocId,shareviewall.Brpfix,shareviewall.BrName, ShareViewAll.acopendt,ShareViewAll.BmrDt,  " +
                // Party
                " PartyAll.Pfix AS PartyNoPfix, PartyAll.Vcno As PartyNoVcno, PartyAll.Sfix As PartyNoSfix, PartyAll.PartyNo, PartyAll.sex,  " +
                " PartyAll.AreaName,   PartyAll.MemberNo, PartyAll.Name, PartyAll.Pname,PartyAll.DoorNo, PartyAll.Add1,  PartyAll.Add2, PartyAll.Add3,PartyAll.post, PartyAll.PinCode,  " +
                " PartyAll.Prelation,  PartyAll.salute,gbatndmast.GBDt,PartyAll.MobileNo ,PartyAll.VillageName,  " +
                // Address K
                " AcSubK.SaluteK,AcSubK.NameK, AcSubK.PNameK, AcSubK.Add1K, AcSubK.Add2K,  AcSubK.Add3K, AcSubK.PostK,isnull(GBAtndDet.Ispresent,0) as Ispresent , ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + strToDt + "','" + Settings.locationInfo.yearStartDt + "','#ALL','#ALL'),0) AS BAL  " +
                " FROM shareviewall  " + dbNoLockString + " INNER JOIN  " +
                " PartyAll " + dbNoLockString + " ON " +
                " shareviewall.PartyMastId = PartyAll.PartyMastId  and shareviewall.isclosed = 0  " +
                " left join (GbAtndDet " + dbNoLockString +
                " inner join GbAtndMast " + dbNoLockString +
                " on GbAtndDet.GBAtndMastId = GbAtndMast.GBAtndMastID and GbAtndMast.r=0 and GbAtndMast.T = 0 " +
                " and gbatndmast.GBDt >='" + strFromDt + "' and gbatndmast.GBDt<='" + strToDt + "') " +
                " on shareviewall.AcMastId = GbAtndDet.AcMastid  and  GbAtndDet.R = 0 and GbAtndDet.T = 0  " +
                " LEFT OUTER JOIN AcSubK " + Settings.dbNoLockString + " ON " +
                " ShareViewAll.AcMastId = AcSubK.AcMastId  AND AcSubK.Lang ='" + Settings.generalSetting.lang.Trim() + "' " +
                " AND (AcSubK.PartyLang IS NULL OR AcSubK.PartyLang ='" + Settings.generalSetting.lang.Trim() + "') " +
                " WHERE " + condiString;

            DataBase DB = new DataBase();
            using (IDbConnection cnn = DB.GetConnection())
            {
                ds = DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }

            return ds;
        }


        // LEDGER BALANCE IN CONDITION HAD TO BE CHANGED TO LEDGBALANCE.BAL<ALSO IN ORDER STRING>

        public DataSet getShareMastStatusByCondi(string filterCondiString, string balCondiString, string statusDate, string orderString, bool isWithNominee, string yrStartDt)
        {
            string dbNoLockString = Settings.dbNoLockString;
            string strQry;
            DataSet ds = null;

            // A null or empty orderString, or '1=1', falls back to branch prefix, print order,
            // then Pfix, Vcno and Sfix.
            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }

            // BAL and the LEDGBALANCE.BAL replacement below pass the same statusDate and
            // yrStartDt, so the balance filter tests exactly the value returned in BAL.
            strQry = "SELECT ShareViewAll.*,Shareviewall.eccno as refno, " +
                     "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS BAL, " +
                     "ISNULL(" + Settings.dbFuncPfix + "getLastPrincipleCrVoucherDt(ShareViewAll.AcmastId,'" + statusDate + "','#ALL','#ALL'),0) AS VoucherDt, " +
                     "AcSubK.SaluteK,AcSubK.NameK, AcSubK.PNameK, AcSubK.Add1K, AcSubK.Add2K, AcSubK.Add3K, AcSubK.PostK ,LocSec.Name as HomeLocName";

            if (isWithNominee)
            {
                strQry += ",Nominee.Name AS NomiName,Nominee.Namek AS NomiNameK, Relation.Name AS NomiReleName,Relation.Namek AS NomiReleNameK";
            }

            strQry += " ,OrgBrMastAll.BRName AS BankBranchName,OrgBrMastAll.OrgName As BankName " +
                      " FROM ShareViewAll " + dbNoLockString + " LEFT OUTER JOIN " +
                      " AcSubK " + dbNoLockString + " ON ShareViewAll.AcMastId = AcSubK.AcMastId  AND AcSubK.Lang ='" + Settings.generalSetting.lang.Trim() + "' " +
                      " AND (AcSubK.PartyLang IS NULL OR AcSubK.PartyLang ='" + Settings.generalSetting.lang.Trim() + "') " +
                      " Left Join LocSec on ShareViewAll.HomeLocID = LocSec.LocSecId ";

            if (isWithNominee)
            {
                // Nominee is outer joined with R = 0, so a member with more than one such nominee
                // row appears once per nominee.
                strQry += " LEFT OUTER JOIN Nominee " + dbNoLockString + " ON ShareViewAll.AcMastId = Nominee.AcmastId AND Nominee.R = 0 " +
                          " LEFT OUTER JOIN Relation " + dbNoLockString + " ON Nominee.RelationId = Relation.relationId";
            }


            // filterCondiString is appended without brackets. Because AND binds tighter than OR, a
            // filter containing OR has the balance condition added below attached only to its last
            // term.
            strQry = strQry + " LEFT OUTER JOIN  OrgBrMastAll ON Shareviewall.OrgBrMastId = OrgBrMastAll.OrgBrMastId WHERE " + filterCondiString;

            if (balCondiString == "#ALL")
            {
                strQry = strQry + " ORDER BY " + orderString;
            }
            else
            {
                // The SELECT alias BAL cannot be used in the same query's WHERE, so the token is
                // replaced by the full function call; uppercasing first lets any casing match.
                // Example: 'LedgBalance.Bal > 0' becomes
                // 'ISNULL(<prefix>SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'<statusDate>','<yrStartDt>','#ALL','#ALL'),0)
                // > 0'.
                balCondiString = balCondiString.ToUpper();

                balCondiString = balCondiString.Replace("LEDGBALANCE.BAL", "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal" +
                                                                           "(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0)");

                strQry = strQry + " AND " + balCondiString + " ORDER BY " + orderString;
            }

            DataBase DB = new DataBase();
            using (IDbConnection cnn = DB.GetConnection())
            {
                ds = DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }

            return ds;
        }

        /// <summary>
        /// Same member status query without nominee or VoucherDt. It adds the account reached
        /// through ShareViewAll.DpAcmastId: its Vcno, name, prefix and parent names. That AcSub
        /// join is outer, so members without such an account get DpVcno 0 and NULL names.
        /// </summary>
        public DataSet getShareMastStatusWithConDepositByCondi(string filterCondiString, string balCondiString, string statusDate, string orderString, string yrStartDt)
        {
            string dbNoLockString = Settings.dbNoLockString;
            string strQry;
            DataSet ds = null;

            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }

            strQry = "SELECT ShareViewAll.*,Shareviewall.eccno as refno, " +
                     "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS BAL, " +

                     "AcSubK.SaluteK,AcSubK.NameK, AcSubK.PNameK, AcSubK.Add1K, AcSubK.Add2K, AcSubK.Add3K, AcSubK.PostK ,LocSec.Name as HomeLocName, ISNULL(AcSub.Vcno,0) AS DpVcno, AcSub.Account AS DpAccount, AcSub.AcParentName AS DPAcParentName, AcSub.AcPfix AS DpAcPfix, AcSub.AcParentNameK AS DPAcParentNameK " +
                     " FROM ShareViewAll " + dbNoLockString + " LEFT OUTER JOIN  AcSubK " + dbNoLockString + " ON ShareViewAll.AcMastId = AcSubK.AcMastId  AND AcSubK.Lang ='" + Settings.generalSetting.lang.Trim() + "' " +
                     " AND (AcSubK.PartyLang IS NULL OR AcSubK.PartyLang ='" + Settings.generalSetting.lang.Trim() + "') Left outer Join LocSec on ShareViewAll.HomeLocID = LocSec.LocSecId " +
                     " left outer join AcSub ON ShareViewAll.DpAcmastId = AcSub.AcmastId " +
                     " WHERE " + filterCondiString;
            // Same '#ALL' and LEDGBALANCE.BAL handling as the status query above, with statusDate
            // and yrStartDt in the substituted call.
            if (balCondiString == "#ALL")
            {
                strQry = strQry + " ORDER BY " + orderString;
            }
            else
            {
                balCondiString = balCondiString.ToUpper();

                balCondiString = balCondiString.Replace("LEDGBALANCE.BAL", "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal" +
                                                                           "(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0)");

                strQry = strQry + " AND " + balCondiString + " ORDER BY " + orderString;
            }

            DataBase DB = new DataBase();
            using (IDbConnection cnn = DB.GetConnection())
            {
                ds = DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }

            return ds;
        }

        /// <summary>
        /// Totals one account's voucher debits and credits per calendar year and quarter code, over
        /// the whole quarter and over days 1 to 15 only. acmastID is required, and a non-null
        /// acSubID narrows the totals to that sub-account. Billmast and Voucher rows must both have
        /// R = 0 and T = 0.
        /// </summary>
        public DataSet getShare16OrMonthEndTotDrCrMonthWise(string acmastID, string acSubID, string fromDate, string toDate)
        {
            string strQry;
            // Mn maps months 1-3 to 4, 4-6 to 1, 7-9 to 2 and 10-12 to 3, so the final else 0 is
            // never reached for a valid date. Yr stays the calendar year. A February voucher
            // therefore lands in (year, 4) and, under ORDER BY Yr, Mn, sorts after a May voucher
            // of the same year in (year, 1). The Bal16 sums take day < 16, so a voucher on the
            // 16th counts only in the month-end totals.
            strQry = "SELECT Voucher.Acmastid,Voucher.AcSubId, year(Voucher.dt) as Yr, case when month(Voucher.Dt)<=3 " +
                    " then 4 " +
                    " else " +
                    " case when month(Voucher.Dt)>3 " +
                    " and month(Voucher.Dt)<=6 " +
                    " then 1 " +
                    " else " +
                    " case when month(Voucher.Dt)>6 " +
                    " and month(Voucher.Dt)<=9 " +
                    " then 2 " +
                    " else " +
                    " case when month(Voucher.Dt)>9 " +
                    " and month(Voucher.Dt)<=12 " +
                    " then 3 " +
                    " else 0 " +
                    " END END END END " +
                    " AS Mn,  " +
                    " SUM(CASE WHEN day(Voucher.Dt) < 16 THEN Voucher.Cr ELSE 0 END) As Bal16Cr,  " +
                    " SUM(CASE WHEN day(Voucher.Dt) < 16 THEN Voucher.Dr ELSE 0 END) As Bal16Dr,  " +
                    " SUM(Voucher.Cr) As BalMonthEndCr, SUM(Voucher.Dr) As BalMonthEndDr  " +
                    " FROM Billmast " + Settings.dbNoLockString + " INNER JOIN Voucher " + Settings.dbNoLockString + " " +
                    " ON billmast.BillmastId = Voucher.BillmastId " +
                    " WHERE Billmast.R = 0 AND bILLMAST.t =0 AND Voucher.R = 0 AND Voucher.T = 0  " +
                    " AND VOUCHER.AcmastID = '" + acmastID + "'";
            if (acSubID != null)
            {
                strQry = strQry + " AND Voucher.AcSubId ='" + acSubID + "'";
            }
            // The GROUP BY repeats the CASE text because SQL Server does not accept the Mn alias
            // there, so a change to one copy must be made to the other. AcHeadId is grouped but
            // not selected, so one Yr and Mn pair can return several rows when vouchers carry
            // different AcHeadId values.
            strQry = strQry + " GROUP BY Voucher.AcmastId,Voucher.AcHeadId,Voucher.AcsubId, " +
                              " Year(Voucher.Dt), case when month(Voucher.Dt)<=3 " +
                              " then 4 " +
                              " else " +
                              " case when month(Voucher.Dt)>3 " +
                              " and month(Voucher.Dt)<=6 " +
                              " then 1 " +
                              " else " +
                              " case when month(Voucher.Dt)>6 " +
                              " and month(Voucher.Dt)<=9 " +
                              " then 2 " +
                              " else " +
                              " case when month(Voucher.Dt)>9 " +
                              " and month(Voucher.Dt)<=12 " +
                              " then 3 " +
                               " else 0 " +
                              " END END END END " +
                              "ORDER BY Yr, Mn";

            DataBase DB = new DataBase();
            DataSet ds;
            using (IDbConnection cnn = DB.GetConnection())
            {
                ds = DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }

            return ds;
        }

        /// <summary>
        /// Returns AcSub accounts with AcOp's OpProduct and BookBeginDT and BAL as at
        /// paraClBalDate. AcOp.R = 0 is tested in the WHERE clause, so only AcSub rows with a
        /// matching AcOp row having R = 0 come back. paraBalCondi follows the '#ALL' and
        /// LEDGBALANCE.BAL convention, with the substituted call built on AcSub columns.
        /// </summary>
        public DataSet getShareAcStatusForDividend(string paraCondi, string paraClBalDate, string paraBalCondi, string paraOrderString, string yrStartDt)
        {
            string strQry;

            // The default order uses AcSub columns because ShareViewAll is not part of this query.
            if (paraOrderString == null || paraOrderString == string.Empty || paraOrderString == "" || paraOrderString == "1=1")
            {
                paraOrderString = "AcSub.PrintOrder,AcSub.Pfix,AcSub.Vcno,AcSub.Sfix";
            }

            strQry = "SELECT AcSub.AcMastId, AcSub.Account, AcSub.AcParentId, AcSub.Name, AcOp.OpProduct,Acop.BookBeginDT,AcSub.LocId,AcSub.SecId, " +
                     "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(AcSub.AcmastId,AcSub.AcParentId,'" + paraClBalDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS BAL " +
                     " FROM AcSub "+ Settings.dbNoLockString +"  LEFT OUTER JOIN AcOp " + Settings.dbNoLockString + " ON AcSub.AcMastId = AcOp.AcMastId " +
                     " WHERE AcOp.R = 0 AND " + paraCondi;


            if (paraBalCondi == "#ALL")
            {
                strQry = strQry + " ORDER BY " + paraOrderString;
            }
            else
            {
                paraBalCondi = paraBalCondi.ToUpper().Replace("LEDGBALANCE.BAL", "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(AcSub.AcmastId,AcSub.AcParentId,'" + paraClBalDate + "','" + yrStartDt + "','#ALL','#ALL'),0)");
                strQry = strQry + " AND " + paraBalCondi + " ORDER BY " + paraOrderString;
            }


            DataBase DB = new DataBase();
            DataSet ds;
            using (IDbConnection cnn = DB.GetConnection())
            {
                ds = DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }

            return ds;
        }

        /// <summary>
        /// Lists members with receipts in the period. The derived table RcpTran sums VoShareDetPr
        /// credits of type '#SHRECEIPT' with VoDt from strFromDt to strToDt and is INNER joined
        /// back, so members with no such receipts are left out. filterCondiString is applied only
        /// inside RcpTran, which is where the member filter takes effect.
        /// </summary>
        public DataSet getShareReceivedRegister(string filterCondiString, string strFromDt, string strToDt, string orderString)
        {
            string dbNoLockString = Settings.dbNoLockString;
            string strTemp, strQry;

            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }

            // A line must have AcHeadId and AcmastId both equal to the member's AcParentId and
            // AcSubId equal to its AcMastId, so grouping by those three columns gives one Cr total
            // per member account. ISNULL on CR matters only when every summed Cr is NULL.
            strTemp = "(SELECT VoShareDetPr.ACSUBID, SUM(VoShareDetPr.Cr) As Cr  " +
                      "From ShareViewAll " + dbNoLockString + " INNER JOIN  " +
                      "VoShareDetPr " + dbNoLockString + " ON ShareViewAll.AcMastId = VoShareDetPr.AcSubId " +
                      "AND  ShareViewAll.AcParentId = VoShareDetPr.AcHeadId " +
                      "AND  ShareViewAll.AcParentId = VoShareDetPr.AcmastId " +
                      "WHERE VoShareDetPr.VOTRTYPEID ='#SHRECEIPT' AND " + filterCondiString +
                      " AND VoDt >='" + strFromDt + "' AND VoDt <='" + strToDt +
                      "' GROUP BY VoShareDetPr.AcmastId,VoShareDetPr.AcHeadId,VoShareDetPr.AcSubId) AS RcpTran";

            // AcSubK is outer joined on the current language, and orderString must name columns
            // visible in this outer query.
            strQry = "SELECT ShareViewAll.*,ISNULL(RcpTran.CR,0) AS CR, AcSubK.SaluteK, AcSubK.NameK, AcSubK.PNameK, AcSubK.Add1K, AcSubK.Add2K, AcSubK.Add3K, AcSubK.PostK " +
                      " FROM ShareViewAll " + dbNoLockString + " INNER JOIN " + strTemp + " ON ShareViewAll.AcmastId = RcpTran.AcSubId " +
                      " LEFT OUTER JOIN AcSubK " + dbNoLockString + " ON ShareViewAll.AcMastId = AcSubK.AcMastId AND AcSubK.Lang ='" + Settings.generalSetting.lang.Trim() + "' " +
                      "AND (AcSubK.PartyLang IS NULL OR AcSubK.PartyLang ='" + Settings.generalSetting.lang.Trim() + "') " +
                      "ORDER BY " + orderString;

            DataBase DB = new DataBase();
            DataSet ds;
            using (IDbConnection cnn = DB.GetConnection())
            {
                ds = DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }

            return ds;
        }
        #endregion

        #region Element Status Report

        /// <summary>
        /// Reports members with their balance at statusDt and, for each linked account, the
        /// positive Cr minus Dr total. SUBBALQUERY carries the balance and the balance condition
        /// and is INNER joined. LINKBALLQUERY carries the linked-account totals and is outer
        /// joined. filterCondiString goes into both derived tables and the outer WHERE, so it must
        /// be valid in all three places.
        /// </summary>
        public DataSet getShareElementStatusByCondi(string filterCondiString, string strTranFilterString, string balCondiString, string statusDt, string orderString, string yrStartDt)
        {
            // statusDt is cleaned once here and then used both as the EffectDt cutoff and as the
            // SubAcClBal date.
            statusDt = Utility.CleanDate(statusDt);
            string dbNoLockString = Settings.dbNoLockString;
            string strTemp1, strTemp2, strQry;

            // Groups VoShareDetAll lines up to EffectDt <= statusDt by linked account (AcMastID)
            // and member (AcSubId) and keeps only positive Cr - Dr. Cr 1000 and Dr 400 give
            // LINKBAL 600. Cr 300 and Dr 300 give 0, so the group is dropped and the member shows
            // LINKBAL 0 with NULL LinkAccount. strTranFilterString narrows the lines summed, and a
            // member with several positive linked accounts appears once per account.
            strTemp1 = "(SELECT SUM(VoShareDetAll.Cr-VoShareDetAll.Dr) AS LINKBAL, VoShareDetAll.AcSubID AS AcmastID," +
                       "Account.Account AS LinkAccount,Account.AccountK As LinkAccountK " +
                       "FROM ShareViewAll " + dbNoLockString + " INNER JOIN VoShareDetAll " + dbNoLockString + " ON ShareViewAll.AcmastId = VoShareDetAll.AcSubId " +
                       " INNER JOIN Account " + dbNoLockString + " ON VoShareDetAll.AcMastID = Account.AcmastId " +
                       "WHERE VoShareDetAll.EffectDt<='" + statusDt + "' AND " + filterCondiString + " AND " + strTranFilterString +
                       " GROUP BY VoShareDetAll.AcmastId,VoShareDetAll.AcSubId,Account.Account,Account.AccountK  HAVING SUM(VoShareDetAll.Cr-VoShareDetAll.Dr)>0) AS LINKBALLQUERY";

            strTemp2 = "(SELECT ShareViewAll.AcmastId, ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDt + "','" + yrStartDt + "','#ALL','#ALL'),0) AS BAL " +
                       " FROM ShareViewAll WHERE " + filterCondiString;

            // The balance condition sits inside SUBBALQUERY, so members failing it disappear
            // through the INNER JOIN rather than through the outer WHERE.
            if (balCondiString != "#ALL")
            {
                balCondiString = balCondiString.ToUpper();
                balCondiString = balCondiString.Replace("LEDGBALANCE.BAL", "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal" +
                                                                           "(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDt + "','" + yrStartDt + "','#ALL','#ALL'),0)");
                strTemp2 = strTemp2 + " AND " + balCondiString;
            }

            strTemp2 = strTemp2 + ") AS SUBBALQUERY";

            // Only the outer ORDER BY uses orderString, so defaulting it after the derived tables
            // are built does not affect them.
            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }

            // BAL is read from SUBBALQUERY rather than computed again, and LINKBAL falls back to 0
            // when the member has no positive linked account.
            strQry = "SELECT ShareViewAll.*,Shareviewall.eccno as refno, AcSubK.SaluteK,AcSubK.NameK, AcSubK.PNameK, AcSubK.Add1K, AcSubK.Add2K, AcSubK.Add3K, AcSubK.PostK , SUBBALQUERY.BAL," +
                    "ISNULL(LINKBALLQUERY.LINKBAL,0) AS LINKBAL, LINKBALLQUERY.LinkAccount,LINKBALLQUERY.LinkAccountK " +
                      " FROM ShareViewAll " + dbNoLockString + " INNER JOIN " + strTemp2 + " ON ShareViewAll.AcmastId = SUBBALQUERY.ACMASTID " +
                      " LEFT OUTER JOIN " + strTemp1 + " ON LINKBALLQUERY.AcmastID = ShareViewAll.AcmastId" +
                      " LEFT OUTER JOIN  AcSubK " + dbNoLockString + " ON ShareViewAll.AcMastId = AcSubK.AcMastId  AND AcSubK.Lang ='" + Settings.generalSetting.lang.Trim() + "' " +
                      " AND (AcSubK.PartyLang IS NULL OR AcSubK.PartyLang ='" + Settings.generalSetting.lang.Trim() + "') " +
                       " WHERE " + filterCondiString + " ORDER BY " + orderString;

            DataBase DB = new DataBase();
            DataSet ds;
            using (IDbConnection cnn = DB.GetConnection())
            {
                ds = DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }

            return ds;
        }
        #endregion

        #region Member LedgerReport
        /// <summary>
        /// Builds a member ledger from fromDate to toDate. TOTDRCR holds each nonzero VoShareDetPr
        /// line in the period with its bill, voucher, description account and narration. TOTOPBAL
        /// holds each matching member's opening balance at fromDate from SubAcOpBal. Rows start
        /// from TOTDRCR, so a member with an opening balance but no lines in the period is not
        /// returned.
        /// </summary>
        public DataSet getShareMultiAcSubLedger(string fromDate, string toDate, string strLocId, string strSecId, string condiString, string yrStartDt)
        {
            string dbNoLockString = Settings.dbNoLockString;

            string strQry, strTempQry1, strTemp2;

            fromDate = Utility.CleanDate(fromDate);
            toDate = Utility.CleanDate(toDate);

            strTempQry1 = "(SELECT AcMastId,AcParentId,AcParentName,AcPfix, Account,ShortAc, Salute, Name, Prelation , Pname, DoorNo, Add1, Add2, Add3, Post, PinCode ," +
                          "PfNo,PartyRefNo,  ISNULL(" + Settings.dbFuncPfix + "SubAcOpBal(AcmastId,AcParentId,'" + fromDate + "','" + yrStartDt + "','#ALL','#ALL' ),0) AS OPBAL, " +
                          " Pfix, Vcno, Sfix " +
                          " FROM SHAREVIEWALL  " + dbNoLockString + "   WHERE " + condiString + ") AS TOTOPBAL";

            // Order matters here: strTempQry1 has already captured condiString, so the location,
            // section and date filters appended from here reach only the transaction subquery.
            // Appending them earlier would put Billmast references into a query over SHAREVIEWALL
            // alone. A null, empty or '#ALL' value skips the location or section filter.
            if (!string.IsNullOrEmpty(strLocId) && strLocId != "#ALL")
            {
                condiString = condiString + " AND Billmast.LocId ='" + strLocId + "'";
            }

            if (!string.IsNullOrEmpty(strSecId) && strSecId != "#ALL")
            {
                condiString = condiString + " AND Billmast.SecId ='" + strSecId + "'";
            }

            condiString = condiString + " AND Billmast.Dt >='" + fromDate + "' AND Billmast.Dt <='" + toDate + "'";

            // Narration is outer joined with R = 0, so a bill with more than one such narration
            // row repeats each of its lines.
            strTemp2 = "(SELECT Billmast.BillmastId, Billmast.Dt,BillMast.Tno, Billmast.BillNo, Billmast.LocId, Billmast.SecId, Billmast.UN,Billmast.UC, Billmast.mid, " +
                       "VoShareDetPr.AcmastId,VoShareDetPr.AcHeadId,VoShareDetPr.AcSubId, ISNULL(VoShareDetPr.DR,0) AS DR, ISNULL(VoShareDetPr.CR,0) AS CR, " +
                       "Voucher.remark, Voucher.CqLeafNo, Account.Account As DescAccount,"+
                       "AcSub.AcPfix As DescAcHeadPfix,AcSub.ShortAc AS DescShortAc, " +
                       "VoucherBillType.Name AS VcSubTypeName, VoucherBillType.Pfix AS VcSubTypePfix, Narration.Narration " +
                       " FROM  Billmast " + dbNoLockString + " INNER JOIN  VoShareDetPr " + dbNoLockString +
                       " ON Billmast.BillmastId = VoShareDetPr.BillMastID " +
                       " INNER JOIN Voucher " + dbNoLockString + " ON VoShareDetPr.VoucherID = Voucher.VoucherId " +
                       " INNER JOIN ShareViewAll " + dbNoLockString + " ON VoShareDetPr.AcSubId = ShareViewAll.AcmastId " +
                       "LEFT OUTER JOIN Narration " + dbNoLockString + " ON Billmast.BillmastId = Narration.BillmastId AND Narration.R=0 LEFT OUTER JOIN AcSub " + dbNoLockString + " ON Voucher.descAcSubId = AcSub.AcMastId " +
                       " LEFT OUTER JOIN Account " + dbNoLockString + " ON Voucher.DescAcMastId = Account.AcMastId INNER JOIN VoucherBillType ON Billmast.VcTypeSubId = VoucherBillType.VoucherbilltypeId " +
                       "WHERE Billmast.R = 0 AND Billmast.T = 0 AND Voucher.R =0 AND " + condiString +
                       " AND (ISNULL(VoShareDetPr.Cr,0) <> 0 OR ISNULL(VoShareDetPr.Dr,0) <> 0) ) AS TOTDRCR";

            // Each line is linked to its member by AcHeadId = AcParentId and AcSubId = AcMastId.
            // Sorting by parent name and account number parts, then Dt and TNO, keeps each
            // member's lines together in date order.
            strQry = "SELECT TOTDRCR.*,TOTOPBAL.*  FROM " + strTemp2 +
                     " LEFT OUTER JOIN " + strTempQry1 + " ON TOTDRCR.AcHeadId = TOTOPBAL.AcParentId AND TOTDRCR.AcSubId = TOTOPBAL.Acmastid " +
                     " WHERE (TOTOPBAL.OPBAL <> 0  OR TOTDRCR.DR <> 0  OR TOTDRCR.CR <> 0) " +
                      " ORDER BY TOTOPBAL.AcParentName,TOTOPBAL.Pfix,TOTOPBAL.Vcno,TOTOPBAL.Sfix, TOTDRCR.Dt,TOTDRCR.TNO";

            DataBase DB = new DataBase();
            using (IDbConnection cnn = DB.GetConnection())
            {
                return DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }
        }
        #endregion

        #region Share Register
        /// <summary>
        /// Builds the share register from VoShareDetAll lines whose elementid is '#PRINCIPLE',
        /// '#SHAREFEE' or '#ENTRNFEE', placing each amount in the column for its element. Example:
        /// a '#SHAREFEE' line with Cr 50 returns ShareFeeCr 50 and 0 for Dr, Cr and EntranceFeeCr,
        /// because only '#PRINCIPLE' lines fill Dr and Cr. paraCondition is appended after AND and
        /// must be a complete predicate.
        /// </summary>
        public DataSet getShareRegister(string paraCondition)
        {
            string dbNoLockString = Settings.dbNoLockString;
            // NomineeRelation drops the first character of RelationId, so 'XAB' becomes 'AB'.
            // ShareViewAll and Nominee are outer joined, so a member with several live nominees
            // repeats each line once per nominee. Lines sharing Dt and Tno are ordered by slno
            // descending.
            string strQry = "SELECT Billmast.BillmastId, Billmast.Dt,BillMast.Tno, Billmast.BillNo, Billmast.LocId, Billmast.SecId, Billmast.UN,Billmast.UC, Billmast.mid,vosharedetAll.elementid, " +


                            "CASE WHEN( vosharedetAll.elementid = '#PRINCIPLE') then  ISNULL(VoShareDetAll.Dr,0) else 0 end  As Dr, " +
                            "CASE WHEN( vosharedetAll.elementid = '#PRINCIPLE') then  ISNULL(VoShareDetAll.Cr,0) else 0 end  As Cr,  " +
                            "CASE WHEN( vosharedetAll.elementid = '#SHAREFEE' ) then  ISNULL(VoShareDetAll.Cr,0) else 0 end  As ShareFeeCr, " +
                            "CASE WHEN( vosharedetAll.elementid = '#ENTRNFEE') then  ISNULL(VoShareDetAll.Cr,0) else 0 end  As EntranceFeeCr, " +

                            "VoShareDetAll.Bmrdt,VoShareDetAll.BmrNo,Nominee.name as Nominee, right(relationid,len(RelationId)-1) as NomineeRelation, Voucher.remark, Voucher.CqLeafNo, Account.Account, AcSub.ShortAc, " +
                             "shareviewall.occupationName,Shareviewall.BmrNo as MasterBmrNo,ShareViewAll.BmrDt as MasterBmrDt, " +
                            "CASE WHEN (Voucher.Remark IS NULL OR Voucher.Remark = '') THEN LTRIM(ISNULL(Account.Account,'')) ELSE LTRIM(ISNULL(Voucher.Remark,'')) END AS " +
                            "SHORTPARTICULARS, VoucherBillType.Name AS VcSubTypeName, VoucherBillType.Pfix AS VcSubTypePfix " +
                            " FROM  Billmast " + dbNoLockString + " INNER JOIN " +
                            " VoShareDetAll " + dbNoLockString + " ON Billmast.BillmastId = VoShareDetAll.BillMastID INNER JOIN" +
                            " Voucher " + dbNoLockString + " ON VoShareDetAll.VoucherID = Voucher.VoucherId AND Voucher.R = 0 LEFT OUTER JOIN " +
                            " AcSub " + dbNoLockString + " ON Voucher.descAcSubId = AcSub.AcMastId LEFT OUTER JOIN " +
                            " Account " + dbNoLockString + " ON Voucher.DescAcMastId = Account.AcMastId " +
                            " INNER JOIN  VoucherBillType ON Billmast.VcTypeSubId = VoucherBillType.VoucherbilltypeId " +
                             "left join shareviewall on VoShareDetAll.acsubid =shareviewall.acmastid and shareviewall.r = 0 and shareviewall.t = 0 " +
                              "left join Nominee on shareviewall.acmastid= nominee.acmastid and nominee.r=0 and nominee.t =0 " +
                            "WHERE  vosharedetAll.elementid in('#PRINCIPLE','#SHAREFEE','#ENTRNFEE') " +
                            "and Billmast.R = 0 AND Billmast.T = 0 AND (ISNULL(VoShareDetAll.Dr,0) <> 0 OR ISNULL(VoShareDetAll.Cr,0) <> 0) " +
                            " AND " + paraCondition +
                            " Order By Billmast.Dt ,BillMast.Tno,vosharedetAll.slno desc";

            DataBase DB = new DataBase();
            using (IDbConnection cnn = DB.GetConnection())
            {
                return DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }
        }
        #endregion

        #region Other ExportMethods


        /// <summary>
        /// Returns SUM(CR) over the VoShareDetPr rows matching filtercondistring, which forms the
        /// whole WHERE clause, and parses the scalar back from its string form into a decimal.
        /// </summary>
        public decimal getVoShareCr(string filtercondistring)
        {
            string strQry;
            object objCr;

            strQry = "select SUM(CR) as cr from vosharedetpr " + Settings.dbNoLockString + " WHERE " + filtercondistring;


            DataBase DB = new DataBase();
            using (IDbConnection cnn = DB.GetConnection())
            {
                objCr = DB.ExecuteScalar(cnn, CommandType.Text, strQry);
            }
            // SUM over no rows gives NULL, which arrives as DBNull, so an empty match returns 0
            // instead of failing in decimal.Parse.
            if (objCr != null && objCr != System.DBNull.Value)
                return decimal.Parse(objCr.ToString());
            else
                return 0;
        }

        /// <summary>
        /// Lists members passing mastfilterstring with BAL at balDate, split by whether the
        /// member's party holds another account with a balance. isActiveMem true keeps parties with
        /// at least one ACSUB account outside the '#ACMASSHARECAPITAL' super group whose balance at
        /// balDate is nonzero; false keeps the rest. balCondi follows the '#ALL' and
        /// LEDGBALANCE.BAL convention.
        /// </summary>
        public DataSet getActiveNonActiveMembersList(string mastfilterstring, string balCondi, string balDate, string yrStartDt, string orderString, bool isActiveMem)
        {
            string dbNoLockString = Settings.dbNoLockString;
            string strQry;

            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }

            strQry = "SELECT ShareViewAll.*, ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + balDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS BAL, " +
                     " AcSubK.SaluteK,AcSubK.NameK, AcSubK.PNameK, AcSubK.Add1K, AcSubK.Add2K, AcSubK.Add3K, AcSubK.PostK " +
                     " FROM ShareViewAll " + dbNoLockString + " LEFT OUTER JOIN  AcSubK " + dbNoLockString + " ON ShareViewAll.AcMastId = AcSubK.AcMastId  AND AcSubK.Lang ='" + Settings.generalSetting.lang.Trim() + "' " +
                     " AND (AcSubK.PartyLang IS NULL OR AcSubK.PartyLang ='" + Settings.generalSetting.lang.Trim() + "') " +
                     " WHERE " + mastfilterstring;

            if (balCondi != "#ALL")
            {
                balCondi = balCondi.ToUpper();
                balCondi = balCondi.Replace("LEDGBALANCE.BAL", "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + balDate + "','" + yrStartDt + "','#ALL','#ALL'),0)");

                strQry = strQry + " AND " + balCondi;
            }

            if (isActiveMem)
            {
                // The subquery evaluates SubAcClBal for every ACSUB row outside that super group,
                // using the same balDate and yrStartDt as BAL. Example: a party whose only such
                // account has balance 0 is excluded here and included by the NOT IN branch.
                strQry = strQry + " AND ShareViewAll.Partymastid IN (SELECT PartymastId from ACSUB WHERE ACSUPERID <>'#ACMASSHARECAPITAL' and  ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ACSUB.AcmastId,ACSUB.AcParentId,'" + balDate + "','" + yrStartDt + "','#ALL','#ALL'),0) <> 0)";
            }
            else
            {
                strQry = strQry + " AND ShareViewAll.Partymastid NOT IN (SELECT ACSUB.PartymastId from ACSUB WHERE ACSUPERID <>'#ACMASSHARECAPITAL' and  ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ACSUB.AcmastId,ACSUB.AcParentId,'" + balDate + "','" + yrStartDt + "','#ALL','#ALL'),0) <> 0)";
            }

            strQry = strQry + " ORDER BY " + orderString;

            DataBase DB = new DataBase();
            DataSet ds;
            using (IDbConnection cnn = DB.GetConnection())
            {
                ds = DB.ExecuteDataset(cnn, CommandType.Text, strQry);
            }

            return ds;
        }

        #endregion
        #endregion
    }
}
