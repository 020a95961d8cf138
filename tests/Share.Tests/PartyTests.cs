/*
 * Exercises PartyMast against a test database: registration, numbering, validation messages,
 * duplicate identity numbers, configured checks, import from the head office, minor-to-major
 * updates, merges, and saves made with the database out of reach. Each test builds a PartyMastDS
 * with NewParty, which fills the PartyMast row and its PartyMastK, PartyExtra, Address and
 * AddressK children through Set and Child. The test then saves it with Insert or another PartyMast
 * call and reads the outcome back with Load, Col and No. The constructor runs Host before every
 * test, so the shared Settings and the #L1 LocSec row are in place. The static PartyMast object is
 * shared by the tests that call it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using BusinessRules;
using Common;
using Share.DS;
using Xunit;

namespace Share.Tests
{
    public class PartyTests
    {
        /// <summary>
        /// Today's date as yyyy-MM-dd text, fixed when the class is first used; it fills date
        /// columns written through SQL and is the prefix the head office last date must start with
        /// after a pull.
        /// </summary>
        internal static readonly string today = DateTime.Today.ToString("yyyy-MM-dd");
        /// <summary>
        /// Static, so the one PartyMast object outlives the per-test instances xUnit creates and is
        /// shared by every test that uses it.
        /// </summary>
        internal static readonly PartyMast party = new PartyMast();

        public PartyTests()
        {
            // xUnit builds a new instance for each test, so Host runs before every test and resets
            // any Settings an earlier test changed.
            Host();
        }

        /// <summary>The host's settings for the party tests, and their branch #L1 (prefix M).</summary>
        internal static void Host()
        {
            // The active location #L1 is the branch the LocSec row below describes; its brpfix M
            // is what the minor list later reports.
            Settings.companyInfo.ActivePHID = "#L1";
            // Addresses saved under this language come back with Lang KN on their AddressK row.
            Settings.generalSetting.lang = "KN";
            // The financial year is the current calendar year, so a party dated today is neither
            // future nor back dated, while the day before yearStartDt is refused as back dated.
            Settings.locationInfo.yearStartDt = DateTime.Today.Year + "-01-01";
            Settings.locationInfo.yearEndDt = DateTime.Today.Year + "-12-31";
            // ON CONFLICT DO NOTHING lets every test run this insert against the same database
            // without a key clash.
            Db.Execute("INSERT INTO LocSec (LocSecId, Name, brpfix) VALUES (@p0, @p1, @p2) ON CONFLICT DO NOTHING", "#L1", "MAIN", "M");
        }

        /// <summary>
        /// Sets columns from alternating name and value pairs, e.g. Set(row, "Name", "A", "Type",
        /// 3) gives Name A and Type 3; an odd count fails with IndexOutOfRangeException on the last
        /// name, and a name that is not a string fails its cast.
        /// </summary>
        internal static DataRow Set(DataRow row, params object[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
            {
                row[(string)pairs[i]] = pairs[i + 1];
            }
            return row;
        }

        /// <summary>A new party under the head: PartyMast, PartyMastK, PartyExtra and its #PA address.</summary>
        internal static PartyMastDS NewParty(string name, string head = "#C")
        {
            PartyMastDS ds = new PartyMastDS();
            // The row is of type 3 under the given head, with #PA as its communication address and
            // Add1 derived from the name, so NewParty("RAMA") is expected to save RAMA STREET.
            DataRow pm = Set(Db.NewRow(ds.Tables["PartyMast"], "PartyMastId"), "Name", name, "SecId", "#S1", "ParentId", head,
                "Dt", DateTime.Today, "ComAddressId", "#PA", "Type", 3, "Add1", name + " STREET");
            ds.Tables["PartyMast"].Rows.Add(pm);
            // The PartyMastId left on the row by Db.NewRow is the key every child row below is
            // tied to.
            string id = Id(ds);
            Child(ds, "PartyMastK", id);
            Child(ds, "PartyExtra", id);
            // The inner Child runs first and adds the #PA Address row; its AddressId then links
            // the AddressK row to it.
            Child(ds, "AddressK", id, "AddressId", Child(ds, "Address", id, "AddcategoryId", "#PA")["AddressId"]);
            return ds;
        }

        /// <summary>
        /// Adds a row keyed by the table's own Id column; PartyMastId is set after the pairs, so no
        /// pair can point the row at another party.
        /// </summary>
        internal static DataRow Child(DataSet ds, string table, string partyMastId, params object[] pairs)
        {
            DataRow row = Set(Db.NewRow(ds.Tables[table], table + "Id"), pairs);
            row["PartyMastId"] = partyMastId;
            ds.Tables[table].Rows.Add(row);
            return row;
        }

        /// <summary>
        /// The first row of the table, PartyMast unless named; an empty table makes the indexer
        /// throw IndexOutOfRangeException.
        /// </summary>
        internal static DataRow P(DataSet ds, string table = "PartyMast") => ds.Tables[table].Rows[0];
        internal static string Id(DataSet ds) => P(ds)["PartyMastId"].ToString();
        /// <summary>
        /// The messages in the order the Error table holds them, so comparing the whole array also
        /// checks the order of the validations.
        /// </summary>
        static string[] Messages(ErrorData e) => e.Tables["Error"].Rows.Cast<DataRow>().Select(r => r["Message"].ToString()).ToArray();
        /// <summary>
        /// The party number as stored in the database, not as held in the DataSet.
        /// </summary>
        static string No(string id) => Col("PartyMast", "PartyNo", id).ToString();
        /// <summary>
        /// Sets one ConfigMast switch; a ConfigMastID with no row changes nothing and raises no
        /// error.
        /// </summary>
        static void Config(string id, int value) => Db.Execute("UPDATE ConfigMast SET NumValue = @p0 WHERE ConfigMastID = @p1", value, id);

        /// <summary>The column of the row of the table whose key (PartyMastId unless given) is id.</summary>
        internal static object Col(string table, string column, object id, string key = "PartyMastId") =>
            Db.Scalar("SELECT " + column + " FROM " + table + " WHERE " + key + " = @p0", id);

        /// <summary>
        /// Inserts and asserts success, using the joined validation messages as the failure text;
        /// the returned id is the one NewParty assigned.
        /// </summary>
        internal static string Insert(PartyMastDS ds)
        {
            ErrorData errors = new ErrorData();
            Assert.True(party.insert(ds, errors), string.Join("; ", Messages(errors)));
            return Id(ds);
        }

        /// <summary>
        /// Reads the party and its child tables into a new DataSet; a party flagged as deleted
        /// loads with no PartyMast row.
        /// </summary>
        internal static PartyMastDS Load(string id)
        {
            PartyMastDS ds = new PartyMastDS();
            party.fillByID(ds, id);
            return ds;
        }

        /// <summary>
        /// Makes a numbering series with prefix T and width 4, plus a type 2 head party that uses
        /// it; parties created under the returned head draw their numbers from the series, where
        /// entry type 0 counts on its own and type 1 takes the number given.
        /// </summary>
        static string Head(string nomastId, int entryType)
        {
            string head = Db.Id();
            Db.Insert("NoMast", "NoMastID, Pfix, Width, NoEntryType", nomastId, "T", 4, entryType);
            Db.Insert("PartyMast", "PartyMastId, Type, NoMastId", head, 2, nomastId);
            return head;
        }

        /// <summary>
        /// One party goes through insert, load, update, delete and postAnyWay in turn, each step
        /// reading the state left by the step before.
        /// </summary>
        [Fact]
        public void PartyIsRegisteredLoadedModifiedDeletedAndPostedAnyWay()
        {
            // The member is inserted first, so the PartyMem row below refers to a party already on
            // file.
            string member = Insert(NewParty("MEMBER"));
            PartyMastDS ds = NewParty("RAMA");
            string id = Id(ds);
            Child(ds, "PartyMem", id, "PartyChildId", member);
            Insert(ds);
            // An account row carrying the party's own id, whose Name the update must carry over.
            Db.Insert("AcMast", "AcMastID, PartyMastId, Name", id, id, "RAMA");

            ds = Load(id);
            // Under the default head #C the number is C followed by five digits.
            Assert.Matches("^C\\d{5}$", P(ds)["PartyNo"].ToString());
            Assert.Equal("RAMA STREET", P(ds, "Address")["Add1"]);
            Assert.Equal("KN", P(ds, "AddressK")["Lang"]);
            // Insert fills in Code 01 and a join date of today on the member row; the test does
            // not set them.
            Assert.Equal("01", P(ds, "PartyMem")["Code"]);
            Assert.Equal(DateTime.Today, P(ds, "PartyMem")["JOINDT"]);

            P(ds)["Name"] = "RAMA RAO";
            Assert.True(party.update(ds, new ErrorData()));
            Assert.Equal("RAMA RAO", Col("AcMast", "Name", id));
            Assert.Equal("RAMA RAO", party.getPartyNameByPartyMastID(id));

            // Delete flags the PartyMast and Address rows with R = 1 instead of removing them, and
            // Load no longer returns the flagged party.
            Assert.True(party.delete(Load(id), new ErrorData()));
            Assert.Equal((short)1, Col("PartyMast", "R", id));
            Assert.Equal((short)1, Col("Address", "R", id));
            Assert.Empty(Load(id).Tables["PartyMast"].Rows);

            // An empty name, which insert refuses with Enter Customer Name, is still saved by
            // postAnyWay and lands as an empty Name on the address.
            ds = NewParty("");
            Assert.True(party.postAnyWay(ds, EntryEnum.New));
            Assert.Equal("", Col("Address", "Name", Id(ds)));
        }

        [Fact]
        public void NumbersComeFromTheSeriesOfTheHead()
        {
            // Entry type 0: each insert takes the next number, and LastNo ends at the count
            // issued, so T0001 then T0002 leave LastNo at 2.
            string series = "#N" + Db.Code(), head = Head(series, 0);
            Assert.Equal("T0001", No(Insert(NewParty("A", head))));
            Assert.Equal("T0002", No(Insert(NewParty("B", head))));
            Assert.Equal(2, Col("NoMast", "LastNo", series, "NoMastID"));

            // A series entered by hand takes the number as given, padded, and stays as it is.
            string manual = "#N" + Db.Code();
            // Entry type 1: Pfix H and Vcno 7 give H0007, four digits wide as the series sets, and
            // LastNo stays at 0.
            PartyMastDS ds = NewParty("C", Head(manual, 1));
            Set(P(ds), "Pfix", "H", "Vcno", 7);
            Assert.Equal("H0007", No(Insert(ds)));
            Assert.Equal(0, Col("NoMast", "LastNo", manual, "NoMastID"));

            // SHG promoter groups are numbered in each SHG district and taluk, after their codes.
            string district = Db.Id(), taluk = Db.Id(), taluk2 = Db.Id(), code = Db.Code().Substring(0, 3);
            // code is three characters of a fresh Db.Code, so the district is new and its counters
            // start from 001.
            Db.Insert("shgDistrict", "SHGDISTRICTID, DISTRICTCODE", district, code);
            Db.Insert("ShgTaluk", "SHGTALUKID, TALUKCODE", taluk, "T1");
            Db.Insert("ShgTaluk", "SHGTALUKID, TALUKCODE", taluk2, "T2");
            // Each group is a #PG party of organisation type #SHG, and its extra row names the
            // district and the given taluk.
            Func<string, string> group = t =>
            {
                PartyMastDS g = NewParty("GROUP", "#PG");
                P(g)["OrgTypeId"] = "#SHG";
                Set(P(g, "PartyExtra"), "ShgDistrictId", district, "ShgTalukId", t);
                return No(Insert(g));
            };
            // The number is G, the district code, the taluk code and a three-digit counter kept
            // per taluk: T1 gives 001 then 002, and T2 starts again at 001.
            Assert.Equal("G" + code + "T1001", group(taluk));
            Assert.Equal("G" + code + "T1002", group(taluk));
            Assert.Equal("G" + code + "T2001", group(taluk2));
        }

        [Fact]
        public void EachValidationMessageIsGiven()
        {
            // One broken rule per expected message: blank LocId, blank SecId, empty name, blank
            // ComAddressId and a date of tomorrow.
            PartyMastDS ds = NewParty("");
            Set(P(ds), "LocId", "", "SecId", "", "ComAddressId", "", "Dt", DateTime.Today.AddDays(1));
            ErrorData errors = new ErrorData();
            Assert.False(party.insert(ds, errors));
            // The whole array is compared, so a message added, dropped or moved fails the test.
            Assert.Equal(new[] { "Select Location", "Select Section", "Enter Customer Name", "Select Communication Address Reference",
                "Future Date Master entry is not allowed" }, Messages(errors));

            // The second party also breaks one rule per message, starting with an extra #CA
            // address with no lines that becomes its communication address.
            ds = NewParty("SITA", "#PG");
            Child(ds, "Address", Id(ds), "AddcategoryId", "#CA");
            string taluk = Db.Id(), village = Db.Id(), pin = Db.Id(), shgDistrict = Db.Id(), shgTaluk = Db.Id();
            // The village sits under a taluk under place D1, while the pin, the SHG district and
            // the SHG taluk point at other places, so none of them matches the address.
            Db.Insert("PlaceMast", "PlaceMastID, ParentID", taluk, Db.Place("D1"));
            Db.Insert("PlaceMast", "PlaceMastID, ParentID", village, taluk);
            Db.Insert("PinMast", "PinMastID, PostK, DistrictID", pin, "POSTK", Db.Place("D2"));
            Db.Insert("shgDistrict", "SHGDISTRICTID, DISTRICTID", shgDistrict, Db.Place("D3"));
            Db.Insert("ShgTaluk", "SHGTALUKID, TALUKID", shgTaluk, Db.Place("T3"));
            // isFromCenter is set while LocId is left as it was, and the date is one day before
            // the year start.
            Set(P(ds), "ComAddressId", "#CA", "isFromCenter", 1, "VillageId", village, "PinMastId", pin,
                "Dt", DateTime.Parse(Settings.locationInfo.yearStartDt).AddDays(-1));
            Set(P(ds, "PartyExtra"), "ShgDistrictId", shgDistrict, "ShgTalukId", shgTaluk);
            errors = new ErrorData();
            Assert.False(party.insert(ds, errors));
            Assert.Equal(new[] { "Present/Communication Address should not be blank",
                "Get from Other Center is Selected,But Location is not changed,Verify",
                "Village/City-District And Post-District Should be Same,Verify the Post-District And Village-District",
                "Back Date Master entry is not allowed",
                "Selected SHG District And Customer Address District is not Equal( It Should be equal )",
                "Selected SHG Taluk And Customer Address Taluk is not Equal( It Should be equal )" }, Messages(errors));
            // Even a refused insert has already copied the pin's PostK onto the PartyMastK row of
            // the DataSet.
            Assert.Equal("POSTK", P(ds, "PartyMastK")["PostK"]);
        }

        [Fact]
        public void BankAccountAndGroupMembershipAreCheckedWhenConfigured()
        {
            string bank = Db.Id();
            // Each call builds a new party with the same bank and account number SB-1, so a second
            // one repeats the first.
            Func<PartyMastDS> withAccount = () =>
            {
                PartyMastDS p = NewParty("ACCOUNT HOLDER");
                Set(P(p, "PartyExtra"), "OrgMastId", bank, "OrgBrMastId", bank, "OrgAcNo", "SB-1");
                return p;
            };
            // A #SHG group party holding the given member.
            Func<string, string, PartyMastDS> group = (name, member) =>
            {
                PartyMastDS g = NewParty(name);
                P(g)["OrgTypeId"] = "#SHG";
                Child(g, "PartyMem", Id(g), "PartyChildId", member);
                return g;
            };
            // These three are saved before the switches are set, so they go in unchecked and are
            // the records the later inserts clash with.
            string first = Insert(withAccount()), child = Insert(NewParty("MEMBER")), groupId = Insert(group("GROUP", child));
            // The finally block puts both switches back to 0 even when an assertion fails, because
            // the ConfigMast rows are shared with every other test.
            try
            {
                Config("#CM414", 1);
                Config("#CM700", 1);
                ErrorData errors = new ErrorData();
                Assert.False(party.insert(withAccount(), errors));
                // The message text is matched exactly, double space included.
                Assert.Equal("Maintained Bank A/c No allready Found in  PartyNo :" + No(first), Messages(errors).Single());
                errors = new ErrorData();
                Assert.False(party.insert(group("GROUP 2", child), errors));
                Assert.Equal("Customer Mem : " + No(child) + " Is already a SHG Member in Customer ID of : " + No(groupId) + ",Verify", Messages(errors).Single());

                // In entry mode (rows wait with T = 1) a modified group is no other group: the mode's entry is taken.
                PartyMastDS ds = Load(groupId);
                P(ds)["Name"] = "GROUP RENAMED";
                errors = new ErrorData();
                // insertupdateEntryMode also takes the location id; on failure its messages become
                // the assertion text.
                Assert.True(party.insertupdateEntryMode(ds, errors, EntryEnum.Modify, "#L1"), string.Join(";", Messages(errors)));
                // T = 1 shows the modified group was saved as an entry still waiting in entry
                // mode.
                Assert.Equal((short)1, Col("PartyMast", "T", groupId));
            }
            finally
            {
                Config("#CM414", 0);
                Config("#CM700", 0);
            }
        }

        [Fact]
        public void DuplicatePanVoterIdAndAadhaarAreRefused()
        {
            PartyMastDS ds = NewParty("FIRST");
            P(ds)["PanNo"] = Db.Code();
            Set(P(ds, "PartyExtra"), "VoterIdNo", Db.Code(), "AadharIdNo", Db.Code());
            string id = Insert(ds);
            // Each identity number is copied on its own onto a new party, and each copy must be
            // refused by itself.
            foreach (string column in new[] { "PartyMast.PanNo", "PartyExtra.VoterIdNo", "PartyExtra.AadharIdNo" })
            {
                PartyMastDS copy = NewParty("COPY");
                string[] parts = column.Split('.');
                P(copy, parts[0])[parts[1]] = P(ds, parts[0])[parts[1]];
                // A duplicate makes insert throw instead of returning false with a message.
                Exception e = Assert.Throws<Exception>(() => party.insert(copy, new ErrorData()));
                Assert.Equal("DUPLICATE [PAN NO/VOTER ID NO/AADHAR NO], VERIFY", e.Message);
            }
            // Updating the first party, whose numbers are the ones on file, does not count as
            // duplicating itself.
            ds = Load(id);
            P(ds)["Name"] = "FIRST AGAIN";
            Assert.True(party.update(ds, new ErrorData()));
        }

        // Runs the statement, whose values are the parameters @p0, @p1, ..., in the head office's database.
        static void Ho(string sql, params object[] values)
        {
            // The head office database is reached through its own HeadOffice connection string and
            // the provider that string names, not through Db; the using block closes the
            // connection after the one statement.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["HeadOffice"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                Db.Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        static void HoInsert(string table, string columns, params object[] values)
        {
            // Db.Parameters gives placeholders for as many values as are passed, so columns and
            // values must match in order and number.
            Ho("INSERT INTO " + table + " (" + columns + ") VALUES (" + Db.Parameters(values.Length) + ")", values);
        }

        static void HoParty(string id, string name, string edt)
        {
            // Each row starts with location and branch #L1, the EDt passed in and the party id, in
            // that column order.
            const string cols = "LocId, PhId, EDt, PartyMastId, ";
            // EDt is what the pull compares with the last date; the child rows get ids of their
            // own by prefixing K, E and A to the party id.
            HoInsert("PartyMast", cols + "Name, mid, Type, ParentId, SecId, Dt, ComAddressId", "#L1", "#L1", edt, id, name, "#L1", 3, "#C", "#S1", today, "#PA");
            HoInsert("PartyMastK", cols + "PartyMastKID", "#L1", "#L1", edt, id, "K" + id);
            HoInsert("PartyExtra", cols + "PartyExtraID", "#L1", "#L1", edt, id, "E" + id);
            HoInsert("Address", cols + "AddressId, AddcategoryId, Add1", "#L1", "#L1", edt, id, "A" + id, "#PA", "HO ROAD");
        }

        [Fact]
        public void PartiesComeFromTheHeadOffice()
        {
            // Starts dbprocessUI.ExportImportHelper, whose prepareCustomerMasterWithChildDataDs
            // the VPN helper calls further down.
            dbprocessUI.ExportImportHelper.Start(54339);
            string fresh = Db.Id(), old = Db.Id();
            HoParty(fresh, "NEW AT HO", today);
            // The last date set next is 2010-01-01. fresh, dated today, is newer and is pulled;
            // old, dated 2000-01-01, is older and is left behind, so its name lookup gives an
            // empty string.
            HoParty(old, "OLD AT HO", "2000-01-01");
            VPN_Helper vpn = new VPN_Helper();
            vpn.updateLastDateById("#PARTYMAST", "2010-01-01");
            party.getPartyFromHeadOffice();
            Assert.Equal("NEW AT HO", party.getPartyNameByPartyMastID(fresh));
            Assert.Equal("HO ROAD", Col("Address", "Add1", fresh));
            Assert.Equal("", party.getPartyNameByPartyMastID(old));
            // After the pull the last date has moved on to today.
            Assert.StartsWith(today, vpn.getLastDateById("#PARTYMAST"));

            Func<DataSet> sent = () =>
            {
                // fillServerData fills values[0] with the party that the query in values[1]
                // selects; values is passed by ref, so the DataSet read back is the filled one.
                object[] values = { new DataSet(), "SELECT PartyMastId FROM PartyMast WHERE PartyMastId = '" + old + "'" };
                vpn.fillServerData("dbprocessUI.ExportImportHelper", "prepareCustomerMasterWithChildDataDs", ref values);
                return (DataSet)values[0];
            };
            // The party the pull skipped is sent over and registered, and it gets a C number like
            // any local party.
            Assert.True(party.insertViaVPN(sent(), new ErrorData()));
            Assert.Matches("^C\\d{5}$", No(old));
            // The rename at the head office reaches the branch only through updateViaVPN.
            Ho("UPDATE PartyMast SET Name = @p0 WHERE PartyMastId = @p1", "RENAMED AT HO", old);
            Assert.True(party.updateViaVPN(sent(), new ErrorData()));
            Assert.Equal("RENAMED AT HO", party.getPartyNameByPartyMastID(old));
        }

        [Fact]
        public void MinorsBecomeMajorAndTheBirthDateIsCorrected()
        {
            Func<int, string> minor = age =>
            {
                PartyMastDS ds = NewParty("MINOR");
                // Born the given number of years and one day ago, so the birthday has passed and
                // the age is exactly that number: 20 and 10.
                P(ds)["BirthDt"] = DateTime.Today.AddYears(-age).AddDays(-1);
                P(ds, "PartyExtra")["Minor"] = 1;
                return Insert(ds);
            };
            string grown = minor(20), child = minor(10);
            // The adult is made the child's guardian, which getGuardianPartyMastId reads back.
            Db.Execute("UPDATE PartyExtra SET GnPartyMastId = @p0 WHERE PartyMastId = @p1", grown, child);
            // Only the party aged 20 stops being a minor; the party aged 10 keeps the flag.
            Assert.True(party.updateMinorToMajor("#L1", today));
            Assert.Equal(0, party.isMinor(grown));
            Assert.Equal(1, party.isMinor(child));
            Assert.Equal(grown, party.getGuardianPartyMastId(child));
            // The minor list gives the age at today, 10, and the branch prefix M from LocSec.
            DataRow row = party.getMinorPartyList("PartyAll.PartyMastId = '" + child + "'", today).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(10, Convert.ToInt32(row["Age"]));
            Assert.Equal("M", row["brpfix"]);

            // A null age on the opening date reads as 0.
            Db.Execute("UPDATE PartyExtra SET AgeOnOpDt = NULL WHERE PartyMastId = @p0", child);
            Assert.Equal(0, party.getAgeOnOpDt(child));
            // updateDOB writes both the birth date and the age, here 2001-02-03 and 5.
            Assert.True(party.updateDOB(child, "2001-02-03", 5));
            Assert.Equal(new DateTime(2001, 2, 3), party.getBirthDt(child));
            Assert.Equal(5, party.getAgeOnOpDt(child));
        }

        [Fact]
        public void MergingAPartyMovesItsRecordsToTheOther()
        {
            PartyMastDS ds = NewParty("OLD");
            // The Email holds an apostrophe, which must come through the merge unchanged.
            Set(P(ds), "PanNo", Db.Code(), "MobileNo", "999", "Email", "o'neil@example.com");
            P(ds, "PartyExtra")["VoterIdNo"] = Db.Code();
            // Each table gets one row for old, most of them sharing the id ac, and the Voucher row
            // points at old through MandiMastID.
            string old = Insert(ds), kept = Insert(NewParty("KEPT")), ac = Db.Id(), bill = Db.Id();
            Db.Insert("AcMast", "AcMastID, PartyMastId, Name", ac, old, "OLD");
            Db.Insert("AcmastK", "AcmastKID, PartyMastId, AcMastID", ac, old, ac);
            Db.Insert("AcMem", "AcMemID, PartyMastId, AcMastID", ac, old, ac);
            Db.Insert("PhotoMast", "PhotoMastID, PartyMastId, ImageCode", ac, old, "P");
            Db.Insert("BillMast", "BillMastID, Dt", bill, today);
            Db.Insert("votdsdet", "VoTDSDetID, PartyMastId, BillMastID", bill, old, bill);
            Db.Insert("TDSDocM", "TDSDocMID, PartyMastId, FYSdt, FYEdt", ac, old, Settings.locationInfo.yearStartDt, Settings.locationInfo.yearEndDt);
            Db.Insert("Voucher", "VoucherID, MandiMastID, AcMastID, Dt", ac, old, "#TD", today);

            // Called with both flags true, the merge must repoint every row, rename the account
            // after kept, flag old with T = 1 and copy old's identity fields onto kept.
            Assert.True(party.updatePartyRefancefromOldtoNew(old, kept, true, true));
            foreach (string table in new[] { "AcMast", "AcmastK", "AcMem", "PhotoMast", "votdsdet", "TDSDocM" })
            {
                // Only one row per table names either party, so MAX gives kept only when that row
                // was moved.
                Assert.Equal(kept, Db.Scalar("SELECT MAX(PartyMastId) FROM " + table + " WHERE PartyMastId IN (@p0, @p1)", old, kept));
            }
            Assert.Equal(kept, Db.Scalar("SELECT MandiMastID FROM Voucher WHERE MandiMastID IN (@p0, @p1)", old, kept));
            Assert.Equal("KEPT", Col("AcMast", "Name", ac, "AcMastID"));
            Assert.Equal((short)1, Col("PartyMast", "T", old));
            Assert.Equal(P(ds)["PanNo"], Col("PartyMast", "PanNo", kept));
            Assert.Equal("999", Col("PartyMast", "MobileNo", kept));
            Assert.Equal("o'neil@example.com", Col("PartyMast", "Email", kept));
            Assert.Equal(P(ds, "PartyExtra")["VoterIdNo"], Col("PartyExtra", "VoterIdNo", kept));
        }

        [Fact]
        public void AMergeThatFailsPartwayMovesNothing()
        {
            // old comes from Db.Party, not from insert, and the merge throws on it once the AcMast
            // row below is in place.
            string old = Db.Party("NO EXTRA ROW"), kept = Insert(NewParty("KEPT")), ac = Db.Id();
            Db.Insert("AcMast", "AcMastID, PartyMastId, Name", ac, old, "OLD");
            Assert.ThrowsAny<Exception>(() => party.updatePartyRefancefromOldtoNew(old, kept, false, false));
            // The account still names old and old's T is still 0, so no part of the merge stayed.
            Assert.Equal(old, Col("AcMast", "PartyMastId", ac, "AcMastID"));
            Assert.Equal((short)0, Col("PartyMast", "T", old));
        }

        [Fact]
        public void SavesWithTheDatabaseOutOfReachReportItsOwnError()
        {
            // The DAL object is called directly, so no PartyMast rule runs in front of these
            // saves.
            Share.DAL.PartyMastDB db = new Share.DAL.PartyMastDB();
            PartyMastDS ds = NewParty("UNREACHABLE");
            Action[] saves = { () => db.post(ds, EntryEnum.New), () => db.postEntryMode(ds, EntryEnum.New, 1), () => db.updateMinorToMajor(ds),
                () => db.updateAnyUpdateString("UPDATE PartyMast SET T = 0 WHERE 1 = 0"), () => db.updateAgeOnOpDt(ds), () => db.updateDOB(ds) };
            foreach (Action save in saves)
            {
                // Db.Unreachable runs the check with the database out of reach; each save must
                // throw, and the exception must be its own error rather than a
                // NullReferenceException.
                Db.Unreachable(() => Assert.IsNotType<NullReferenceException>(Assert.ThrowsAny<Exception>(save)));
            }
        }
    }
}
