using DataAccess;

namespace BusinessRules
{
    public class Voucher
    {
        /// <summary>
        /// What the voucher already saved has posted (Cr - Dr) to the sub-account in the ledger under
        /// the head, 0 for a new one. The voucher is known by its bill (BillMastID).
        /// </summary>
        public decimal getCurVoucherBalance(string voMastId, string acmastId, string acHeadId, string acSubId)
        {
            return new AccountDB().getVoucherBalance(voMastId, acmastId, acHeadId, acSubId);
        }
    }
}
