/*
 * Each public method creates and returns a new, empty DataTable. Its column set, types, null
 * rules, text length limits and defaults are fixed in code, and it ends with a one-column text
 * primary key. The class keeps no fields, so calls share nothing, can come in any order and never
 * return the same instance twice. No DataRelation, foreign-key constraint or computed Expression
 * is set, so ID columns that share a name across tables are linked only by the code that fills
 * them. Columns are added in the order written, and that order fixes each column's ordinal
 * position.
 */
using System;
using System.Data;

namespace Share.DS
{

	/// <summary>
	/// Schema keeps no fields, so an instance can be created anywhere and its methods called any
	/// number of times. Each call builds its own DataColumn objects and its own DataTable, so a
	/// change a caller makes to one returned table never shows in another.
	/// </summary>
	public class Schema
	{

		/// <summary>
		/// Builds the PhotoMast layout of twenty-one columns, none of which sets MaxLength, so the
		/// table never checks the length of text written here. After NewRow, R, T and SlNo read 0,
		/// the text columns with defaults read empty, and OID, UCID, AID, SecID and ImageData read
		/// DBNull. Rows.Add then throws NoNullAllowedException until PhotoMastID, LocID, EDt, PhID,
		/// MID and PartyMastId have values.
		/// </summary>
		public DataTable photoMast() {
			// The string passed here becomes TableName. A DataSet rejects two tables with the same
			// name, so adding the results of two photoMast calls to one DataSet throws
			// DuplicateNameException unless one table is renamed first.
			DataTable DT= new DataTable("PhotoMast");
			DataColumn DC;
			// The array has one element because the key is a single column. It is filled only at
			// the end, after that column has been added to this table, because PrimaryKey accepts
			// only columns that belong to the table.
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("PhotoMastID");
			// The full framework type name resolves to String. The type is set while the table has
			// no rows; once rows hold data, a column's DataType can no longer be changed, so any
			// type change belongs here in the layout.
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			// DefaultValue is assigned after DataType, so the int literal 0 is stored as an Int16
			// zero. A new row therefore reads R = 0 until overwritten. Any later value must fit
			// Int16, from -32768 to 32767, or the assignment is rejected with an exception.
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			// EDt refuses DBNull and has no DefaultValue, so NewRow leaves it as DBNull. The
			// caller must assign a DateTime before Rows.Add, or the add fails with
			// NoNullAllowedException.
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			// OID, UCID, AID and SecID accept DBNull and get no default, so in a new row they hold
			// DBNull rather than text. Code reading them must test IsNull or compare with DBNull
			// before casting to string.
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			// Text columns that refuse DBNull get an empty-string default, so they pass the null
			// check even when the caller never writes them. Only the required ID and date columns
			// that have no default need explicit values.
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("ImageData");
			// System.Byte[] resolves to the byte-array type, so the whole image is held in the
			// row. MaxLength applies only to text columns, so the table puts no size limit on this
			// one. DBNull is allowed for rows that carry no image.
			DC.DataType = System.Type.GetType("System.Byte[]");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("ImageCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// Setting PrimaryKey puts a unique constraint on PhotoMastID and marks it non-null.
			// Adding a second row with an equal ID throws ConstraintException. A standalone
			// DataTable has CaseSensitive set to false, so IDs that differ only in letter case,
			// such as "ab" and "AB", count as equal.
			Key[0]=DT.Columns["PhotoMastID"];
			DT.PrimaryKey=Key;

			// The returned table holds the schema only and no rows; the caller adds rows.
			return DT;
		}
		/// <summary>
		/// Builds the PartyMast layout, the widest in this class and the first to cap text lengths.
		/// An assignment longer than a column's MaxLength throws ArgumentException when it is
		/// written, so input must be checked or trimmed beforehand. Only PartyMastId, EDt, mid,
		/// LocId and PhId have neither a default nor null permission. Every other column is
		/// nullable or pre-filled, so those five are the minimum before Rows.Add.
		/// </summary>
		public DataTable partyMast() {
			DataTable DT= new DataTable("PartyMast");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			// MaxLength 40 caps the key: a 40-character ID is accepted and a 41-character one is
			// rejected on assignment. Every ID-style column in this method has the same 40 limit,
			// so an ID taken from one of them fits any other.
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("CasteId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("CategoryId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("BirthDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			// BirthDt accepts DBNull, unlike EDt, so a party can be stored without a birth date.
			// Code reading it must check for DBNull before converting to DateTime.
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("MobileNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Email");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("ResPhoneCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			// Phone code columns allow 15 characters, while the matching number columns allow 50.
			// A 16-character value is rejected in ResPhoneCode, although the same text would be
			// accepted in ResPhoneNo.
			DC.MaxLength = 15;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("ResPhoneNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("OfficePhoneCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 15;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("OfficePhoneNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("OrgTypeId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("NoMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// Pfix and Sfix are text capped at 15 with empty defaults, and Vcno between them is an
			// Int32 defaulting to 0. They are independent columns, and no Expression in this table
			// derives any column from them.
			DC= new DataColumn("Pfix");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 15;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Vcno");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("Sfix");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 15;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Name and Pname allow 50 characters each. PartyMem's name columns set no MaxLength,
			// so a longer value held there would be rejected if written into these columns.
			DC= new DataColumn("Name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Pname");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("DoorNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add1");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add2");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add3");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Column names in this method mix letter case, as in post, uid, mid and sex. Lookups
			// through Columns[...] or row[...] ignore case as long as no two names differ only by
			// case, so row["Post"] also reaches this column.
			DC= new DataColumn("post");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PinCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("VillageId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AreaId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("ComAddressId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OccupationId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("DesignationId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("uid");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("Ucid");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// R and T sit in the middle of the column list here, not next to the key as in
			// PhotoMast, so their ordinal positions differ between the two tables. Code that
			// handles several tables alike must address these columns by name, not by index.
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("Bid");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("Tno");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Ap");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// EDt refuses DBNull and has no default, so every PartyMast row needs an explicit
			// entry date-time. The nullable Dt column further down is a separate value and does
			// not meet this requirement.
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			// QuickAdd, isFromCenter, IspmtAsPrst and ExtPhoto are Int32 with default 0, while
			// flags such as IsExpired and AskMem are Int16. A value above 32767 fits the former
			// but is rejected by the latter.
			DC= new DataColumn("QuickAdd");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("MemberNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// mid is required and has no default, like PartyMastId. NewRow leaves it DBNull, and
			// Rows.Add throws NoNullAllowedException until it is set. Its 40-character cap matches
			// the other ID columns.
			DC= new DataColumn("mid");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("Prelation");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("salute");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// NoEntryType is an Int16 defaulting to 0. The table accepts any Int16 value and does
			// not restrict it to a fixed set.
			DC= new DataColumn("NoEntryType");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("sex");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Grade");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("KindId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// Dt accepts DBNull and has no default, so a new row leaves it empty. EDt is the only
			// mandatory date column here.
			DC= new DataColumn("Dt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("isFromCenter");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("NoLocid");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("IspmtAsPrst");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("FaxNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PanNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("GroupSupId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("IsExpired");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("IntroPartyId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("IntroName");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MemId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OrgSaluteId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// MemHdPfix, MemNoPfix, MemNoSfix, Pzero and MemNoPzero are text columns with empty
			// defaults, capped at 15 or 10 characters, and MemNoVcno is an Int32 defaulting to 0.
			// The table computes none of them, so each keeps whatever the caller writes.
			DC= new DataColumn("MemHdPfix");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 15;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MemNoPfix");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 15;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MemNoVcno");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("MemNoSfix");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 15;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Pzero");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MemNoPzero");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MemHdId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("PinMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("GroupSexId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// Type is an Int16 defaulting to 0 and is not nullable, so every row has some Type,
			// which is 0 unless set.
			DC= new DataColumn("Type");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("ParentId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AskMem");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("MobileCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// ComAddMastID here is a nullable 40-character text column. No relation is defined, so
			// the table does not check that a value matches any ComAddMast key.
			DC= new DataColumn("ComAddMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("ExtCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("ExtPhoto");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("MemShortAc");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PriPartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("RefNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// PartyMastId becomes the single-column key, so one returned table cannot hold two
			// rows with equal IDs, compared without regard to case. Rows.Add of the second such
			// row throws ConstraintException.
			Key[0]=DT.Columns["PartyMastId"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds PartyExtra, keyed by its own PartyExtraID, with PartyMastId as a required
		/// 40-character column. Only PartyExtraID is unique, so several PartyExtra rows may carry
		/// the same PartyMastId, and the table sets no rule against it. Rows need PartyExtraID,
		/// LocID, EDt, PhID and PartyMastId before Rows.Add, since every other column is nullable
		/// or has a default.
		/// </summary>
		public DataTable partyExtra() {
			DataTable DT= new DataTable("PartyExtra");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("PartyExtraID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// The Is-prefixed flags in this table are Int16 with default 0, so every flag starts
			// at 0 in a new row. The table accepts any Int16 value, so code that treats them as
			// on/off must not assume it limits them to 0 and 1.
			DC= new DataColumn("IsRcvForm15");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("RationCrdNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("VoterIdNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// TotFMembers and TotDepdents are Int16 counts defaulting to 0, so each accepts at
			// most 32767. The table sets no rule relating one to the other.
			DC= new DataColumn("TotFMembers");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("TotDepdents");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("TDSPartyClassID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TaxSectionID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("ShgPromoterID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// IdNtMark1 and IdNtMark2 allow 200 characters, the largest text cap in this table;
			// every other text column here stops at 40 or less.
			DC= new DataColumn("IdNtMark1");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 200;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("IdNtMark2");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 200;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("ShgDistrictId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("ShgTalukId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("ShgCircleID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("IsMemGrp");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("OrgMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OrgBrMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OrgAcNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Minor is an Int16 defaulting to 0 and is not derived from any date. The table holds
			// whatever value the caller sets, with no link to BirthDt in PartyMast.
			DC= new DataColumn("Minor");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("GnPartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AddProofType");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("PassportNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("DLNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("EduId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("BloodGroup");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("IsSms");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("IsEmail");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			// AgeOnOpDt is a stored Int16 defaulting to 0, not a computed age. A row keeps 0 until
			// the caller writes a value, and nothing recalculates it.
			DC= new DataColumn("AgeOnOpDt");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("DOBProofType");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			// AadharIdNo is text capped at 30 with an empty default here, so a row can be added
			// without it. The YashMem table built later in this class makes its column of the same
			// name mandatory.
			DC= new DataColumn("AadharIdNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("IsPausePost");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("IsBorrower");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			// BorrowDt accepts DBNull and has no default, so a new row has no borrow date while
			// IsBorrower starts at 0. The table does not tie the flag to the date in either
			// direction.
			DC= new DataColumn("BorrowDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("PFNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("RationCrdType");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("IsHandiCap");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("RupayCardNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("IsIVR");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("GstNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// PartyExtraID is the key. PartyMastId is not unique here, so one party may have
			// several PartyExtra rows unless the code that fills the table prevents it.
			Key[0]=DT.Columns["PartyExtraID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds PartyMem without any MaxLength, so text length is not checked here. Rows need
		/// PartyMemId, PartyMastId, LocId, EDT and PhId before Rows.Add. Its name and address
		/// columns are spelled in a different case from their PartyMast counterparts (name, add1,
		/// doorno) but still match them by name lookup. A value over 50 characters that fits here
		/// would be rejected when written into those PartyMast columns.
		/// </summary>
		public DataTable partyMem() {
			DataTable DT= new DataTable("PartyMem");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("PartyMemId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("DesignationId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			// ShareRate is a Decimal with DefaultValue 0, stored as decimal zero because DataType
			// is set first. A new row therefore reads 0m, not DBNull.
			DC= new DataColumn("ShareRate");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("BID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDT");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			// PartyChildId accepts DBNull. With no relation defined, the table does not check it
			// against any other table's key.
			DC= new DataColumn("PartyChildId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("Tno");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("CODE");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// JOINDT and DOB accept DBNull and have no default, so a member row can be stored
			// without either date, while EDT remains mandatory.
			DC= new DataColumn("JOINDT");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("CASTEID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("salute");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Pname");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("prelation");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("doorno");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("add1");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add2");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add3");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Post");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("pinCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("sex");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PinMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			// AGE is a stored Decimal defaulting to 0 and is not an Expression over DOB. A row can
			// hold AGE 0 with a real DOB, or an AGE with DOB left as DBNull, and the table keeps
			// both as written.
			DC= new DataColumn("AGE");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("PHONECODE");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PHONENO");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("DOB");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);

			// PartyMemId is the key, so one PartyMastId may appear on any number of PartyMem rows.
			// Two rows with the same PartyMemId are rejected with ConstraintException.
			Key[0]=DT.Columns["PartyMemId"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds PartyLand, keyed by PartyLandID with a required PartyMastId, so one party can
		/// have several land rows. Rows need PartyLandID, LocID, EDt, PhID and PartyMastId before
		/// Rows.Add. Most text columns are capped at 40, and the money and side measures are
		/// decimals defaulting to 0.
		/// </summary>
		public DataTable partyLand() {
			DataTable DT= new DataTable("PartyLand");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("PartyLandID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// SarveNo, Theerve and LndOwner are 40-character text columns with empty defaults; a
			// value longer than 40 is rejected on assignment.
			DC= new DataColumn("SarveNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Theerve");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Remark allows 250 characters, more than any other text column in this table.
			DC= new DataColumn("Remark");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 250;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Extent is text, not a number, so the table cannot sum or compare it numerically. Any
			// arithmetic on it needs parsing first, and parsing can fail on arbitrary text.
			DC= new DataColumn("Extent");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("LandTypeId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("VillageId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("LndOwner");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Amount, LandAmount and BldgAmount are separate decimals defaulting to 0, and no
			// Expression links them. A row given only LandAmount 5000 still reads Amount 0 and
			// BldgAmount 0 until the caller writes them.
			DC= new DataColumn("Amount");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			// East, West, North and South are decimals defaulting to 0, so an unset side reads 0
			// rather than DBNull. The table cannot tell an unmeasured side from one recorded as
			// zero.
			DC= new DataColumn("East");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("West");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("North");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("South");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			// HouseNO is a 40-character text column with an empty default. No constraint relates
			// it to the PartyHouse table built below.
			DC= new DataColumn("HouseNO");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("LandAmount");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("BldgAmount");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);

			// PartyLandID is the key; duplicate IDs, compared without regard to case, throw
			// ConstraintException on Rows.Add.
			Key[0]=DT.Columns["PartyLandID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds PartyNote, the smallest of the party tables: the shared bookkeeping columns, one
		/// Remark and the owning PartyMastId. No column sets MaxLength, so a Remark of any length
		/// is accepted. Rows need PartyNoteID, LocID, EDt, PhID and PartyMastId before Rows.Add.
		/// </summary>
		public DataTable partyNote() {
			DataTable DT= new DataTable("PartyNote");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("PartyNoteID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Remark refuses DBNull but has a default, so a note row can be added without the
			// caller ever writing it.
			DC= new DataColumn("Remark");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);

			// PartyNoteID is the key, so any number of notes may share one PartyMastId.
			Key[0]=DT.Columns["PartyNoteID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds PartyHouse with no MaxLength on any column, so HouseNo and Add1 accept text of
		/// any length, unlike the 40-character HouseNO in PartyLand. Rows need PartyHouseID, LocID,
		/// EDt, PhID and PartyMastId before Rows.Add.
		/// </summary>
		public DataTable partyHouse() {
			DataTable DT= new DataTable("PartyHouse");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("PartyHouseID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("HouseNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add1");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Area and Amount are decimals defaulting to 0, so a new house row reads 0 for both,
			// and neither is derived from the other.
			DC= new DataColumn("Area");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("Amount");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("Remark");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// PartyHouseID is the key, compared without regard to case.
			Key[0]=DT.Columns["PartyHouseID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds PartyMachine, shaped like PartyHouse: the shared columns, a required PartyMastId,
		/// then machine fields, with no MaxLength anywhere. Rows need PartyMachineID, LocID, EDt,
		/// PhID and PartyMastId before Rows.Add.
		/// </summary>
		public DataTable partyMachine() {
			DataTable DT= new DataTable("PartyMachine");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("PartyMachineID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			// MachItemId accepts DBNull, so a machine row can exist without naming an item. MachNo
			// below is text, so sorting by it compares characters: "10" comes before "9".
			DC= new DataColumn("MachItemId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("MachNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Amount is a decimal defaulting to 0, so an unpriced machine reads 0 rather than
			// DBNull.
			DC= new DataColumn("Amount");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("Remark");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// PartyMachineID is the key; several machine rows may share one PartyMastId.
			Key[0]=DT.Columns["PartyMachineID"];
			DT.PrimaryKey=Key;

			return DT;
		}

		/// <summary>
		/// Builds Address, whose PartyMastId accepts DBNull, unlike the party child tables above,
		/// so an address row can exist without naming a party. Only AddressId, LocId, EDT and PhId
		/// must be set before Rows.Add. No MaxLength is set, so text columns accept any length.
		/// </summary>
		public DataTable address() {
			DataTable DT= new DataTable("Address");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("AddressId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			// AddcategoryId is nullable with no default, so a new address has no category until
			// one is written. The table does not check it against any category list.
			DC= new DataColumn("AddcategoryId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("Name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Pname");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("DoorNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add1");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add2");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add3");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("post");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PinCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("BID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDT");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			// Prelation and salute here have no length cap, but PartyMast caps its columns of the
			// same names at 10 characters. A longer value taken from here would be rejected there.
			DC= new DataColumn("Prelation");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("salute");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			// ComPhonecode, ComPhoneNo, MobileNo and MobileCode default to empty and have no
			// length cap here, while PartyMast caps MobileNo at 50 and MobileCode at 10.
			DC= new DataColumn("ComPhonecode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("ComPhoneNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MobileNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// OrgSaluteId, PinMastId and ComAddMastID accept DBNull. No relations are defined, so
			// none of them is checked against another table.
			DC= new DataColumn("OrgSaluteId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("Tno");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PinMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("MobileCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("ComAddMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("VillageId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);

			// AddressId is the key. Because PartyMastId is nullable, many rows may leave it
			// DBNull, and the key does not prevent that.
			Key[0]=DT.Columns["AddressId"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds AddressK, which holds K-suffixed counterparts of Address's name and address texts
		/// plus a Lang column. Unlike Address, it requires both AddressID and PartyMastId. Each row
		/// must therefore name its address and party, as well as AddressKID, LocId, EDT and PhId,
		/// before Rows.Add.
		/// </summary>
		public DataTable addressK() {
			DataTable DT= new DataTable("AddressK");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("AddressKID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			// AddressID refuses DBNull and has no default. With no relation defined, the table
			// accepts any value, whether or not an Address row with that ID exists.
			DC= new DataColumn("AddressID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("BID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDT");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("NameK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PnameK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("DoorNoK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add1K");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add2K");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add3K");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PostK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Lang defaults to empty and the key is AddressKID alone, so the table allows two rows
			// with the same AddressID and Lang. Keeping that pair unique is left to the code that
			// fills the table.
			DC= new DataColumn("Lang");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Tno");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SaluteK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// AddressKID is the key.
			Key[0]=DT.Columns["AddressKID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds PartyMastK with the same columns as AddressK except that AddressID is absent.
		/// Rows need PartyMastKID, PartyMastId, LocId, EDT and PhId before Rows.Add, and no text
		/// column has a length cap.
		/// </summary>
		public DataTable partyMastK() {
			DataTable DT= new DataTable("PartyMastK");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("PartyMastKID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("BID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDT");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("NameK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PnameK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("DoorNoK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add1K");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add2K");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add3K");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PostK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// As in AddressK, Lang is not part of the key, so the table allows several rows for
			// one PartyMastId and one Lang.
			DC= new DataColumn("Lang");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Tno");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SaluteK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// PartyMastKID is the key.
			Key[0]=DT.Columns["PartyMastKID"];
			DT.PrimaryKey=Key;

			return DT;
		}

		/// <summary>
		/// Builds ComAddMast with the same MID, OID, UN, UCID, UC, AID, AP and SecID columns and
		/// null rules as PhotoMast, followed by a reference name, address lines and codes. Rows
		/// need ComAddMastID, LocID, EDt, PhID and MID before Rows.Add, and no text column has a
		/// length cap.
		/// </summary>
		public DataTable comAddMast() {
			DataTable DT= new DataTable("ComAddMast");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("ComAddMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// RefName, the address lines, Post, PinCode and AddClassCode all have defaults, so a
			// ComAddMast row can be added with only the required IDs and EDt set.
			DC= new DataColumn("RefName");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("DoorNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add1");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add2");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add3");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Post");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PinCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PinMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("AddClassCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// HComAddMastID is a nullable text column. With no relation defined, its value need
			// not equal any ComAddMastID in this or another table.
			DC= new DataColumn("HComAddMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			// Dt accepts DBNull and has no default, while EDt is mandatory; the two are
			// independent date-time values.
			DC= new DataColumn("Dt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);

			// ComAddMastID is the key.
			Key[0]=DT.Columns["ComAddMastID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds ComAddMastK with K-suffixed counterparts of ComAddMast's reference name and
		/// address lines plus Lang; it has no DoorNo or PinCode counterpart. ComAddMastID is
		/// required, so each row names its ComAddMast entry. Rows also need ComAddMastKID, LocID,
		/// EDt and PhID.
		/// </summary>
		public DataTable comAddMastK() {
			DataTable DT= new DataTable("ComAddMastK");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("ComAddMastKID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("ComAddMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("RefNameK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add1K");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add2K");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add3K");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PostK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Lang has a default and is not part of the key, so the table allows several rows with
			// the same ComAddMastID and Lang.
			DC= new DataColumn("Lang");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// ComAddMastKID is the key.
			Key[0]=DT.Columns["ComAddMastKID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds MeetingMast with 40-character caps on ID columns, 20 on UN, UC and AP, and 30 on
		/// TNo, the same caps PartyMast uses for its columns of those names. Rows need
		/// MeetingMastID, LocID, EDt, PhID and MID before Rows.Add.
		/// </summary>
		public DataTable meetingMast() {
			DataTable DT= new DataTable("MeetingMast");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("MeetingMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Dt accepts DBNull, and EDt is the only mandatory date, so a meeting row can be saved
			// before its Dt is known.
			DC= new DataColumn("Dt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			// Pfix, Vcno and Sfix repeat PartyMast's types and caps: text of 15, an Int32
			// defaulting to 0, and text of 15. MeetingNo is a separate 40-character text column,
			// and no Expression ties it to them.
			DC= new DataColumn("Pfix");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 15;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Vcno");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("Sfix");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 15;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MeetingNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// AcParentId, AcMastId and NoMastId accept DBNull and are not checked against any
			// other table.
			DC= new DataColumn("AcParentId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AcMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("NoMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// NoEntryType is an Int16 defaulting to 0, as in PartyMast.
			DC= new DataColumn("NoEntryType");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);

			// MeetingMastID is the key.
			Key[0]=DT.Columns["MeetingMastID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds MeetingDet, whose required MeetingMastId lets many detail rows point at one
		/// meeting. A meeting with three detail rows needs three distinct MeetingDetID values,
		/// while all three can share one MeetingMastId. Rows need MeetingDetID, LocID, EDt, PhID
		/// and MeetingMastId before Rows.Add.
		/// </summary>
		public DataTable meetingDet() {
			DataTable DT= new DataTable("MeetingDet");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("MeetingDetID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MeetingMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// AcmastId accepts DBNull, and nothing in the table stops the same AcmastId from
			// appearing twice under one MeetingMastId.
			DC= new DataColumn("AcmastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);

			// MeetingDetID is the key.
			Key[0]=DT.Columns["MeetingDetID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds MeetingRes with the same required MeetingMastId as MeetingDet, plus text for a
		/// number, a subject and a body. Rows need MeetingResID, LocID, EDt, PhID and MeetingMastId
		/// before Rows.Add.
		/// </summary>
		public DataTable meetingRes() {
			DataTable DT= new DataTable("MeetingRes");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("MeetingResID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MeetingMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("Resolno");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Resols allows 1000 characters and MSubject 500, the largest caps in this class; a
			// 1001-character Resols value throws ArgumentException on assignment.
			DC= new DataColumn("Resols");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 1000;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MSubject");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 500;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// MeetingResID is the key. Resolno is not unique, so the table allows two rows with
			// the same Resolno under one meeting.
			Key[0]=DT.Columns["MeetingResID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds FingerMast with the shared MID through TNo columns, a required PartyMastId, two
		/// nullable byte-array columns and a short FingerCode. Rows need FingerMastID, LocID, EDt,
		/// PhID, MID and PartyMastId before Rows.Add.
		/// </summary>
		public DataTable fingerMast() {
			DataTable DT= new DataTable("FingerMast");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("FingerMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// BioCode and BioImage are byte arrays that accept DBNull. MaxLength does not apply to
			// them, so the table sets no size limit.
			DC= new DataColumn("BioCode");
			DC.DataType = System.Type.GetType("System.Byte[]");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			// FingerCode allows at most 5 characters, so a 6-character code throws
			// ArgumentException on assignment. Nothing makes PartyMastId plus FingerCode unique,
			// so one party may hold two rows with the same code.
			DC= new DataColumn("FingerCode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 5;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("BioImage");
			DC.DataType = System.Type.GetType("System.Byte[]");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			// PartyNo and Name are capped at 50, the same caps PartyMast uses for its columns of
			// those names, so values read from a PartyMast row always fit here.
			DC= new DataColumn("PartyNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// FingerMastID is the key.
			Key[0]=DT.Columns["FingerMastID"];
			DT.PrimaryKey=Key;

			return DT;
		}

		/// <summary>
		/// Builds the table named shgCircle, whose first letter is lower case unlike most tables
		/// here; a DataSet still finds it under a different casing when no two table names differ
		/// only by case. It carries UID in place of OID, plus several nullable ID columns. Rows
		/// need ShgCircleID, LocID, EDt, PhID and MID before Rows.Add.
		/// </summary>
		public DataTable shgCircle() {
			DataTable DT= new DataTable("shgCircle");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("ShgCircleID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// UID takes the position that OID holds in similar tables above; it accepts DBNull and
			// is capped at 40.
			DC= new DataColumn("UID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Code is a 40-character text column with an empty default. It is not unique, so the
			// table allows two circles with the same Code.
			DC= new DataColumn("Code");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// ShgTalukId, ShgCentreId and the four Animator and SuperWiser ID columns accept
			// DBNull and have no default. No relation checks them against the ShgTaluk or
			// ShgCentre tables built in this class.
			DC= new DataColumn("ShgTalukId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AnimatorAcHeadId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("SuperWiserAcHeadId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("ShgCentreId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AnimatorAcSubId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("SuperWiserAcSubId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);

			// ShgCircleID is the key.
			Key[0]=DT.Columns["ShgCircleID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds ShgCentre: the shared columns, with UID in place of OID, and a single Name of up
		/// to 40 characters. Rows need ShgCentreID, LocID, EDt, PhID and MID before Rows.Add.
		/// </summary>
		public DataTable shgCentre() {
			DataTable DT= new DataTable("ShgCentre");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("ShgCentreID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Name has a default and is not unique, so the table accepts two centres with the same
			// Name.
			DC= new DataColumn("Name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// ShgCentreID is the key.
			Key[0]=DT.Columns["ShgCentreID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds shgDistrict, whose key column name is upper case. Its mid column, unlike MID in
		/// most tables here, has a default, so only SHGDISTRICTID, LocID, EDt and PhID must be set
		/// before Rows.Add. It has neither a SecID nor an OID column.
		/// </summary>
		public DataTable shgDistrict() {
			DataTable DT= new DataTable("shgDistrict");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("SHGDISTRICTID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// DISTRICTID accepts DBNull, so a row can be added without naming a district.
			DC= new DataColumn("DISTRICTID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// DISTRICTCODE is capped at 6 characters, so a 7-character code throws
			// ArgumentException on assignment; the table does not require codes to be unique.
			DC= new DataColumn("DISTRICTCODE");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 6;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("BID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// mid refuses DBNull but has a default, so a row passes the null check without it; in
			// most other tables here, MID has no default and must be set.
			DC= new DataColumn("mid");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("aid");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);

			// SHGDISTRICTID is the key; column lookup ignores case, so "ShgDistrictId" also finds
			// it.
			Key[0]=DT.Columns["SHGDISTRICTID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds ShgPromoter with the shared columns, a 40-character name, two Int16 values
		/// defaulting to 0 and a nullable parentID. Rows need ShgPromoterID, LocID, EDt, PhID and
		/// MID before Rows.Add.
		/// </summary>
		public DataTable shgPromoter() {
			DataTable DT= new DataTable("ShgPromoter");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("ShgPromoterID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// isown and Type are Int16 with default 0, so a new promoter row reads 0 for both, and
			// the table accepts any Int16 value for either.
			DC= new DataColumn("isown");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("Type");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			// parentID is nullable and no relation is set, so the table neither checks it against
			// ShgPromoterID nor prevents a row from naming its own ID.
			DC= new DataColumn("parentID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);

			// ShgPromoterID is the key.
			Key[0]=DT.Columns["ShgPromoterID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds ShgTaluk, whose MID, like mid in shgDistrict, has a default, so only SHGTALUKID,
		/// LocID, EDt and PhID must be set before Rows.Add.
		/// </summary>
		public DataTable shgTaluk() {
			DataTable DT= new DataTable("ShgTaluk");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("SHGTALUKID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("TALUKID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// SHGDISTRICTID is nullable here, although it is the non-null key of shgDistrict. A
			// taluk row can be added without a district, and no relation checks that a given value
			// exists there.
			DC= new DataColumn("SHGDISTRICTID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// TALUKCODE allows 6 characters, like DISTRICTCODE, and a longer code throws
			// ArgumentException on assignment.
			DC= new DataColumn("TALUKCODE");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 6;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("BID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);

			// SHGTALUKID is the key.
			Key[0]=DT.Columns["SHGTALUKID"];
			DT.PrimaryKey=Key;

			return DT;
		}

		/// <summary>
		/// Builds NcsMast, which makes FromDt and ToDt mandatory with no default, on top of the
		/// usual required columns. Rows need NcsMastID, LocID, EDt, PhID, MID, FromDt and ToDt
		/// before Rows.Add.
		/// </summary>
		public DataTable ncsMast() {
			DataTable DT= new DataTable("NcsMast");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("NcsMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// FromDt and ToDt are both required, but the table sets no rule between them, so a row
			// with ToDt earlier than FromDt is accepted.
			DC= new DataColumn("FromDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("ToDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			// RefNo and SNo are 20-character text columns with defaults; SNo holds text and is
			// separate from the Int32 SlNo column above.
			DC= new DataColumn("RefNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Acres and TotAmount are decimals defaulting to 0. TotAmount is not an Expression, so
			// it does not change when the Amount values of NcsDet rows change.
			DC= new DataColumn("Acres");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("AcMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AcHeadId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AcSubId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// Remark allows 150 characters.
			DC= new DataColumn("Remark");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 150;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("TotAmount");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// NcsMastID is the key.
			Key[0]=DT.Columns["NcsMastID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds NcsDet, in which NcsMastId, NcsCropID and NcsUnitID all accept DBNull, so a
		/// detail row can be added without naming its master, crop or unit. Only NCSDETID, LocID,
		/// EDt and PhID must be set before Rows.Add.
		/// </summary>
		public DataTable ncsDet() {
			DataTable DT= new DataTable("NcsDet");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("NCSDETID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("NcsMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("NcsCropID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// Rate, Qty and Amount are separate decimals defaulting to 0, and no Expression links
			// them. Setting Rate 250 and Qty 4 leaves Amount at 0 until the caller writes it.
			DC= new DataColumn("Rate");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("Qty");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("Amount");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("NcsUnitID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);

			// NCSDETID is the key.
			Key[0]=DT.Columns["NCSDETID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds the table named ncscrop, with a Name of up to 40 characters, a namek of up to 50,
		/// a nullable ncsunitid and an Int32 porder. Rows need NCSCROPID, LocID, EDt, PhID and MID
		/// before Rows.Add.
		/// </summary>
		public DataTable ncscrop() {
			DataTable DT= new DataTable("ncscrop");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("NCSCROPID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("ncsunitid");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// porder is an Int32 defaulting to 0. Rows that are never given a value all share 0,
			// so sorting by porder alone cannot separate them.
			DC= new DataColumn("porder");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			// namek allows 50 characters while Name allows 40, so a 45-character value fits namek
			// but is rejected by Name.
			DC= new DataColumn("namek");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// NCSCROPID is the key.
			Key[0]=DT.Columns["NCSCROPID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds NcsRateMast, with a RefNo and a mandatory Date column. Rows need NCSRATEMASTID,
		/// LocID, EDt, PhID, MID and Date before Rows.Add.
		/// </summary>
		public DataTable ncsRateMast() {
			DataTable DT= new DataTable("NcsRateMast");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("NCSRATEMASTID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("RefNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Date refuses DBNull and has no default, so NewRow leaves it as DBNull and Rows.Add
			// throws until a date is set. The table does not stop two rate masters from having the
			// same Date.
			DC= new DataColumn("Date");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);

			// NCSRATEMASTID is the key.
			Key[0]=DT.Columns["NCSRATEMASTID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds NcsRateDet, whose master, crop and unit IDs accept DBNull but whose Rate is
		/// required. Rows need NCSRATEDETID, LocID, EDt, PhID and Rate before Rows.Add.
		/// </summary>
		public DataTable ncsRateDet() {
			DataTable DT= new DataTable("NcsRateDet");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("NCSRATEDETID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("NcsRateMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("ncsCropId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// Rate is a Decimal that refuses DBNull and, unlike Rate in NcsDet, has no
			// DefaultValue. NewRow leaves it as DBNull, and Rows.Add throws NoNullAllowedException
			// until the caller writes a rate, even if that rate is 0.
			DC= new DataColumn("Rate");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("ncsUnitID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);

			// NCSRATEDETID is the key; the table allows two rows for the same ncsCropId under one
			// NcsRateMastID.
			Key[0]=DT.Columns["NCSRATEDETID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds NcsUnit: the shared columns, plus a Name of up to 40 characters and a NameK of up
		/// to 50. Rows need NCSUNITID, LocID, EDt, PhID and MID before Rows.Add.
		/// </summary>
		public DataTable ncsUnit() {
			DataTable DT= new DataTable("NcsUnit");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("NCSUNITID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// NameK allows 50 characters against Name's 40, the same pair of caps as name and
			// namek in ncscrop.
			DC= new DataColumn("NameK");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 50;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);

			// NCSUNITID is the key.
			Key[0]=DT.Columns["NCSUNITID"];
			DT.PrimaryKey=Key;

			return DT;
		}

		/// <summary>
		/// Builds GBAtndMast: the shared columns plus two nullable dates. Rows need GBAtndMastID,
		/// LocID, EDt, PhID and MID before Rows.Add.
		/// </summary>
		public DataTable gBAtndMast() {
			DataTable DT= new DataTable("GBAtndMast");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("GBAtndMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Dt and GBDt accept DBNull and have no default, so a new row carries neither, and EDt
			// remains the only mandatory date.
			DC= new DataColumn("Dt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("GBDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);

			// GBAtndMastID is the key.
			Key[0]=DT.Columns["GBAtndMastID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds GBAtndDet, with a nullable GBAtndMastId and AcmastId and two Int16 values. Only
		/// GBAtndDetID, LocID, EDt and PhID must be set before Rows.Add, so a detail row can exist
		/// without naming its master.
		/// </summary>
		public DataTable gBAtndDet() {
			DataTable DT= new DataTable("GBAtndDet");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("GBAtndDetID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// Nothing makes GBAtndMastId plus AcmastId unique, so the table accepts two rows for
			// the same pair.
			DC= new DataColumn("GBAtndMastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AcmastId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// IsPresent and AtndSource are Int16 defaulting to 0, so a row added without them
			// reads 0 for both; any Int16 value is accepted.
			DC= new DataColumn("IsPresent");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("AtndSource");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);

			// GBAtndDetID is the key.
			Key[0]=DT.Columns["GBAtndDetID"];
			DT.PrimaryKey=Key;

			return DT;
		}

		/// <summary>
		/// Builds YashMast: the shared columns plus two nullable account IDs, an optional date
		/// range, an Int16 IsNew, a nullable ParentID, a Dt and a TotalAmount. Rows need
		/// YashMastID, LocID, EDt, PhID and MID before Rows.Add.
		/// </summary>
		public DataTable yashmast() {
			DataTable DT= new DataTable("YashMast");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("YashMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("MID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("OID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UN");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("UCID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("UC");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AP");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("SecID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("AcMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("FactAcMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// FromDt and ToDt accept DBNull here, unlike their mandatory counterparts in NcsMast,
			// and the table sets no rule between them.
			DC= new DataColumn("FromDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			DC= new DataColumn("ToDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			// IsNew is an Int16 defaulting to 0, while YashMem's isNew is an Int32, so a value
			// above 32767 fits there but is rejected here.
			DC= new DataColumn("IsNew");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("ParentID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("Dt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = true;
			DT.Columns.Add(DC);
			// TotalAmount is a decimal defaulting to 0 and is not an Expression, so it does not
			// change when the Amount values of YashMem rows change.
			DC= new DataColumn("TotalAmount");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);

			// YashMastID is the key.
			Key[0]=DT.Columns["YashMastID"];
			DT.PrimaryKey=Key;

			return DT;
		}
		/// <summary>
		/// Builds YashMem, with capped text for name, salute, relation and address, plus nullable
		/// ID columns, an age, an amount and AadharIdNo. Rows need YashMemID, LocID, EDt, PhID and
		/// AadharIdNo before Rows.Add. YashMastID is nullable, so a member row can be added without
		/// a master.
		/// </summary>
		public DataTable yashmem() {
			DataTable DT= new DataTable("YashMem");
			DataColumn DC;
			DataColumn[] Key = new DataColumn[1];

			DC= new DataColumn("YashMemID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("R");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("T");
			DC.DataType = System.Type.GetType("System.Int16");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("SlNo");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("LocID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("EDt");
			DC.DataType = System.Type.GetType("System.DateTime");
			DC.AllowDBNull = false;
			DT.Columns.Add(DC);
			DC= new DataColumn("PhID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("TNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("YashMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("AcMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// Name and PName allow 40 characters, while PartyMast's columns of those names allow
			// 50, so a 45-character name from PartyMast is rejected when written here.
			DC= new DataColumn("Name");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("salute");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 20;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("PName");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Prelation");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("DoorNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add1");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add2");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Add3");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("post");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("Pincode");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 40;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			// sex is capped at 10 characters, and age below it is a stored decimal defaulting to 0
			// that is not derived from any date.
			DC= new DataColumn("sex");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 10;
			DC.DefaultValue = string.Empty;
			DT.Columns.Add(DC);
			DC= new DataColumn("age");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			// FactAcMAstId, BaseID, ParentId, PartyChildID, RelationID, PinMastID, PartyMastID and
			// PartyMemID accept DBNull and are not checked against other tables.
			DC= new DataColumn("FactAcMAstId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("BaseID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// isNew is an Int32 defaulting to 0, so a row added without it reads 0.
			DC= new DataColumn("isNew");
			DC.DataType = System.Type.GetType("System.Int32");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("ParentId");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyChildID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("RelationID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// Amount is a decimal defaulting to 0, and the table does not add it up into
			// YashMast's TotalAmount.
			DC= new DataColumn("Amount");
			DC.DataType = System.Type.GetType("System.Decimal");
			DC.AllowDBNull = false;
			DC.DefaultValue =0;
			DT.Columns.Add(DC);
			DC= new DataColumn("PinMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMastID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			DC= new DataColumn("PartyMemID");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = true;
			DC.MaxLength = 40;
			DT.Columns.Add(DC);
			// AadharIdNo refuses DBNull and, unlike the text columns above it, has no default.
			// NewRow leaves it as DBNull, and Rows.Add throws NoNullAllowedException until a value
			// of at most 30 characters is written. PartyExtra's column of the same name has a
			// default instead.
			DC= new DataColumn("AadharIdNo");
			DC.DataType = System.Type.GetType("System.String");
			DC.AllowDBNull = false;
			DC.MaxLength = 30;
			DT.Columns.Add(DC);

			// YashMemID is the key, so any number of member rows may share one YashMastID.
			Key[0]=DT.Columns["YashMemID"];
			DT.PrimaryKey=Key;

			// The returned table is empty; it carries only its columns, null rules, caps, defaults
			// and key.
			return DT;
		}

		}
}
