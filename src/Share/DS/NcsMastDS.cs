/*
 * Builds a DataSet holding the ncsMast and ncsDet tables from Schema, then logmast from
 * Common.Schema; Tables.Add rejects duplicate table names.
 */
using System.Data;
using Share.DS;

namespace Share.DS
{
    public class NcsMastDS : DataSet
    {
        public const string NCSMAST_TABLE = "NcsMast";
        public const string NCSMASTID_FIELD = "NcsMastID";

        public NcsMastDS()
        {
            Schema ncs = new Schema();
            this.Tables.Add(ncs.ncsMast());
            this.Tables.Add(ncs.ncsDet());
            Common.Schema cmnSchema = new Common.Schema();
            this.Tables.Add(cmnSchema.logmast());
        }
    }
}
