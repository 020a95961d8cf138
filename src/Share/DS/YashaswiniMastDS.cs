/*
 * Builds a DataSet from six account tables and logmast out of Common.Schema, then the yashmast and
 * yashmem tables from Share.DS.Schema, in that index order.
 */
using System.Data;
using Share;
using Common;
using SmUtils;
namespace Share.DS
{
	public class YashaswiniMastDS : DataSet
	{
		public YashaswiniMastDS()
		{
			Share.DS.Schema CSchema2 = new Share.DS.Schema();
			Common.Schema CSchema = new Common.Schema();
			

            Tables.Add(CSchema.acmast());
            Tables.Add(CSchema.acmastK());
            Tables.Add(CSchema.acNote());
            Tables.Add(CSchema.acOp());
            Tables.Add(CSchema.acExtra());
            Tables.Add(CSchema.logmast());

            Tables.Add(CSchema2.yashmast());
            Tables.Add(CSchema2.yashmem());
		}

		
	}
}
