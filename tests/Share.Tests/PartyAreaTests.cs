/*
 * Integration tests for the party data classes, run against a real database. Most tests first
 * write rows, either by saving typed DataSets through a data class or by inserting directly with
 * Db. They then read the rows back through list and lookup methods and assert on the returned
 * DataRows. Helpers imported statically from PartyTests supply the shared party object, the party
 * builders (NewParty, Child, Set, Insert), column reads (Col) and today's date. Within each test
 * the order matters: rows must exist before the queries that are meant to find them.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Common;
using Share.DS;
using Xunit;
using static Share.Tests.PartyTests;

namespace Share.Tests
{
    /// <summary>The party lists and look-ups, party heads, group members, photos, common addresses, fingerprints, member accounts.</summary>
    public class PartyAreaTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every Fact, so Host runs before each test,
        /// not once per class.
        /// </summary>
        public PartyAreaTests()
        {
            Host();
        }

        /// <summary>
        /// Rows reads only the first table of the set. One uses Single, so any assertion built on
        /// it also fails when zero rows or more than one row come back.
        /// </summary>
        static DataRow[] Rows(DataSet ds) => ds.Tables[0].Rows.Cast<DataRow>().ToArray();
        static DataRow One(DataSet ds) => Rows(ds).Single();
        /// <summary>
        /// The id is spliced between single quotes into the filter text that the search methods
        /// take.
        /// </summary>
        static string Where(string id) => "PartyAll.PartyMastId = '" + id + "'";
        /// <summary>
        /// Path.GetTempFileName creates files named tmp*.tmp in the temp folder. A snapshot taken
        /// before a save lets NoTempFileOf look only at the files created since.
        /// </summary>
        static string[] Temps() => Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp");

        /// <summary>No temporary file made since the list before holds the id.</summary>
        static void NoTempFileOf(string[] before, object id) =>
            Assert.DoesNotContain(Temps().Except(before), f => File.Exists(f) && File.ReadAllText(f).Contains(id.ToString()));

        /// <summary>
        /// The member is inserted first so that the group's PartyMem child row can point at an
        /// existing party. The listed party also gets a second address, under category #CA.
        /// </summary>
        [Fact]
        public void PartiesAreFoundByTheSearches()
        {
            string member = Insert(NewParty("LISTED MEMBER"));
            PartyMastDS group = NewParty("LISTED GROUP");
            Child(group, "PartyMem", Id(group), "PartyChildId", member);
            string groupId = Insert(group);
            PartyMastDS ds = NewParty("LISTED");
            string id = Id(ds);
            Child(ds, "Address", id, "AddcategoryId", "#CA", "Add1", "CA ROAD");
            Insert(ds);
            // EDt is overwritten with tomorrow's date after the insert, replacing whatever Insert
            // stored. The last assertion expects getLastPartyMastID to return this party.
            Db.Execute("UPDATE PartyMast SET EDt = @p0 WHERE PartyMastId = @p1", DateTime.Now.AddDays(1), id);

            Assert.Equal("LISTED", One(party.partyListByCondi(Where(id)))["Name"]);
            // The expected Add1 is the party name followed by STREET, which is how these tests
            // expect NewParty to fill a party's own address.
            Assert.Equal("LISTED STREET", One(party.getPartyMastListByCondi("PartyAdd.PartyMastId = '" + id + "'"))["Add1"]);
            DataSet list = new DataSet();
            party.fillPartyList(list, Where(id));
            Assert.Single(list.Tables["PartyDupliList"].Rows);
            Assert.Equal(2, Rows(party.getPartyAddressListByCondi(Where(id), "PartyAll.PartyNo", "ALL")).Length);
            Assert.Equal(2, Rows(party.getAddressListByPartyMastID(id)).Length);
            Assert.Equal("LISTED STREET", One(party.getPartyAddressListByCondi(Where(id), "PartyAll.PartyNo", "#CA"))["Add1"]);
            // The argument ends up inside a quoted IN list. Joining the two ids with "','" yields
            // two quoted values, and so two rows.
            Assert.Equal(2, Rows(party.getPartyNoList(id + "','" + member)).Length);
            // Looking up by the group's id returns its member rows, and the group has the one
            // member added above.
            Assert.Equal(member, One(party.getPartyNoAndNameValuelistByPartyMastID(groupId))["PartyChildId"]);
            Assert.Equal(id, party.getLastPartyMastID());
        }

        [Fact]
        public void OnePartyIsLookedUp()
        {
            string village = Db.Id();
            Db.Insert("PlaceMast", "PlaceMastID, PlaceName", village, "VILLAGE");
            PartyMastDS ds = NewParty("LOOKED UP");
            // Set takes alternating column and value pairs. Db.Code makes the PAN number unique,
            // so the TDS lookup cannot match another party's row.
            Set(P(ds), "MemberNo", "M7", "MemId", "MEM7", "OrgTypeId", "#IND", "VillageId", village, "PanNo", Db.Code());
            P(ds, "PartyExtra")["DOBProofType"] = 2;
            string id = Insert(ds);
            Db.Insert("TDSDocM", "TDSDocMID, PartyMastId, FormType, FYSdt, FYEdt", id, id, 2, Settings.locationInfo.yearStartDt, Settings.locationInfo.yearEndDt);

            Assert.Equal("M7", party.getMemberNo(id));
            Assert.Equal("MEM7", party.getMemId(id));
            Assert.Equal("#IND", party.getOrgTypeId(id));
            Assert.Equal(P(ds)["Vcno"].ToString(), party.getPartyVcNoByPartyMastID(id));
            Assert.Equal("VILLAGE", One(party.getPlaceByPartyMastId(id))["PlaceName"]);
            Assert.Equal("VILLAGE", One(party.getAddressPlaceByPartyMastId(id))["PlaceName"]);
            Assert.Equal(P(ds)["PanNo"], One(party.getPartyTDSProperty(id))["PanNo"]);
            Assert.Equal("15H", party.getCurFinFormTypeName(id, Settings.locationInfo.yearStartDt, Settings.locationInfo.yearEndDt));
            Assert.Equal(2, party.getDOBProofType(id));

        }

        /// <summary>
        /// Each child row is attached to the same party id before the single Insert. The land row
        /// is kept so that the lookups by party and by PartyLandID can be compared on its key.
        /// </summary>
        [Fact]
        public void LandHouseAndMachineAreListed()
        {
            PartyMastDS ds = NewParty("OWNER");
            string id = Id(ds);
            DataRow land = Child(ds, "PartyLand", id, "SarveNo", "12/3", "VillageId", Db.Place("FIELD VILLAGE"));
            Child(ds, "PartyHouse", id, "HouseNo", "H1");
            Child(ds, "PartyMachine", id, "MachNo", "MC1");
            Insert(ds);
            Assert.Equal("FIELD VILLAGE", One(party.getPartyLandList(id))["VillageName"]);
            Assert.Equal(land["PartyLandID"], One(party.getPartyLand(id))["PartyLandID"]);
            Assert.Equal("12/3", One(party.getPartyLandListByPartyLandId(land["PartyLandID"].ToString()))["SarveNo"]);
            Assert.Equal("H1", One(party.getPartyHouse(id))["HouseNo"]);
            Assert.Equal("MC1", One(party.getPartyMachine(id))["MachNo"]);
        }

        [Fact]
        public void BankKycAndExternalPhotoListsAnswer()
        {
            // One id serves as the key of the bank's OrgMast row and of its branch row, which ties
            // the branch to its bank.
            string bank = Db.Id();
            Db.Insert("OrgMast", "OrgMastId", bank);
            Db.Insert("OrgbrMast", "OrgBrMastId, OrgMastId, BrName", bank, bank, "TOWN");
            Assert.Contains(Rows(party.getBankList()), r => r["OrgMastId"].ToString() == bank);
            Assert.Equal("TOWN", One(party.getBankBranchListByCondi("OrgbrMast.OrgMastId = '" + bank + "'"))["BrName"]);

            PartyMastDS ds = NewParty("KYC");
            P(ds)["ExtCode"] = "X1";
            string id = Insert(ds), ac = Db.Id(), yearStart = Settings.locationInfo.yearStartDt;
            Db.Insert("AcMast", "AcMastID, AcParentId, Type, PartyMastId", ac, 45, 3, id);
            Assert.Single(Rows(party.getKYCpartyListByCondi("PARTYALL.PartyMastId = '" + id + "'", "PARTYALL.Name")));
            Assert.Single(Rows(party.getKYCCheckDataList(Where(id), today, yearStart, 3)));
            // With 4 as the last argument, the party is listed only once a voucher exists: no rows
            // before the credit of 100 dated today, one row after it.
            Assert.Empty(Rows(party.getKYCCheckDataList(Where(id), today, yearStart, 4)));
            Db.Insert("Voucher", "VoucherID, AcMastID, AcSubID, Cr, Dt", ac, 45, ac, 100, today);
            Assert.Single(Rows(party.getKYCCheckDataList(Where(id), today, yearStart, 4)));

            // The party carries an ExtCode, so it appears in the external-photo list until
            // updateExtPhoto marks it and it drops out.
            Assert.Contains(Rows(party.getPartyMastListByExtPhoto()), r => r["PartyMastId"].ToString() == id);
            party.updateExtPhoto(id);
            Assert.DoesNotContain(Rows(party.getPartyMastListByExtPhoto()), r => r["PartyMastId"].ToString() == id);
        }

        [Fact]
        public void PartyHeadsAreMaintainedAndListed()
        {
            PartyHeadDS ds = new PartyHeadDS();
            DataTable table = ds.Tables["PartyMast"];
            DataRow row = table.NewRow();
            // Every column gets a default by type: "" for strings, now for dates, 0 for everything
            // else. The listed columns are then overridden by the Set call.
            foreach (DataColumn column in table.Columns)
            {
                row[column] = column.DataType == typeof(string) ? "" : column.DataType == typeof(DateTime) ? (object)DateTime.Now : 0;
            }
            string id = Db.Id();
            table.Rows.Add(Set(row, "PartyMastId", id, "Name", "BRANCH HEAD", "LocId", "#L1", "PhId", "#L1", "mid", "#L1", "NoMastId", "#C",
                "OrgTypeId", "#IND", "AskMem", 1));
            ds.Tables["PartyExtra"].Rows.Add(Set(Db.NewRow(ds.Tables["PartyExtra"], "PartyExtraID"), "PartyMastId", id, "ShgPromoterID", "P1"));
            // The insert does not keep all the values it was given. The stored Type is 2, AskMem
            // becomes 0 although 1 was passed, and SecId and ShgPromoterID come back as NULL.
            Assert.True(new PartyHead().insert(ds, new ErrorData()));
            Assert.Equal((short)2, Col("PartyMast", "Type", id));
            Assert.Equal((short)0, Col("PartyMast", "AskMem", id));
            Assert.Equal(DBNull.Value, Col("PartyMast", "SecId", id));
            Assert.Equal(DBNull.Value, Col("PartyExtra", "ShgPromoterID", id));

            PartyHead head = new PartyHead();
            Assert.Equal("#C", Rows(head.getPartyHeadList()).Single(r => r["PartyMastId"].ToString() == id)["NoMastId"]);
            // The parent list is asked for type 2, the type the insert stored, so the new head
            // must be in it.
            Assert.Contains(Rows(head.getPartyParentList(2)), r => r["PartyMastId"].ToString() == id);
            ds = new PartyHeadDS();
            // A fresh set is loaded by id before the update, so update and delete work on rows
            // read from the database rather than on the ones that were inserted.
            head.fillByID(ds, id);
            Assert.Single(ds.Tables["PartyExtra"].Rows);
            P(ds)["Name"] = "BRANCH HEAD 2";
            Assert.True(head.update(ds, new ErrorData()));
            Assert.Contains(Rows(head.getPartyHeads()), r => r["Name"].ToString() == "BRANCH HEAD 2");
            Assert.True(head.delete(ds, new ErrorData()));
            Assert.DoesNotContain(Rows(head.getPartyHeads()), r => r["PartyMastId"].ToString() == id);
        }

        [Fact]
        public void GroupMembersAreListedAndFound()
        {
            string member = Insert(NewParty("MEMBER"));
            PartyMastDS group = NewParty("GROUP");
            object memberRow = Child(group, "PartyMem", Id(group), "PartyChildId", member)["PartyMemId"];
            // partyNo starts as null because a ref argument must be definitely assigned before the
            // call.
            string groupId = Insert(group), partyNo = null;
            PartyMem partyMem = new PartyMem();
            // The group's first and only member is expected to carry Code "01".
            Assert.Equal("01", One(partyMem.getPartyMemByPartyMastID(groupId))["Code"]);
            Assert.Equal(member, One(partyMem.getByID(memberRow.ToString()))["PartyChildId"]);
            // When the child belongs to a group, the method returns true and writes the group's
            // PartyNo into partyNo. Asked about the group itself as a child, it returns false.
            Assert.True(partyMem.isSHGPartyMem("PartyMem.PartyChildID = '" + member + "'", ref partyNo));
            Assert.Equal(Col("PartyMast", "PartyNo", groupId), partyNo);
            Assert.False(partyMem.isSHGPartyMem("PartyMem.PartyChildID = '" + groupId + "'", ref partyNo));
        }

        [Fact]
        public void PhotosAndSignaturesAreSavedQueriedAndCheckedAtDayEnd()
        {
            // The temporary file holds three bytes, which getPhotoImageData is expected to return
            // unchanged.
            string id = Insert(NewParty("PHOTO")), file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            DataRow partyRow = One(party.getPartyMastByPartyMastId(id));
            PhotoMast photo = new PhotoMast();
            Assert.True(photo.insertImage(partyRow, id, file, "P", "U1"));
            Assert.True(photo.insertImage(partyRow, id, file, "P", "U1"));
            Assert.True(photo.isPhotoExists(id));
            Assert.Equal(new byte[] { 1, 2, 3 }, photo.getPhotoImageData(id));
            Assert.Equal("#MPHOTO", One(photo.getentityproperty(photo.getPhotoMastID(id, "P")))["MID"]);
            Assert.False(photo.isSignExists(id));
            Assert.Null(photo.getSignImageData(id));

            PhotoMastDS ds = new PhotoMastDS();
            // A signature is a row with ImageCode "S", saved through the DataSet insert rather
            // than insertImage.
            DataRow sign = Set(Db.NewRow(ds.Tables[0], "PhotoMastID"), "PartyMastId", id, "ImageCode", "S", "ImageData", new byte[] { 7 });
            ds.Tables[0].Rows.Add(sign);
            Assert.True(photo.insert(ds, new ErrorData()));
            Assert.Equal(2, Rows(photo.getPhotoMastList("PartyMastId = '" + id + "'")).Length);
            ds = new PhotoMastDS();
            photo.fillByID(ds, sign["PhotoMastID"].ToString());
            P(ds, "PhotoMast")["ImageData"] = new byte[] { 9 };
            // The temp snapshot is taken just before the update, so the check that follows covers
            // only files the update itself creates.
            string[] temps = Temps();
            Assert.True(photo.update(ds, new ErrorData()));
            NoTempFileOf(temps, sign["PhotoMastID"]);
            Assert.Equal(new byte[] { 9 }, photo.getSignImageData(id));
            // The update writes a PhotoLog row keyed by the photo's id in FactId. Its xmlds text
            // holds the saved row, including its image code.
            Assert.Contains("<ImageCode>S</ImageCode>", (string)Col("PhotoLog", "xmlds", sign["PhotoMastID"], "FactId"));
            Assert.True(photo.delete(ds, new ErrorData()));
            Assert.False(photo.isSignExists(id));

            // The day-end check lists the accounts under the heads that need a photo and a signature (#CM741).
            string head = Db.Id();
            // The head is marked with config #CM741 and value 1. The account under it reuses the
            // party id as its AcMastID, is opened today at #L1 and is expected back with Account
            // S1.
            Db.Insert("AcConfig", "ConfigMastID, AcMastID, NumValue", "#CM741", head, 1);
            Db.Insert("AcMast", "AcMastID, AcParentId, Type, PartyMastId, LocID, AcOpenDt, Account", id, head, 3, id, "#L1", today, "S1");
            Assert.Equal("S1", Rows(new PhotoMast().getDayEndAcListOfPhotoSignValidating("#L1", today)).Single(r => r["PartyMastId"].ToString() == id)["Account"]);
        }

        [Fact]
        public void CommonAddressIsMaintainedAndPushedIntoItsPartiesAndAddresses()
        {
            string refName = "REF " + Db.Code();
            // Each call builds a fresh set whose master row and K row share one new id and the
            // same RefName. Calling it twice therefore produces a duplicate name on purpose.
            Func<ComAddMastDS> newAddress = () =>
            {
                ComAddMastDS c = new ComAddMastDS();
                DataRow m = Set(Db.NewRow(c.Tables["ComAddMast"], "ComAddMastID"), "RefName", refName);
                c.Tables["ComAddMast"].Rows.Add(m);
                c.Tables["ComAddMastK"].Rows.Add(Set(Db.NewRow(c.Tables["ComAddMastK"], "ComAddMastKID"), "ComAddMastID", m["ComAddMastID"]));
                return c;
            };
            ComAddMastDS ds = newAddress();
            string id = P(ds, "ComAddMast")["ComAddMastID"].ToString();
            ComAddMast comAddMast = new ComAddMast();
            Assert.True(comAddMast.insert(ds, new ErrorData()));
            // Saving a second address with the same RefName throws an Exception whose message is
            // exactly "DUPLICATE REF.NAME", rather than returning false.
            Assert.Equal("DUPLICATE REF.NAME", Assert.Throws<Exception>(() => comAddMast.insert(newAddress(), new ErrorData())).Message);

            // One party takes it as its own (PartyMast.ComAddMastID), the other for its #CA address only.
            PartyMastDS a = NewParty("BY PARTY");
            P(a)["ComAddMastID"] = id;
            string partyA = Insert(a);
            PartyMastDS b = NewParty("BY ADDRESS");
            object ca = Child(b, "Address", Id(b), "AddcategoryId", "#CA", "ComAddMastID", id)["AddressId"];
            Child(b, "AddressK", Id(b), "AddressId", ca);
            Insert(b);

            ds = new ComAddMastDS();
            comAddMast.fillByID(ds, id);
            // The new street contains an apostrophe. The update must carry it through unchanged
            // into every linked table checked below.
            P(ds, "ComAddMast")["Add1"] = "ST. MARY'S ROAD";
            P(ds, "ComAddMastK")["Add1K"] = "ADD1K";
            Assert.True(comAddMast.update(ds, new ErrorData()));
            // The update is pushed into both parties. For party A it reaches PartyMast, PartyMastK
            // and its Address row. For party B it reaches the #CA Address and AddressK rows, while
            // B's own PartyMast keeps its original street.
            Assert.Equal("ST. MARY'S ROAD", Col("PartyMast", "Add1", partyA));
            Assert.Equal("ADD1K", Col("PartyMastK", "Add1K", partyA));
            Assert.Equal("ST. MARY'S ROAD", Col("Address", "Add1", partyA));
            Assert.Equal("ST. MARY'S ROAD", Col("Address", "Add1", ca, "AddressId"));
            Assert.Equal("ADD1K", Col("AddressK", "Add1K", ca, "AddressId"));
            Assert.Equal("BY ADDRESS STREET", Col("PartyMast", "Add1", Id(b)));

            Assert.Single(Rows(comAddMast.getComAddMastListByCondi("ComAddMast.ComAddMastID = '" + id + "'")));
            Assert.Equal("ADD1K", One(comAddMast.getComAddMastByComAddMastID(id))["Add1K"]);
            Assert.True(comAddMast.delete(ds, new ErrorData()));
            // Deleting does not remove the row. It sets R to 1, and the entity-property query then
            // returns nothing for that id.
            Assert.Equal((short)1, Col("ComAddMast", "R", id, "ComAddMastID"));
            Assert.Empty(Rows(comAddMast.getEntityPropery(id)));
        }

        [Fact]
        public void FingerprintsAreMaintainedAndQueried()
        {
            string id = Insert(NewParty("FINGERS"));
            FingerMastDS ds = new FingerMastDS();
            DataRow row = Set(Db.NewRow(ds.Tables[0], "FingerMastID"), "PartyMastId", id, "FingerCode", "RT");
            ds.Tables[0].Rows.Add(row);
            FingerMast finger = new FingerMast();
            // The temp snapshot brackets the insert. The insert also logs a PhotoLog row whose
            // FactTblName is FingerMast, keyed by the fingerprint id.
            string[] temps = Temps();
            Assert.True(finger.insert(ds, new ErrorData()));
            NoTempFileOf(temps, row["FingerMastID"]);
            Assert.Equal("FingerMast", Col("PhotoLog", "FactTblName", row["FingerMastID"], "FactId"));
            Assert.True(finger.isFingerExists(id));
            // The raw SQL selects only FingerCode, so the value is read by column position.
            Assert.Equal("RT", One(finger.getFingerMastListBySqlCommand("SELECT FingerCode FROM FingerMast WHERE PartyMastId = '" + id + "'"))[0]);

            ds = new FingerMastDS();
            // Loading by party id brings back the row inserted above, which the update then
            // changes from RT to LT.
            finger.fillByPartyMastID(ds, id);
            P(ds, "FingerMast")["FingerCode"] = "LT";
            Assert.True(finger.update(ds, new ErrorData()));
            Assert.Equal("LT", One(finger.getFingerMastList("PartyMastId = '" + id + "'"))["FingerCode"]);
            Assert.True(finger.delete(ds, new ErrorData()));
            Assert.False(finger.isFingerExists(id));
        }

        [Fact]
        public void PhotoFingerprintAndAddressSavesWithTheDatabaseOutOfReachReportItsOwnError()
        {
            // Each set holds one minimal row with a fresh id, which is just enough for the save to
            // reach the database.
            PhotoMastDS photo = new PhotoMastDS();
            photo.Tables[0].Rows.Add(Set(Db.NewRow(photo.Tables[0], "PhotoMastID"), "PartyMastId", Db.Id()));
            FingerMastDS finger = new FingerMastDS();
            finger.Tables[0].Rows.Add(Set(Db.NewRow(finger.Tables[0], "FingerMastID"), "PartyMastId", Db.Id()));
            ComAddMastDS address = new ComAddMastDS();
            DataRow m = Db.NewRow(address.Tables["ComAddMast"], "ComAddMastID");
            address.Tables["ComAddMast"].Rows.Add(m);
            address.Tables["ComAddMastK"].Rows.Add(Set(Db.NewRow(address.Tables["ComAddMastK"], "ComAddMastKID"), "ComAddMastID", m["ComAddMastID"]));
            Action[] saves = { () => new PhotoMast().insert(photo, new ErrorData()), () => new FingerMast().insert(finger, new ErrorData()),
                () => new ComAddMast().insert(address, new ErrorData()) };
            foreach (Action save in saves)
            {
                // With the database out of reach, every save must throw, and the exception must be
                // something other than a NullReferenceException.
                Db.Unreachable(() => Assert.IsNotType<NullReferenceException>(Assert.ThrowsAny<Exception>(save)));
            }
        }

        [Fact]
        public void MemberAccountsComeWithTheirBalances()
        {
            string id = Insert(NewParty("SHAREHOLDER")), head = Db.Id(), open = Db.Id(), closed = Db.Id();
            Db.Insert("AcMast", "AcMastID, Name, Type", head, "SHARES", 1);
            foreach (string ac in new[] { open, closed })
            {
                // Two accounts sit under the SHARES head: one open (IsClosed 0) and one closed
                // (IsClosed 1). Each gets an AcMem row that reuses the account id as its key.
                Db.Insert("AcMast", "AcMastID, AcParentId, Type, PartyMastId, IsClosed", ac, head, 3, id, ac == open ? 0 : 1);
                Db.Insert("AcMem", "AcMemID, AcMastID, PartyMastId", ac, ac, id);
                // Both vouchers post to the head with the open account as sub-account. One credits
                // 100 and the other debits 30, so the open account's balance is 100 − 30 = 70.
                Db.Insert("Voucher", "VoucherID, AcMastID, AcSubID, Cr, Dr, Dt", ac, head, open, ac == open ? 100 : 0, ac == open ? 0 : 30, today);
            }
            // By default only the open account comes back, with BAL 70. Passing true includes the
            // closed account as well, giving two rows.
            DataRow row = One(new AcMem().getAcMemBalList(id, today, Settings.locationInfo.yearStartDt));
            Assert.Equal(70m, row["BAL"]);
            Assert.Equal("SHARES", row["AcParentName"]);
            Assert.Equal(2, Rows(new AcMem().getAcMemBalList(id, today, Settings.locationInfo.yearStartDt, true)).Length);
        }
    }
}
