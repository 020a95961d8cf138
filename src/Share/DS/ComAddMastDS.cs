/*
 * Builds a DataSet holding the comAddMast and comAddMastK tables from the Share schema, then the
 * logmast table from the Common schema.
 */
using System.Data;

namespace Share.DS
{
	/// <summary>
	/// DataSet for ComAddMast
	/// </summary>
	public class ComAddMastDS:DataSet
	{
		public ComAddMastDS()
		{
			Schema schema = new Schema();   
            this.Tables.Add( schema.comAddMast());
            this.Tables.Add(schema.comAddMastK());

            Common.Schema schemaCommon = new Common.Schema();
            this.Tables.Add(schemaCommon.logmast());
         
		}

	}
}
