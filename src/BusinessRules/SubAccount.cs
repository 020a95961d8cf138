using System.Data;
using Common;
using DataAccess;

namespace BusinessRules
{
    public class SubAccount
    {
        /// <summary>
        /// True when the party may hold the account: a party that is given must exist, not removed
        /// and current; message says why not.
        /// </summary>
        public bool isValidParty(string partyMastId, DataRow acmastRow, EntryEnum entry, out string message)
        {
            message = string.Empty;
            if (string.IsNullOrEmpty(partyMastId) || new SubAccountDB().isLiveParty(partyMastId))
            {
                return true;
            }
            message = "Customer ID.Number not found, Verify";
            return false;
        }

        /// <summary>The sub-account's Account (number), Name, head, party, branch and state.</summary>
        public DataSet getEntityproperty(string acSubId)
        {
            return new SubAccountDB().getEntityproperty(acSubId);
        }

        /// <summary>The party that holds the account; empty when there is none.</summary>
        public string getPartyMastID(string acMastId)
        {
            return new SubAccountDB().getPartyMastID(acMastId);
        }
    }
}
