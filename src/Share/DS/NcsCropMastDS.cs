/*
 * Builds a DataSet with the ncscrop table from Schema and then the logmast table from
 * Common.Schema, added in that order.
 */
using System.Data;


namespace Share.DS
{
    public class NcsCropMastDS : DataSet
    {
        public const string NCSCROP_TABLE = "ncscrop";
        public const string NCSCROPID_FIELD = "NCSCROPID";

        public NcsCropMastDS()
        {
            Schema ncs = new Schema();
            this.Tables.Add(ncs.ncscrop());
            Common.Schema cmnSchema = new Common.Schema();
            this.Tables.Add(cmnSchema.logmast());
        }
    }
}
