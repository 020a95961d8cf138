using System.Data;

namespace Share
{
    /// <summary>Rules of share accounts that depend on the head's configuration.</summary>
    public class ShareHelper
    {
        /// <summary>AcConfig id: 1 when an account of the head must have a nominee.</summary>
        public const string NOMINEE_MANDATORY = "#NOMINEEMANDATORY";

        /// <summary>False when the head requires a nominee and the table has no current nominee row.</summary>
        public bool validateNomineeMandatory(string acParentId, DataTable nomineeTable)
        {
            if (new BusinessRules.ConfigMast().getAcConfigNByAcMastID(NOMINEE_MANDATORY, acParentId) != 1)
            {
                return true;
            }
            foreach (DataRow row in nomineeTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row["R"].ToString() != "1")
                {
                    return true;
                }
            }
            return false;
        }
    }
}
