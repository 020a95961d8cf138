using System.Data;

namespace DataAccess
{
    /// <summary>What other records copy from a party (PartyMast and its PartyMastK row).</summary>
    public class PartyDB
    {
        /// <summary>
        /// The party's fields that its accounts share: salute, name, relation, parent's name, address,
        /// and the regional-language salute and names; one row.
        /// </summary>
        public DataSet getPartySharedFieldList(string partyMastId)
        {
            return DataBase.query("SELECT PartyMast.salute, PartyMast.Name, PartyMast.Prelation, PartyMast.Pname, PartyMast.DoorNo, PartyMast.Add1,"
                + " PartyMast.Add2, PartyMast.Add3, PartyMast.post, PartyMast.PinCode, PartyMastK.SaluteK, PartyMastK.NameK, PartyMastK.PnameK"
                + " FROM PartyMast LEFT OUTER JOIN PartyMastK ON PartyMast.PartyMastId = PartyMastK.PartyMastId AND PartyMastK.R = 0"
                + " WHERE PartyMast.PartyMastId = @id", "@id", partyMastId);
        }

        /// <summary>The party of the account; empty when the account has none.</summary>
        public string getPartyMastIDbyAcmastID(string acMastId)
        {
            DataSet ds = DataBase.query("SELECT PartyMastId FROM AcMast WHERE AcMastID = @id", "@id", acMastId);
            return ds.Tables[0].Rows.Count == 0 ? string.Empty : ds.Tables[0].Rows[0]["PartyMastId"].ToString();
        }
    }
}
