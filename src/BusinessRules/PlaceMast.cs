using System.Data;

namespace BusinessRules
{
    /// <summary>The places (PlaceMast): a village is under its taluk, a taluk under its district.</summary>
    public class PlaceMast
    {
        /// <summary>The taluk of the village; empty when it has none.</summary>
        public string getTalukIDByPlaceMastID(string placeMastId)
        {
            return parent(placeMastId);
        }

        /// <summary>The district of the village (its taluk's parent); empty when it has none.</summary>
        public string getDistictIDByPlaceMastID(string placeMastId)
        {
            string taluk = parent(placeMastId);
            return taluk == string.Empty ? string.Empty : parent(taluk);
        }

        private static string parent(string placeMastId)
        {
            DataSet ds = DataAccess.DataBase.query("SELECT ParentID FROM PlaceMast WHERE PlaceMastID = @id", "@id", placeMastId);
            return ds.Tables[0].Rows.Count == 0 ? string.Empty : ds.Tables[0].Rows[0]["ParentID"].ToString();
        }
    }
}
