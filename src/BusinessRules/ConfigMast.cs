using System;
using System.Data;
using DataAccess;

namespace BusinessRules
{
    /// <summary>
    /// The configuration switches: ConfigMast holds a number and a text by id, for all branches
    /// (LocID '') or one branch; AcConfig holds a number by id for one account head.
    /// </summary>
    public class ConfigMast
    {
        /// <summary>The number of the configuration for all branches; 0 when it is not set.</summary>
        public int getConfigNByID(string configId)
        {
            return Convert.ToInt32(DataBase.scalar("SELECT NumValue FROM ConfigMast WHERE ConfigMastID = @id AND LocID = @loc", "@id", configId, "@loc", string.Empty) ?? 0);
        }

        /// <summary>The text of the configuration for the branch, else for all branches; empty when it is not set.</summary>
        public string getConfigSByID(string configId, string locId)
        {
            object value = DataBase.scalar("SELECT StrValue FROM ConfigMast WHERE ConfigMastID = @id AND LocID IN (@loc, '') ORDER BY LocID DESC", "@id", configId, "@loc", locId);
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>The number of the configuration for the account head; 0 when it is not set.</summary>
        public int getAcConfigNByAcMastID(string configId, string acMastId)
        {
            return Convert.ToInt32(DataBase.scalar("SELECT NumValue FROM AcConfig WHERE ConfigMastID = @id AND AcMastID = @ac", "@id", configId, "@ac", acMastId) ?? 0);
        }
    }
}
