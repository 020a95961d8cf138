using System.Data;

namespace Share.DS
{
    /// <summary>
    /// DataSet for FingerMast table
    /// </summary>
    public class FingerMastDS : DataSet
	{
        #region constructor
        /// <summary>
        /// default constructor
        /// </summary>
		public FingerMastDS()
		{
            Schema schema = new Schema();
            this.Tables.Add(schema.fingerMast());
           
		}
        #endregion
    }
}
