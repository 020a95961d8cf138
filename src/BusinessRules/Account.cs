using DataAccess;

namespace BusinessRules
{
    /// <summary>Account heads and their sub-accounts: numbering, properties and balances.</summary>
    public class Account
    {
        /// <summary>The number series of new sub-accounts of the head at the branch and section.</summary>
        public string getNomastid(string acParentId, string locId, string secId)
        {
            return new AccountDB().getNomastid(acParentId, locId, secId);
        }

        /// <summary>The account's properties (AcActId, AcSuperId, BalSheet, ...), empty ones for an unknown account.</summary>
        public Common.Model.Account getAcProperties(string acMastId)
        {
            return new AccountDB().getAcProperties(acMastId);
        }

        public string getAcSuperIDByID(string acMastId)
        {
            return new AccountDB().getAcSuperIDByID(acMastId);
        }

        /// <summary>The posted balance (Cr - Dr) of the sub-account in the ledger under the head at the branch and section.</summary>
        public decimal getTotAcBalance(string acmastId, string acHeadId, string acSubId, string locId, string secId)
        {
            return new AccountDB().getTotAcBalance(acmastId, acHeadId, acSubId, locId, secId);
        }
    }
}
