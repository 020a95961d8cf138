using System;
using System.Data;
using Common;

namespace DataAccess
{
    /// <summary>
    /// Accounts (AcMast): heads (Share Capital, Dividend, ...) and the sub-accounts under them
    /// (Type 3), with their vouchers.
    /// </summary>
    public class AccountDB
    {
        /// <summary>The super group of the account (e.g. #ACMASSHARECAPITAL); empty when there is none.</summary>
        public string getAcSuperIDByID(string acMastId)
        {
            return text(DataBase.scalar("SELECT AcSuperId FROM AcMast WHERE AcMastID = @id", "@id", acMastId));
        }

        /// <summary>The head's prefix (its Pfix), which its sub-accounts' numbers are shown with.</summary>
        public string getAcPfix(string acParentId)
        {
            return text(DataBase.scalar("SELECT Pfix FROM AcMast WHERE AcMastID = @id", "@id", acParentId));
        }

        /// <summary>
        /// The number series of new sub-accounts of the head at the branch and section (AcNomast:
        /// LocID or SecID '' stands for all); empty when the head has none.
        /// </summary>
        public string getNomastid(string acParentId, string locId, string secId)
        {
            return text(DataBase.scalar("SELECT NoMastID FROM AcNomast WHERE AcMastID = @id AND LocID IN (@loc, '') AND SecID IN (@sec, '') ORDER BY LocID DESC, SecID DESC",
                "@id", acParentId, "@loc", locId, "@sec", secId));
        }

        /// <summary>The properties of the account that its sub-accounts copy; empty ones when it does not exist.</summary>
        public Common.Model.Account getAcProperties(string acMastId)
        {
            Common.Model.Account account = new Common.Model.Account();
            DataTable table = DataBase.query("SELECT AcActId, AcSuperId, BalSheet, HasSubAc, LinkSub, Inveffect FROM AcMast WHERE AcMastID = @id", "@id", acMastId).Tables[0];
            if (table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                account.acactid = row["AcActId"].ToString();
                account.acsuperid = row["AcSuperId"].ToString();
                account.balsheet = Convert.ToInt32(row["BalSheet"]);
                account.hassubac = Convert.ToInt32(row["HasSubAc"]);
                account.linksub = Convert.ToInt32(row["LinkSub"]);
                account.inveffect = Convert.ToInt32(row["Inveffect"]);
            }
            return account;
        }

        /// <summary>
        /// The balance (Cr - Dr) of the sub-account in the ledger acmastId under the head, of every
        /// current voucher of the branch and section ('' or #ALL: of all), with the sub-account's
        /// opening balance when the ledger is its head.
        /// </summary>
        public decimal getTotAcBalance(string acmastId, string acHeadId, string acSubId, string locId, string secId)
        {
            return Convert.ToDecimal(DataBase.scalar("SELECT COALESCE((SELECT SUM(AcOp.OpCr - AcOp.OpDr) FROM AcOp INNER JOIN AcMast ON AcOp.AcMastID = AcMast.AcMastID"
                + " WHERE AcOp.AcMastID = @sub AND AcMast.AcParentId = @ac AND AcOp.R = 0), 0)"
                + " + COALESCE((SELECT SUM(Cr - Dr) FROM Voucher WHERE AcMastID = @ac AND AcHeadID = @head AND AcSubID = @sub AND R = 0 AND T = 0"
                + " AND (@loc IN ('', '#ALL') OR LocID = @loc) AND (@sec IN ('', '#ALL') OR SecID = @sec)), 0)",
                "@ac", acmastId, "@head", acHeadId, "@sub", acSubId, "@loc", locId ?? string.Empty, "@sec", secId ?? string.Empty));
        }

        /// <summary>What the bill already saved has posted (Cr - Dr) to the sub-account in the ledger under the head; 0 for a new bill.</summary>
        public decimal getVoucherBalance(string billMastId, string acmastId, string acHeadId, string acSubId)
        {
            return Convert.ToDecimal(DataBase.scalar("SELECT COALESCE(SUM(Cr - Dr), 0) FROM Voucher WHERE BillMastID = @bill AND AcMastID = @ac AND AcHeadID = @head AND AcSubID = @sub AND R = 0 AND T = 0",
                "@bill", billMastId, "@ac", acmastId, "@head", acHeadId, "@sub", acSubId));
        }

        private static string text(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}
