/*
 * Builds a DataSet with the ncsRateMast and ncsRateDet tables from Schema, followed by logmast
 * from Common.Schema, all added during construction.
 */
using System.Data;
using Share.DS;

namespace Share.DS
{
    public class NcsRateDS : DataSet
    {
        public const string NCSRATEMAST_TABLE = "NcsRateMast";
        public const string NCSRATEMASTID_FIELD = "NCSRATEMASTID";

        public NcsRateDS()
        {
            Schema ncs = new Schema();
            this.Tables.Add(ncs.ncsRateMast());
            this.Tables.Add(ncs.ncsRateDet());
            Common.Schema cmnSchema = new Common.Schema();
            this.Tables.Add(cmnSchema.logmast());
        }
    }
}
