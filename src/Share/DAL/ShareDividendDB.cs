/*
 * Reads dividend-status data for share accounts by composing SQL text and running each query
 * through a new DataBase connection, returning the filled DataSet. Each public method follows the
 * same steps: it quote-escapes scalar arguments, falls back to a default branch/print ordering,
 * and builds a SELECT over ShareViewAll. The balances come from the SubAcClBal or LinkedSubAcClBal
 * database functions. The methods differ in what they join (deposit, loan, language, address,
 * organisation or account rows) and in how the dividend balance filters rows. The methods share no
 * state, so they can be called in any order.
 */
using System;
using System.Data;
using DataAccess;
using Common;


namespace Share.DAL
{
    class ShareDividendDB
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, so a'b
        /// becomes a''b. Null is returned as null, which lets callers still test optional arguments
        /// such as location ids for null after escaping.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Lists share members with their dividend balance and, where present, a linked open
        /// deposit account. Only members whose dividend balance is non-zero at statusDate are
        /// returned.
        /// </summary>
        public DataSet getShareDividendStatusWithConDepositByCondi(string filterCondiString, string balCondiString, string statusDate, string strDivAcMastId, string dpLocID, string orderString, string yrStartDt)
        {
            // Cleaning runs before escaping, so any quote left in the cleaned date is still
            // doubled before the date is placed in the SQL.
            statusDate = Utility.CleanDate(statusDate);
            statusDate = EscapeSql(statusDate);
            strDivAcMastId = EscapeSql(strDivAcMastId);
            dpLocID = EscapeSql(dpLocID);
            yrStartDt = EscapeSql(yrStartDt);
            // An empty or "1=1" order string is treated as no ordering. It is replaced by branch
            // prefix, print order, prefix, voucher number and suffix.
            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }
            // BAL and DIVIBAL call the same balance function with the same dates and the same
            // '#ALL' arguments. BAL passes the share's own AcParentId, and DIVIBAL passes the
            // dividend account id in its place. ISNULL turns a missing balance into 0.
            string strSql = "SELECT ShareViewAll.AcMastId, ShareViewAll.Account, ShareViewAll.AcParentId, ShareViewAll.PartyMastId, ShareViewAll.Name, ShareViewAll.AcPfix,"
                            + "ShareViewAll.LocId AS ShareLocID, DepositViewAll.AcParentId AS DpAcParentId, DepositViewAll.AcmastId AS DpAcmastId,"
                            + "DepositViewAll.Account AS DpAccount, DepositViewAll.Name AS DpName, DepositViewAll.AcPfix AS DpAcPfix ,DepositViewAll.LocId AS DepositLocID,"
                            + "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS BAL, "
                            + "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS DIVIBAL "
                            + "FROM ShareViewAll LEFT OUTER JOIN DepositViewAll"
                            + " ON ShareViewAll.DpAcmastId = DepositViewAll.AcMastId AND DepositViewAll.IsClosed = 0 ";

            // The location test is added to the ON clause of the outer join, not to the WHERE
            // clause. A deposit in another location therefore leaves DpAccount and the other
            // deposit columns null; the share row itself stays in the result.
            if (dpLocID != null)
            {
                strSql = strSql + " AND DepositViewAll.LocId ='" + dpLocID + "'";
            }

            // The caller's filter is inserted as raw SQL. The dividend-balance test repeats the
            // DIVIBAL expression because a WHERE clause cannot refer to a select-list alias.
            strSql = strSql + " WHERE " + filterCondiString + " AND ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) <> 0";
            // "#ALL" means no balance condition. Otherwise the condition is upper-cased so that
            // the token LEDGBALANCE.BAL matches however the caller cased it. The token is then
            // replaced with the BAL expression, so "LedgBalance.Bal > 0" becomes
            // "ISNULL(...SubAcClBal(...),0) > 0".
            if (balCondiString == "#ALL")
            {
                strSql = strSql + " ORDER BY " + orderString;
            }
            else
            {
                balCondiString = balCondiString.ToUpper();
                balCondiString = balCondiString.Replace("LEDGBALANCE.BAL", "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0)");
                strSql = strSql + " AND " + balCondiString + " ORDER BY " + orderString;
            }

            DataBase db = new DataBase();
            DataSet dsTr = null;
            // The connection is disposed when the using block ends, after ExecuteDataset has
            // filled the DataSet. The returned DataSet is read after the connection has closed.
            using (IDbConnection dbCon = db.GetConnection())
            {
                dsTr = db.ExecuteDataset(dbCon, CommandType.Text, strSql);
            }
            return dsTr;
        }

        /// <summary>
        /// Fuller dividend listing for members with r = 0 and t = 0. It adds the year-start
        /// dividend balance, language-specific name and address columns, organisation and branch
        /// details, and an employee number. All of these come through outer joins, so a missing
        /// match yields nulls rather than dropping the member.
        /// </summary>
        public DataSet getShareDividendStatusByCondi(string filterCondiString, string balCondiString, string statusDate, string strDivAcMastId, string orderString, bool isDivBalWithZero, string YrStartDt)
        {
            statusDate = Utility.CleanDate(statusDate);
            statusDate = EscapeSql(statusDate);
            strDivAcMastId = EscapeSql(strDivAcMastId);
            YrStartDt = EscapeSql(YrStartDt);
            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }
            
            // YRStartDIVBAL passes YrStartDt as both date arguments of LinkedSubAcClBal, so it is
            // the linked dividend balance as at the start of the year. The AcSubK and ComAddMastK
            // joins match on the trimmed language setting. An AcSubK row with a null PartyLang is
            // also accepted.
            string strSql = "SELECT ShareViewAll.*,ShareViewAll.eccno as refno,ShareViewAll.LocID AS ShareLocID,  "
                   + "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + YrStartDt + "','#ALL','#ALL'),0) AS BAL,  "
                   + "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + YrStartDt + "','#ALL','#ALL'),0) AS DIVIBAL,  "
                   + "ISNULL(dbo.LinkedSubAcClBal('" + strDivAcMastId + "',ShareViewAll.AcParentId,ShareViewAll.AcmastId,'" + YrStartDt + "','" + YrStartDt + "','#ALL','#ALL'),0) AS YRStartDIVBAL , AcSubK.SaluteK,AcSubK.NameK, AcSubK.PNameK, AcSubK.Add1K, AcSubK.Add2K, AcSubK.Add3K, AcSubK.PostK,  "
                   + " DepositViewAll.Account As DpAccount,DepositViewAll.Name AS DpName," 
                   + "DepositViewAll.AcPfix As DpAcPfix,DepositViewAll.LocID AS DepositLocID,  "
                   + " ComAddMast.RefName As ComAddRefName , ComAddMastK.RefNameK AS ComAddRefNameK, "
                   + " OrgMast.OrgName,OrgMast.OrgCode,OrgBrMast.BrName As OrgBrName,OrgBrMast.BrCode AS OrgBrCode,"
                   + "  OrgBrMast.OrgUniqueCode , OrgBrMast.BrCode ,"
                   + "  ISNULL(" + Settings.dbFuncPfix + " getPayOrgEmpNo(ShareViewAll.PartyMastID),'') AS EmpNo "
                   + "  FROM ShareViewAll " + Settings.dbNoLockString + " LEFT OUTER JOIN "
                       + " DepositViewAll " + Settings.dbNoLockString + " ON ShareViewAll.DpAcmastId = DepositViewAll.AcMastId AND DepositViewAll.IsClosed = 0 "
                       + "LEFT OUTER JOIN "
                       + " AcSubK " + Settings.dbNoLockString
                       + " ON ShareViewAll.AcMastId = AcSubK.AcMastId  AND AcSubK.Lang ='" + Settings.generalSetting.lang.Trim() + "' AND (AcSubK.PartyLang IS NULL OR AcSubK.PartyLang ='" + Settings.generalSetting.lang.Trim() + "') "
                   +"LEFT OUTER JOIN ComAddMast ON ShareViewAll.ComAddMastId = ComAddMast.ComAddMastId AND ComAddMast.R =0 "
                   +" LEFT OUTER JOIN ComAddMastK ON ShareViewAll.ComAddMastId = ComAddMastK.ComAddMastId "
                   + " AND ComAddMastK.R = 0 AND ComAddMastK.Lang ='" + Settings.generalSetting.lang.Trim() + "'"
                   + " LEFT OUTER JOIN ORGMAST ON ShareViewAll.OrgMastId = OrgMast.OrgMastId AND OrgMast.R = 0 "
                   + " LEFT OUTER JOIN OrgBrMast ON ShareViewAll.OrgBrMastId = OrgBrMast.OrgBrMastId AND OrgBrMast.R = 0 "
                   + " WHERE ShareViewAll.r = 0 and ShareViewAll.t = 0 and " + filterCondiString;
                   
            // When isDivBalWithZero is true, members with a zero dividend balance are kept. When
            // it is false, they are filtered out by repeating the DIVIBAL expression.
            if (isDivBalWithZero == false)
            {
                strSql = strSql + " AND ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + YrStartDt + "','#ALL','#ALL'),0) <> 0";
            }

            // Same balance-condition handling as the other listings: "#ALL" adds only the
            // ordering, and any other value has LEDGBALANCE.BAL rewritten into the BAL function
            // call before it is appended with AND.
            if (balCondiString == "#ALL")
            {
                strSql = strSql + " ORDER BY " + orderString;
            }
            else
            {
                balCondiString = balCondiString.ToUpper();
                balCondiString = balCondiString.Replace("LEDGBALANCE.BAL", "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + YrStartDt + "','#ALL','#ALL'),0)");
                strSql = strSql + " AND " + balCondiString + " ORDER BY " + orderString;
            }
            DataBase db = new DataBase();
            DataSet dsTr = null;
            using (IDbConnection dbCon = db.GetConnection())
            {
               dsTr = db.ExecuteDataset(dbCon, CommandType.Text, strSql);
            }            
            return dsTr;
        }
        
        /// <summary>
        /// Lists share members who hold an open deposit account under sbAcHead and whose linked
        /// dividend balance, limited by location and section, is above zero. The member's deposit
        /// account number is returned as SBNo.
        /// </summary>
        public DataSet GetShareDividendWtihSBRef(string strShareAcHead, string DiviAchead, string sbAcHead, string YearStartDt, string strdt, string strLocId, string strSecId)
        {
            strShareAcHead = EscapeSql(strShareAcHead);
            DiviAchead = EscapeSql(DiviAchead);
            sbAcHead = EscapeSql(sbAcHead);
            YearStartDt = EscapeSql(YearStartDt);
            strdt = EscapeSql(strdt);
            strLocId = EscapeSql(strLocId);
            strSecId = EscapeSql(strSecId);
            // The inner join on PartyMastId can give a member one row per open deposit account.
            // Grouping collapses these rows, and max(DepositViewAll.account) picks a single SB
            // number. Deposit BrPfix and BrName are in the GROUP BY, so accounts in different
            // deposit branches still give separate rows.
            string strSql = "  SELECT  ShareViewAll.AcParentName,ShareViewAll.Account,ShareViewAll.ShortAc, "
                + "ShareViewAll.VcNo , ShareViewAll.Name, max(DepositViewAll.account) AS SBNo, DepositViewAll.BrPfix, DepositViewAll.BrName , "
                + "dbo.LinkedSubAcClBal('" + DiviAchead + "', '" + strShareAcHead + "', ShareViewAll.AcMastId, '" + strdt + "','"
                + YearStartDt + "','" + strLocId + "', '" + strSecId + "') AS Div,  "
                + "shareviewall.ACCOUNT,shareviewall.ACPARENTID,shareviewall.ACpARENTNAME,shareviewall.bRpFIX,shareviewall.Pname,shareviewall.Doorno,shareviewall.Add1,shareviewall.Add2, "
                + "shareviewall.Add3,shareviewall.Post,shareviewall.Pincode,shareviewall.Prelation,shareviewall.salute,shareviewall.MobileNo  "
                + "FROM ShareViewAll INNER JOIN DepositViewAll ON ShareViewAll.PartyMastId = DepositViewAll.PartyMastId  "
                + "WHERE  DepositViewAll.IsClosed = 0  and  DepositViewAll.AcParentId = '" + sbAcHead + "'"
                + " group by ShareViewAll.AcParentName, ShareViewAll.Account,ShareViewAll.ShortAc, ShareViewAll.VcNo ,  ShareViewAll.Name,"
                +"DepositViewAll.BrPfix, DepositViewAll.BrName, "
                + "dbo.LinkedSubAcClBal('" + DiviAchead + "', '" + strShareAcHead + "', ShareViewAll.AcMastId, '" + strdt + "','"
                + YearStartDt + "','" + strLocId + "', '" + strSecId + "') , shareviewall.ACCOUNT,shareviewall.ACPARENTID,shareviewall.ACpARENTNAME,shareviewall.bRpFIX,"
                + "shareviewall.Pname,shareviewall.Doorno,shareviewall.Add1,shareviewall.Add2,shareviewall.Add3,shareviewall.Post,"
                + "shareviewall.Pincode,shareviewall.Prelation,shareviewall.salute,shareviewall.MobileNo "
                + "having dbo.LinkedSubAcClBal('" + DiviAchead + "', '" + strShareAcHead + "', ShareViewAll.AcMastId, '" + strdt + "','"
                + YearStartDt + "','" + strLocId + "', '" + strSecId + "') >0  "
                + "ORDER BY   ShareViewAll.Account ";

            DataBase db = new DataBase();
            // This empty DataSet is replaced by the result of ExecuteDataset.
            DataSet dsTr = new DataSet();
            using (IDbConnection dbCon = db.GetConnection())
            {
                dsTr = db.ExecuteDataset(dbCon, CommandType.Text, strSql);
            }
            return dsTr;
        }

        /// <summary>
        /// Builds warrant data from summed AcSubSum postings to the dividend account. The postings
        /// are dated on or before statusDate and grouped per sub-account, which yields Dr, Cr and
        /// DivBal. Members with no such postings do not appear, because the summary is inner-joined
        /// to ShareViewAll.
        /// </summary>
        public DataSet getShareDividendWarrantStatusByCondi(string filterCondiString, string balCondiString, string statusDate, string strDivAcMastId, string orderString, string yrStartDt)
        {
            string LinkedLedgerBalanceStr; string strSql;
            statusDate = EscapeSql(statusDate);
            strDivAcMastId = EscapeSql(strDivAcMastId);
            yrStartDt = EscapeSql(yrStartDt);
            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }

            // The caller's filter is applied inside this derived table, through its own join to
            // ShareViewAll. It therefore limits which postings are summed, and the outer query has
            // no WHERE of its own unless a balance condition is given.
            LinkedLedgerBalanceStr = "(SELECT AcSubSum.AcMastId, AcSubSum.AcHeadId, AcSubSum.AcSubId, " 
                         + " SUM(AcSubSum.Dr) As Dr,SUM(AcSubSum.Cr) As Cr,SUM(AcSubSum.bal) As Bal " 
                         + " FROM AcSubSum " + Settings.dbNoLockString + " INNER JOIN "
                         + " ShareViewAll " + Settings.dbNoLockString + " ON AcSubSum.AcsubId = ShareViewAll.AcmastId " 
                         + " WHERE " + filterCondiString + " AND AcSubSum.Dt <='" + statusDate + "' AND AcSubSum.AcmastId ='" + strDivAcMastId + "' "
                         + " GROUP BY AcSubSum.AcMastId,AcSubSum.AcHeadId, AcSubSum.AcSubId) AS LinkedLedgBalance";

            strSql = "SELECT SHAREVIEWALL.*,ISNULL(LinkedLedgBalance.Dr,0) AS Dr,ISNULL(LinkedLedgBalance.Cr,0) As Cr, "
                   + " ISNULL(LinkedLedgBalance.Bal,0) AS DivBal, "
                   + "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS BAL,  "
                   + " ISNULL(dbo.LinkedSubAcClBal('" + strDivAcMastId + "',ShareViewAll.AcParentId,ShareViewAll.AcmastId,'" + yrStartDt + "','" + yrStartDt + "','#ALL','#ALL'),0) AS YRStartDIVBAL , AcSubK.SaluteK,AcSubK.NameK," 
                   + " AcSubK.PNameK,AcSubK.Add1K,AcSubK.Add2K, AcSubK.Add3K, AcSubK.PostK,"
                   + " ComAddMast.RefName As ComAddRefName , ComAddMastK.RefNameK AS ComAddRefNameK " 
                   + " FROM " + LinkedLedgerBalanceStr + " INNER JOIN SHAREVIEWALL " + Settings.dbNoLockString + " ON LinkedLedgBalance.AcSubId = SHAREVIEWALL.AcmastId "
                   + " LEFT OUTER JOIN AcSubK " + Settings.dbNoLockString + " ON SHAREVIEWALL.ACMASTID = AcSubK.ACMASTID " 
                   + " AND AcSubK.LANG ='" + Settings.generalSetting.lang + "' AND (AcSubK.PartyLang IS NULL OR AcSubK.PartyLang ='" + Settings.generalSetting.lang.Trim() + "') "
                   + "LEFT OUTER JOIN ComAddMast ON ShareViewAll.ComAddMastId = ComAddMast.ComAddMastId AND ComAddMast.R =0 "
                   + " LEFT OUTER JOIN ComAddMastK ON ShareViewAll.ComAddMastId = ComAddMastK.ComAddMastId AND ComAddMastK.R = 0 AND ComAddMastK.Lang ='" + Settings.generalSetting.lang.Trim() + "'";

            // The outer query has no WHERE yet, so a non-"#ALL" balance condition is added with
            // WHERE rather than AND. LEDGBALANCE.BAL is rewritten into the BAL function call
            // exactly as in the other listings.
            if (balCondiString == "#ALL")
            {
                strSql = strSql + " ORDER BY " + orderString;
            }
            else
            {
                balCondiString = balCondiString.ToUpper();
                balCondiString = balCondiString.Replace("LEDGBALANCE.BAL", "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0)");
                strSql = strSql + " WHERE " + balCondiString + " ORDER BY " + orderString;
            }
            DataBase db = new DataBase();
            DataSet dsTr = null;
            using (IDbConnection dbCon = db.GetConnection())
            {
                dsTr = db.ExecuteDataset(dbCon, CommandType.Text, strSql);
            }           
            return dsTr;
        }

        /// <summary>
        /// Pairs each member with a non-zero dividend balance with their active, open deposit
        /// accounts under the deposit head dpAcmastID. The inner join drops members without such an
        /// account and returns one row per matching account.
        /// </summary>
        public DataSet getShareDividendStatusWithDepositByCondi(string filterCondiString, string statusDate, string strDivAcMastId, string dpAcmastID, string dpLocID, string orderString, string yrStartDt)
        {
            statusDate = Utility.CleanDate(statusDate);
            statusDate = EscapeSql(statusDate);
            strDivAcMastId = EscapeSql(strDivAcMastId);
            dpAcmastID = EscapeSql(dpAcmastID);
            dpLocID = EscapeSql(dpLocID);
            yrStartDt = EscapeSql(yrStartDt);
            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }
           
            string strSql = "SELECT ShareViewAll.AcMastId, ShareViewAll.Account, ShareViewAll.AcParentId, ShareViewAll.PartyMastId, ShareViewAll.Name, "
                            + "ShareViewAll.AcParentName, ShareViewAll.AcPfix,ShareViewAll.LocId AS ShareLocId,  "
                            + "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS DIVIBAL, "
                            + " DepositViewAll.AcMastId As DpAcmastID, DepositViewAll.Account As DpAccount, DepositViewAll.AcParentId As DpAcParentId, "
                            + "DepositViewAll.Name AS DpName,DepositViewAll.LocId AS DepositLocId,  DepositViewAll.AcPfix As DpAcPfix "
                            + " FROM ShareViewAll " + Settings.dbNoLockString + " INNER JOIN DepositViewAll " + Settings.dbNoLockString
                            + " ON ShareViewAll.PartyMastId = DepositViewAll.PartyMastId "
                            + " WHERE " + filterCondiString + " AND DepositViewAll.ActiveType = 0 and DepositViewAll.IsClosed = 0 AND DepositViewAll.AcParentId ='" + dpAcmastID + "' "
                            + "AND ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) <> 0";

            // Here the location is tested in WHERE after an inner join, so deposits in other
            // locations remove rows entirely. A null dpLocID adds no location test.
            if (dpLocID != null)
            {
                strSql = strSql + " AND DepositViewAll.LocId ='" + dpLocID + "'";
            }
            strSql = strSql + " ORDER BY " + orderString;
            DataBase db = new DataBase();
            DataSet dsTr = null;
            using (IDbConnection dbCon = db.GetConnection())
            {
                dsTr = db.ExecuteDataset(dbCon, CommandType.Text, strSql);
            }            
            return dsTr;
        }

        /// <summary>
        /// Complement of the deposit pairing: it returns members with a non-zero dividend balance
        /// who have no open deposit account under dpAcmastID, optionally counting only deposits in
        /// dpLocID.
        /// </summary>
        public DataSet getShareDividendStatusWithoutParaDepositByCondi(string filterCondiString, string statusDate, string strDivAcMastId, string dpAcmastID, string dpLocID, string orderString, string yrStartDt)
        {
            statusDate = Utility.CleanDate(statusDate);
            statusDate = EscapeSql(statusDate);
            strDivAcMastId = EscapeSql(strDivAcMastId);
            dpAcmastID = EscapeSql(dpAcmastID);
            dpLocID = EscapeSql(dpLocID);
            yrStartDt = EscapeSql(yrStartDt);
            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }

            string strSql = "SELECT ShareViewAll.AcMastId, ShareViewAll.Account, ShareViewAll.AcParentId, ShareViewAll.PartyMastId, ShareViewAll.Name, "
                            + "ShareViewAll.AcParentName, ShareViewAll.AcPfix,ShareViewAll.LocId AS LocId, ShareViewAll.SecId, "
                            + "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS DIVIBAL  "
                            + "FROM ShareViewAll " + Settings.dbNoLockString 
                            + " WHERE " + filterCondiString
                            + " AND ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) <> 0"
                            + " AND ShareViewAll.PartymastId NOT IN(SELECT DepositViewAll.Partymastid FROM depositviewall "
                            + " WHERE DepositViewAll.IsClosed = 0 AND DepositViewAll.AcParentId ='" + dpAcmastID + "'";

            // The location test must be appended before the closing parenthesis is added, because
            // it belongs inside the NOT IN subquery. It narrows which deposits count, so a deposit
            // in another location does not exclude the member.
            if (dpLocID != null)
            {
                strSql = strSql + " AND DepositViewAll.LocId ='" + dpLocID + "'";
            }
            strSql = strSql + ")";
            strSql = strSql + " ORDER BY " + orderString;
            DataBase db = new DataBase();
            DataSet dsTr = null;
            using (IDbConnection dbCon = db.GetConnection())
            {
                dsTr = db.ExecuteDataset(dbCon, CommandType.Text, strSql);
            }            
            return dsTr;
        }

        /// <summary>
        /// Returns members with a non-zero dividend balance who appear as a party in LoanViewAll.
        /// When lnLocID is given, only loans in that location count. A member with several loans
        /// still appears once, because IN only tests membership.
        /// </summary>
        public DataSet getLoanCustomerShareDividendStatus(string filterCondiString, string statusDate, string strDivAcMastId, string lnLocID, string orderString, string yrStartDt)
        {
            statusDate = Utility.CleanDate(statusDate);
            statusDate = EscapeSql(statusDate);
            strDivAcMastId = EscapeSql(strDivAcMastId);
            lnLocID = EscapeSql(lnLocID);
            yrStartDt = EscapeSql(yrStartDt);
            if (orderString == null || orderString == string.Empty || orderString == "" || orderString == "1=1")
            {
                orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            }

            string strSql = "SELECT ShareViewAll.AcMastId,ShareViewAll.PartyMastId, ShareViewAll.Account, ShareViewAll.AcParentId, ShareViewAll.PartyMastId, ShareViewAll.Name, ShareViewAll.AcParentName, ShareViewAll.AcPfix, " +
                             "ShareViewAll.LocId As ShareLocId, ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS DIVIBAL  " +
                             "FROM ShareViewAll " + Settings.dbNoLockString + 
                             " WHERE " + filterCondiString +
                             " AND ISNULL("+ Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) <> 0" +
                             " AND ShareViewAll.PartyMastID in";
            
            if (lnLocID == null)
            {
                strSql += " (SELECT PartyMastID FROM LoanViewAll)";
            }
            else
            {
                strSql = strSql + " (SELECT PartyMastID FROM LoanViewAll WHERE LoanViewAll.LocId ='" + lnLocID + "')";
            }

            strSql = strSql + " ORDER BY " + orderString;
            DataBase db = new DataBase();
            DataSet dsTr = null;
            using (IDbConnection dbCon = db.GetConnection())
            {
                dsTr = db.ExecuteDataset(dbCon, CommandType.Text, strSql);
            }
            return dsTr;
        }

        /// <summary>
        /// Lists members with r = 0 and t = 0 together with any Acmast row whose RefAcSubId points
        /// at the share account. The New* columns come from that row and are null when none exists.
        /// Ordering is fixed, with no caller override.
        /// </summary>
        public DataSet getShareDividendAutoTrListByCondi(string filterCondiString,string balCondiString,string statusDate, string strDivAcMastId, string yrStartDt)
        {
            statusDate = Utility.CleanDate(statusDate);
            statusDate = EscapeSql(statusDate);
            strDivAcMastId = EscapeSql(strDivAcMastId);
            yrStartDt = EscapeSql(yrStartDt);
            string orderString = "ShareViewAll.BrPfix,ShareViewAll.PrintOrder,ShareViewAll.Pfix,ShareViewAll.Vcno,ShareViewAll.Sfix";
            string strSql;


            strSql = "SELECT ShareViewAll.*, ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS BAL ";

            // With no dividend account id, DIVIBAL is the constant 0 and the balance function is
            // not called for it. The balance condition below can still use BAL.
            if (strDivAcMastId == null || strDivAcMastId == string.Empty)
            {
                strSql += ",0 AS DIVIBAL";
            }
            else
            {
                strSql += ", ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,'" + strDivAcMastId + "','" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0) AS DIVIBAL ";
            }

            // This is a left join, so a share account referenced by more than one Acmast row
            // appears once per matching row.
            strSql+=",Acmast.AcparentId as NewAcParentId,Acmast.AcmastId As NewAcmastId,Acmast.Account As NewAccount "
                      +" FROM ShareViewAll " + Settings.dbNoLockString + " LEFT OUTER JOIN Acmast "
                      + "ON ShareViewAll.AcmastId = Acmast.RefAcSubId"
                      + "  WHERE ShareViewAll.r = 0 and ShareViewAll.t = 0 and " + filterCondiString;

            // "#ALL" adds only the fixed ordering. Any other condition is upper-cased, has
            // LEDGBALANCE.BAL replaced with the BAL function call and is appended with AND.
            if (balCondiString == "#ALL")
            {
                strSql = strSql + " ORDER BY " + orderString;
            }
            else
            {
                balCondiString = balCondiString.ToUpper();
                balCondiString = balCondiString.Replace("LEDGBALANCE.BAL", "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(ShareViewAll.AcmastId,ShareViewAll.AcParentId,'" + statusDate + "','" + yrStartDt + "','#ALL','#ALL'),0)");
                strSql = strSql + " AND " + balCondiString + " ORDER BY " + orderString;
                
            }

            DataBase db = new DataBase();
            DataSet dsTr = null;
            using (IDbConnection dbCon = db.GetConnection())
            {
                dsTr = db.ExecuteDataset(dbCon, CommandType.Text, strSql);
            }            
            return dsTr;
         
        }
    }
}
