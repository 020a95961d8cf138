/*
 * Builds a DataSet whose constructor adds the tables returned by Schema.gBAtndMast and
 * Schema.gBAtndDet, and adds no log table.
 */
using System.Data;
namespace Share.DS
{
    public class GBAtndMastDS : DataSet
    {
        public const string GBATNDMAST_TABLE = "GBAtndMast";
        public const string GBATNDMASTID_FIELD = "GBAtndMastID";

        public GBAtndMastDS()
        {
            Schema mast = new Schema();
            this.Tables.Add(mast.gBAtndMast());
            this.Tables.Add(mast.gBAtndDet());
        }
    }
}
