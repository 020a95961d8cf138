using System.Data;
using DataAccess;

namespace BusinessRules
{
    /// <summary>The post offices (PinMast): pin code, post and its regional-language name, and the district.</summary>
    public class PinMast
    {
        /// <summary>The post office's row: PinMastID, PinCode, Post, PostK, DistrictID.</summary>
        public DataSet getByPinMastID(string pinMastId)
        {
            return DataAccess.DataBase.query("SELECT PinMastID, PinCode, Post, PostK, DistrictID FROM PinMast WHERE PinMastID = @id", "@id", pinMastId);
        }

        /// <summary>The district of the post office; empty when it has none.</summary>
        public string getDistrictIDByPinMastID(string pinMastId)
        {
            DataSet ds = getByPinMastID(pinMastId);
            return ds.Tables[0].Rows.Count == 0 ? string.Empty : ds.Tables[0].Rows[0]["DistrictID"].ToString();
        }
    }
}
