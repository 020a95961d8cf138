using System;
using System.Data;
using Common;

namespace DataAccess
{
    /// <summary>Sub-accounts (AcMast rows of Type 3 under a head): their balances, ledgers and holders.</summary>
    public class SubAccountDB
    {
        /// <summary>
        /// The sub-accounts of AcSubAll (alias AcSubALL) that pass the condition, with their balance
        /// BAL at the date. balCondi (#ALL: none) is written against LEDGBALANCE.BAL.
        /// </summary>
        public DataSet getSubAcBalStatus(string condi, string clBalDate, string balCondi, string orderString)
        {
            string balance = "ISNULL(" + Settings.dbFuncPfix + "SubAcClBal(AcSubALL.AcMastId, AcSubALL.AcParentId, @dt, @yr, '#ALL', '#ALL'), 0)";
            string sql = "SELECT AcSubALL.*, " + balance + " AS BAL FROM AcSubAll AcSubALL" + Settings.dbNoLockString + " WHERE " + condi;
            if (!string.IsNullOrEmpty(balCondi) && balCondi != "#ALL")
            {
                sql += " AND " + balCondi.Replace("LEDGBALANCE.BAL", balance);
            }
            if (string.IsNullOrEmpty(orderString) || orderString == "1=1")
            {
                orderString = "AcSubALL.Pfix, AcSubALL.Vcno, AcSubALL.Sfix";
            }
            return DataBase.query(sql + " ORDER BY " + orderString, "@dt", Utility.CleanDate(clBalDate), "@yr", Settings.locationInfo.yearStartDt);
        }

        /// <summary>
        /// The ledger of the sub-account in the ledger acmastId from fromDate to toDate: one row a
        /// current voucher line, in date order; extraFilter (SQL, may be empty) narrows it.
        /// </summary>
        public DataSet getSubAcTransaction(string acmastId, string acSubId, string fromDate, string toDate, string extraFilter)
        {
            string sql = "SELECT BillMast.BillMastID, BillMast.Dt, BillMast.TNo, BillMast.BillNo, BillMast.LocID, BillMast.SecID,"
                + " Voucher.VoucherID, Voucher.AcMastID, Voucher.AcHeadID, Voucher.AcSubID, Voucher.Cr, Voucher.Dr, Voucher.Remark"
                + " FROM Voucher" + Settings.dbNoLockString + " INNER JOIN BillMast" + Settings.dbNoLockString + " ON Voucher.BillMastID = BillMast.BillMastID"
                + " WHERE Voucher.AcMastID = @ac AND Voucher.AcSubID = @sub AND BillMast.Dt >= @from AND BillMast.Dt <= @to"
                + " AND Voucher.R = 0 AND Voucher.T = 0 AND BillMast.R = 0 AND BillMast.T = 0";
            if (!string.IsNullOrEmpty(extraFilter))
            {
                sql += " AND " + extraFilter;
            }
            return DataBase.query(sql + " ORDER BY BillMast.Dt, BillMast.TNo",
                "@ac", acmastId, "@sub", acSubId, "@from", Utility.CleanDate(fromDate), "@to", Utility.CleanDate(toDate));
        }

        /// <summary>The sub-account's number, name, head, party, branch and state.</summary>
        public DataSet getEntityproperty(string acSubId)
        {
            return DataBase.query("SELECT AcMastID, Account, Name, AcParentId, PartyMastId, LocID, SecID, IsClosed, R, T FROM AcMast WHERE AcMastID = @id", "@id", acSubId);
        }

        /// <summary>The party that holds the account; empty when there is none.</summary>
        public string getPartyMastID(string acMastId)
        {
            object party = DataBase.scalar("SELECT PartyMastId FROM AcMast WHERE AcMastID = @id AND R = 0", "@id", acMastId);
            return party == null ? string.Empty : party.ToString();
        }

        /// <summary>True when the party exists, is not removed and is current.</summary>
        public bool isLiveParty(string partyMastId)
        {
            return DataBase.scalar("SELECT PartyMastId FROM PartyMast WHERE PartyMastId = @id AND R = 0 AND T = 0", "@id", partyMastId) != null;
        }
    }
}
