using System;
using System.Data;

namespace DataAccess
{
    /// <summary>
    /// The branches and their sections (LocSec): each has its own prefix (brpfix) for the numbers
    /// it gives; the head office is the branch marked IsHO.
    /// </summary>
    public class LocDB
    {
        /// <summary>The prefix of the branch or section; empty when it has none.</summary>
        public string getBrPfix(string locSecId)
        {
            object value = DataBase.scalar("SELECT brpfix FROM LocSec WHERE LocSecId = @id AND R = 0", "@id", locSecId);
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        /// <summary>True when the branch is the head office.</summary>
        public bool isHeadOffice(string phId)
        {
            object value = DataBase.scalar("SELECT IsHO FROM LocSec WHERE LocSecId = @id AND R = 0", "@id", phId);
            return value != null && value != DBNull.Value && Convert.ToInt32(value) == 1;
        }
    }
}
