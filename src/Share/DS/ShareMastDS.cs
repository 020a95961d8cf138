/*
 * Builds typed DataSet containers by adding schema tables in a fixed order. ShareMastDS gathers
 * nine account-related tables from Common.Schema. Each SHG DataSet pairs a single table from
 * Share.DS.Schema with the logmast table from Common.Schema. The order of the Add calls fixes each
 * table's position in Tables. Adding two tables with the same name to one DataSet throws
 * DuplicateNameException.
 */
using System.Data;
using Common;
using SmUtils;
namespace Share.DS
{
	public class ShareMastDS : DataSet
	{
		public ShareMastDS()
		{
			// Each schema method is called once, and after Add the returned table belongs to this
			// DataSet.
			Common.Schema CSchema = new Common.Schema();
			
			Tables.Add(CSchema.acmast());
			Tables.Add(CSchema.acmastK());
			Tables.Add(CSchema.acMem());
			Tables.Add(CSchema.acExtra());
			Tables.Add(CSchema.acOp());
			Tables.Add(CSchema.acNote());
			Tables.Add(CSchema.nominee());
			Tables.Add(CSchema.pledgeSalary());
			Tables.Add(CSchema.logmast());
		}
	}

	public class SHGCentreDS : DataSet
	{
		public SHGCentreDS()
		{
			// Share.DS.Schema supplies the entity table, and a separate Common.Schema is created
			// only to supply logmast.
			Share.DS.Schema CSchema = new Schema();
			Tables.Add(CSchema.shgCentre());
			Common.Schema MCSchema = new Common.Schema();
			Tables.Add(MCSchema.logmast());
		}
	}

	public class SHGCircleDS : DataSet
	{
		public SHGCircleDS()
		{
			Share.DS.Schema CSchema = new Schema();
			Tables.Add(CSchema.shgCircle());
			Common.Schema MCSchema = new Common.Schema();
			Tables.Add(MCSchema.logmast());
		}
	}

	public class SHGDistrictDS : DataSet
	{
		public SHGDistrictDS()
		{
			Share.DS.Schema CSchema = new Schema();
			Tables.Add(CSchema.shgDistrict());
			Common.Schema MCSchema = new Common.Schema();
			Tables.Add(MCSchema.logmast());
		}
	}


	public class SHGPromoterDS : DataSet
	{
		public SHGPromoterDS()
		{
			Share.DS.Schema CSchema = new Schema();
			Tables.Add(CSchema.shgPromoter());
			Common.Schema MCSchema = new Common.Schema();
			Tables.Add(MCSchema.logmast());
		}
	}


	public class SHGTalukDS : DataSet
	{
		public SHGTalukDS()
		{
			Share.DS.Schema CSchema = new Schema();
			Tables.Add(CSchema.shgTaluk());
			Common.Schema MCSchema = new Common.Schema();
			Tables.Add(MCSchema.logmast());
		}
	}
}
