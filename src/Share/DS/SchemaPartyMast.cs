/*
 * Three DataSet subclasses each fill their Tables collection in the constructor from Schema
 * factory methods, so a new instance already holds its tables before any caller uses it.
 */
using System.Data;

namespace Share.DS {
public class PartyMastDS : DataSet {
	public PartyMastDS() {
		Schema sc = new Schema();
		Tables.Add(sc.partyMast());
		Tables.Add(sc.partyMastK());
		Tables.Add(sc.partyExtra());
		Tables.Add(sc.partyMem());
		Tables.Add(sc.partyLand());
		Tables.Add(sc.address());
		Tables.Add(sc.addressK());
		Tables.Add(sc.partyNote());
		Tables.Add(sc.partyHouse());
		Tables.Add(sc.partyMachine());
		// The log table comes from Common.Schema rather than the party Schema; PMSBYDS adds it
		// last as well.
		Common.Schema comSc = new Common.Schema();
		Tables.Add(comSc.logmast());
	}
}

public class PhotoMastDS : DataSet {
	public PhotoMastDS() {
		Schema sc = new Schema();
		Tables.Add(sc.photoMast());
	}
}

public class PMSBYDS : DataSet {
	public PMSBYDS() {
		Common.Schema comSc = new Common.Schema();
		Tables.Add(comSc.acmast());
		Tables.Add(comSc.acmastK());
		Tables.Add(comSc.acExtra());
		Tables.Add(comSc.acOp());
		Tables.Add(comSc.acNote());
		Tables.Add(comSc.nominee());
		Tables.Add(comSc.logmast());
	}
}
}
