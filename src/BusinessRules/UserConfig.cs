using System.Data;

namespace BusinessRules
{
    /// <summary>The configuration switches that are set for each account head (AcConfig).</summary>
    public class UserConfig
    {
        /// <summary>The account heads with their value of the configuration: AcmastId, numvalue.</summary>
        public DataSet getUserConfigByConfigMastID(string configMastId)
        {
            return DataAccess.DataBase.query("SELECT AcMastID AS AcmastId, NumValue FROM AcConfig WHERE ConfigMastID = @id", "@id", configMastId);
        }
    }
}
