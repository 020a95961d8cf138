using System.Data;
namespace Share.DS
{
    public class GBAtndMastDS : DataSet
    {
        public GBAtndMastDS()
        {
            Schema mast = new Schema();
            this.Tables.Add(mast.gBAtndMast());
            this.Tables.Add(mast.gBAtndDet());
        }
    }
}
