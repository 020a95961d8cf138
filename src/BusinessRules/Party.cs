using System.Data;
using DataAccess;

namespace BusinessRules
{
    /// <summary>What the other masters take from a party and from its party head.</summary>
    public class Party
    {
        /// <summary>
        /// The party head (a PartyMast row of Type 2) that a new party is registered under: its id, its
        /// number series (NoMastId) and that series' way of numbering (NoMast.NoGenCode, DT = by SHG
        /// district and taluk). Empty values when there is no such head.
        /// </summary>
        public Share.PartyHead getPartyHeadProperties(string parentId)
        {
            DataSet ds = DataAccess.DataBase.query("SELECT PartyMast.PartyMastId, PartyMast.NoMastId,"
                + " (SELECT MAX(NoMast.NoGenCode) FROM NoMast WHERE NoMast.NoMastID = PartyMast.NoMastId) AS NoGenCode"
                + " FROM PartyMast WHERE PartyMast.PartyMastId = @id AND PartyMast.Type = 2 AND PartyMast.R = 0", "@id", parentId);
            Share.PartyHead partyHead = new Share.PartyHead();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                partyHead.partyHeadId = row["PartyMastId"].ToString();
                partyHead.noMastId = row["NoMastId"].ToString();
                partyHead.noGenCode = row["NoGenCode"].ToString();
            }
            return partyHead;
        }

        /// <summary>The party's number and name: PartyMastId, PartyNo, Name.</summary>
        public DataSet getPartyNoByID(string partyMastId)
        {
            return DataAccess.DataBase.query("SELECT PartyMastId, PartyNo, Name FROM PartyMast WHERE PartyMastId = @id", "@id", partyMastId);
        }

        /// <summary>
        /// Copies the party's shared fields into the account rows of the DataSet: salute, name,
        /// relation, parent's name and address into its AcMast rows, the regional-language salute and
        /// names into its AcmastK rows.
        /// </summary>
        public void updatePartySharedFieldList(DataSet ds, string partyMastId)
        {
            DataSet party = new PartyDB().getPartySharedFieldList(partyMastId);
            if (party.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow partyRow = party.Tables[0].Rows[0];
            copy(ds, "AcMast", partyRow, new string[] { "salute", "Name", "Prelation", "PName", "DoorNo", "Add1", "Add2", "Add3", "Post", "PinCode" });
            copy(ds, "AcmastK", partyRow, new string[] { "SaluteK", "NameK", "PNameK" });
        }

        // Column names are matched without regard to case.
        private static void copy(DataSet ds, string tableName, DataRow partyRow, string[] columns)
        {
            if (!ds.Tables.Contains(tableName))
            {
                return;
            }
            foreach (DataRow row in ds.Tables[tableName].Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                for (int i = 0; i < columns.Length; i++)
                {
                    if (row.Table.Columns.Contains(columns[i]) && partyRow[columns[i]] != System.DBNull.Value)
                    {
                        row[columns[i]] = partyRow[columns[i]];
                    }
                }
            }
        }
    }
}
