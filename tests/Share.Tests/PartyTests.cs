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
        static readonly string today = DateTime.Today.ToString("yyyy-MM-dd");

        static PartyTests()
        {
            Settings.companyInfo.ActivePHID = "#L1";
            Settings.generalSetting.lang = "KN";
            Settings.locationInfo.yearStartDt = DateTime.Today.Year + "-01-01";
            Settings.locationInfo.yearEndDt = DateTime.Today.Year + "-12-31";
            Db.Execute("INSERT INTO LocSec (LocSecId, Name, brpfix) VALUES ('#L1', 'MAIN', 'M') ON CONFLICT DO NOTHING");
        }

        /// <summary>A new party under the head: PartyMast, PartyMastK, PartyExtra and its #PA address.</summary>
        internal static PartyMastDS NewParty(string name, string head = "#C")
        {
            PartyMastDS ds = new PartyMastDS();
            DataRow pm = Db.NewRow(ds.Tables["PartyMast"], "PartyMastId");
            string id = pm["PartyMastId"].ToString();
            pm["Name"] = name;
            pm["SecId"] = "#S1";
            pm["ParentId"] = head;
            pm["Dt"] = DateTime.Today;
            pm["ComAddressId"] = "#PA";
            pm["Type"] = 3;
            pm["Add1"] = name + " STREET";
            ds.Tables["PartyMast"].Rows.Add(pm);
            Child(ds, "PartyMastK", id);
            Child(ds, "PartyExtra", id);
            DataRow address = Child(ds, "Address", id, "AddcategoryId", "#PA");
            Child(ds, "AddressK", id, "AddressId", address["AddressId"]);
            return ds;
        }

        internal static DataRow Child(DataSet ds, string table, string partyMastId, string column = null, object value = null)
        {
            DataRow row = Db.NewRow(ds.Tables[table], table + "Id");
            row["PartyMastId"] = partyMastId;
            if (column != null)
            {
                row[column] = value;
            }
            ds.Tables[table].Rows.Add(row);
            return row;
        }

        internal static string Id(DataSet ds)
        {
            return ds.Tables["PartyMast"].Rows[0]["PartyMastId"].ToString();
        }

        internal static string Insert(PartyMastDS ds)
        {
            ErrorData errors = new ErrorData();
            Assert.True(new PartyMast().insert(ds, errors), string.Join("; ", Messages(errors)));
            return Id(ds);
        }

        static string[] Messages(ErrorData errors)
        {
            return errors.Tables["Error"].Rows.Cast<DataRow>().Select(r => r["Message"].ToString()).ToArray();
        }

        internal static PartyMastDS Load(string id)
        {
            PartyMastDS ds = new PartyMastDS();
            new PartyMast().fillByID(ds, id);
            return ds;
        }

        static void Config(string id, int value)
        {
            Db.Execute("UPDATE ConfigMast SET NumValue = " + value + " WHERE ConfigMastID = '" + id + "'");
        }

        static string Head(string nomastId, string pfix, int entryType)
        {
            string head = Db.Id();
            Db.Execute("INSERT INTO NoMast (NoMastID, Pfix, Width, NoEntryType) VALUES ('" + nomastId + "', '" + pfix + "', 4, " + entryType + ")");
            Db.Execute("INSERT INTO PartyMast (PartyMastId, Name, Type, NoMastId) VALUES ('" + head + "', 'HEAD', 2, '" + nomastId + "')");
            return head;
        }

        [Fact]
        public void PartyIsRegisteredLoadedModifiedAndDeleted()
        {
            string member = Insert(NewParty("MEMBER"));
            PartyMastDS ds = NewParty("RAMA");
            string id = Id(ds);
            Child(ds, "PartyMem", id, "PartyChildId", member);
            Insert(ds);
            Db.Execute("INSERT INTO AcMast (AcMastID, PartyMastId, Name) VALUES ('" + Db.Id() + "', '" + id + "', 'RAMA')");

            ds = Load(id);
            DataRow pm = ds.Tables["PartyMast"].Rows[0];
            Assert.Matches("^C\\d{5}$", pm["PartyNo"].ToString());
            Assert.Equal("RAMA STREET", ds.Tables["Address"].Rows[0]["Add1"]);
            Assert.Equal("KN", ds.Tables["AddressK"].Rows[0]["Lang"]);
            Assert.Equal("01", ds.Tables["PartyMem"].Rows[0]["Code"]);
            Assert.Equal(DateTime.Today, ds.Tables["PartyMem"].Rows[0]["JOINDT"]);

            pm["Name"] = "RAMA RAO";
            Assert.True(new PartyMast().update(ds, new ErrorData()));
            Assert.Equal("RAMA RAO", Db.Scalar("SELECT Name FROM AcMast WHERE PartyMastId = '" + id + "'"));
            Assert.Equal("RAMA RAO", new PartyMast().getPartyNameByPartyMastID(id));

            ds = Load(id);
            Assert.True(new PartyMast().delete(ds, new ErrorData()));
            Assert.Equal((short)1, Db.Scalar("SELECT R FROM PartyMast WHERE PartyMastId = '" + id + "'"));
            Assert.Equal((short)1, Db.Scalar("SELECT R FROM Address WHERE PartyMastId = '" + id + "'"));
            Assert.Equal(0, Load(id).Tables["PartyMast"].Rows.Count);
        }

        [Fact]
        public void NumbersComeFromTheSeriesOfTheHead()
        {
            string series = "#N" + Db.Code();
            string head = Head(series, "T", 0);
            Assert.Equal("T0001", Load(Insert(NewParty("A", head))).Tables["PartyMast"].Rows[0]["PartyNo"]);
            Assert.Equal("T0002", Load(Insert(NewParty("B", head))).Tables["PartyMast"].Rows[0]["PartyNo"]);
            Assert.Equal(2, Db.Scalar("SELECT LastNo FROM NoMast WHERE NoMastID = '" + series + "'"));

            // A series entered by hand takes the number as given, padded, and stays as it is.
            string manual = "#N" + Db.Code();
            PartyMastDS ds = NewParty("C", Head(manual, "H", 1));
            ds.Tables["PartyMast"].Rows[0]["Pfix"] = "H";
            ds.Tables["PartyMast"].Rows[0]["Vcno"] = 7;
            Assert.Equal("H0007", Load(Insert(ds)).Tables["PartyMast"].Rows[0]["PartyNo"]);
            Assert.Equal(0, Db.Scalar("SELECT LastNo FROM NoMast WHERE NoMastID = '" + manual + "'"));

            // SHG promoter groups are numbered in each SHG district and taluk, after their codes.
            string district = Db.Id(), taluk = Db.Id(), taluk2 = Db.Id(), code = Db.Code().Substring(0, 3);
            Db.Execute("INSERT INTO shgDistrict (SHGDISTRICTID, DISTRICTCODE) VALUES ('" + district + "', '" + code + "')");
            Db.Execute("INSERT INTO ShgTaluk (SHGTALUKID, SHGDISTRICTID, TALUKCODE) VALUES ('" + taluk + "', '" + district + "', 'T1'), ('" + taluk2 + "', '" + district + "', 'T2')");
            Func<string, object> group = t =>
            {
                PartyMastDS g = NewParty("GROUP", "#PG");
                g.Tables["PartyMast"].Rows[0]["OrgTypeId"] = "#SHG";
                g.Tables["PartyExtra"].Rows[0]["ShgDistrictId"] = district;
                g.Tables["PartyExtra"].Rows[0]["ShgTalukId"] = t;
                return Load(Insert(g)).Tables["PartyMast"].Rows[0]["PartyNo"];
            };
            Assert.Equal("G" + code + "T1001", group(taluk));
            Assert.Equal("G" + code + "T1002", group(taluk));
            Assert.Equal("G" + code + "T2001", group(taluk2));
        }

        [Fact]
        public void EachValidationMessageIsGiven()
        {
            PartyMastDS ds = NewParty("");
            DataRow pm = ds.Tables["PartyMast"].Rows[0];
            pm["LocId"] = "";
            pm["SecId"] = "";
            pm["ComAddressId"] = "";
            pm["Dt"] = DateTime.Today.AddDays(1);
            ErrorData errors = new ErrorData();
            Assert.False(new PartyMast().insert(ds, errors));
            Assert.Equal(new[] { "Select Location", "Select Section", "Enter Customer Name", "Select Communication Address Reference",
                "Future Date Master entry is not allowed" }, Messages(errors));

            ds = NewParty("SITA", "#PG");
            pm = ds.Tables["PartyMast"].Rows[0];
            pm["ComAddressId"] = "#CA";
            Child(ds, "Address", Id(ds), "AddcategoryId", "#CA");
            pm["isFromCenter"] = 1;
            pm["Dt"] = DateTime.Parse(Settings.locationInfo.yearStartDt).AddDays(-1);
            string district = Db.Place("D1"), taluk = Db.Id(), village = Db.Id(), pin = Db.Id();
            Db.Execute("INSERT INTO PlaceMast (PlaceMastID, PlaceName, ParentID) VALUES ('" + taluk + "', 'T1', '" + district + "'), ('" + village + "', 'V1', '" + taluk + "')");
            Db.Execute("INSERT INTO PinMast (PinMastID, PostK, DistrictID) VALUES ('" + pin + "', 'POSTK', '" + Db.Place("D2") + "')");
            pm["VillageId"] = village;
            pm["PinMastId"] = pin;
            string shgDistrict = Db.Id(), shgTaluk = Db.Id();
            Db.Execute("INSERT INTO shgDistrict (SHGDISTRICTID, DISTRICTID) VALUES ('" + shgDistrict + "', '" + Db.Place("D3") + "')");
            Db.Execute("INSERT INTO ShgTaluk (SHGTALUKID, TALUKID) VALUES ('" + shgTaluk + "', '" + Db.Place("T3") + "')");
            ds.Tables["PartyExtra"].Rows[0]["ShgDistrictId"] = shgDistrict;
            ds.Tables["PartyExtra"].Rows[0]["ShgTalukId"] = shgTaluk;
            errors = new ErrorData();
            Assert.False(new PartyMast().insert(ds, errors));
            Assert.Equal(new[] { "Present/Communication Address should not be blank",
                "Get from Other Center is Selected,But Location is not changed,Verify",
                "Village/City-District And Post-District Should be Same,Verify the Post-District And Village-District",
                "Back Date Master entry is not allowed",
                "Selected SHG District And Customer Address District is not Equal( It Should be equal )",
                "Selected SHG Taluk And Customer Address Taluk is not Equal( It Should be equal )" }, Messages(errors));
            Assert.Equal("POSTK", ds.Tables["PartyMastK"].Rows[0]["PostK"]);
        }

        [Fact]
        public void BankAccountAndGroupMembershipAreCheckedWhenConfigured()
        {
            string bank = Db.Id(), branch = Db.Id();
            Func<PartyMastDS> withAccount = () =>
            {
                PartyMastDS p = NewParty("ACCOUNT HOLDER");
                p.Tables["PartyExtra"].Rows[0]["OrgMastId"] = bank;
                p.Tables["PartyExtra"].Rows[0]["OrgBrMastId"] = branch;
                p.Tables["PartyExtra"].Rows[0]["OrgAcNo"] = "SB-1";
                return p;
            };
            string first = Insert(withAccount());
            string member = Insert(NewParty("MEMBER"));
            PartyMastDS group = NewParty("GROUP");
            group.Tables["PartyMast"].Rows[0]["OrgTypeId"] = "#SHG";
            Child(group, "PartyMem", Id(group), "PartyChildId", member);
            string groupId = Insert(group);
            try
            {
                Config("#CM414", 1);
                Config("#CM700", 1);
                ErrorData errors = new ErrorData();
                Assert.False(new PartyMast().insert(withAccount(), errors));
                Assert.Equal("Maintained Bank A/c No allready Found in  PartyNo :" + new PartyMast().getPartyNoList(first).Tables[0].Rows[0]["PartyNo"],
                    Messages(errors).Single());

                PartyMastDS second = NewParty("GROUP 2");
                second.Tables["PartyMast"].Rows[0]["OrgTypeId"] = "#SHG";
                Child(second, "PartyMem", Id(second), "PartyChildId", member);
                errors = new ErrorData();
                Assert.False(new PartyMast().insert(second, errors));
                string memberNo = new PartyMast().getPartyNoList(member).Tables[0].Rows[0]["PartyNo"].ToString();
                string groupNo = new PartyMast().getPartyNoList(groupId).Tables[0].Rows[0]["PartyNo"].ToString();
                Assert.Equal("Customer Mem : " + memberNo + " Is already a SHG Member in Customer ID of : " + groupNo + ",Verify", Messages(errors).Single());

                // The group itself, modified in entry mode, is no other group (the mode's entry is taken).
                PartyMastDS ds = Load(groupId);
                ds.Tables["PartyMast"].Rows[0]["Name"] = "GROUP RENAMED";
                errors = new ErrorData();
                Assert.True(new PartyMast().insertupdateEntryMode(ds, errors, EntryEnum.Modify, "#L1"), string.Join(";", Messages(errors)));
                Assert.Equal((short)1, Db.Scalar("SELECT T FROM PartyMast WHERE PartyMastId = '" + groupId + "'"));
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
            string pan = Db.Code(), voter = Db.Code(), aadhaar = Db.Code();
            PartyMastDS ds = NewParty("FIRST");
            ds.Tables["PartyMast"].Rows[0]["PanNo"] = pan;
            ds.Tables["PartyExtra"].Rows[0]["VoterIdNo"] = voter;
            ds.Tables["PartyExtra"].Rows[0]["AadharIdNo"] = aadhaar;
            string id = Insert(ds);
            foreach (string column in new[] { "PartyMast.PanNo", "PartyExtra.VoterIdNo", "PartyExtra.AadharIdNo" })
            {
                PartyMastDS copy = NewParty("COPY");
                string[] parts = column.Split('.');
                copy.Tables[parts[0]].Rows[0][parts[1]] = ds.Tables[parts[0]].Rows[0][parts[1]];
                Exception e = Assert.Throws<Exception>(() => new PartyMast().insert(copy, new ErrorData()));
                Assert.Equal("DUPLICATE [PAN NO/VOTER ID NO/AADHAR NO], VERIFY", e.Message);
            }
            ds = Load(id);
            ds.Tables["PartyMast"].Rows[0]["Name"] = "FIRST AGAIN";
            Assert.True(new PartyMast().update(ds, new ErrorData()));
        }

        [Fact]
        public void EntryModeAndPostAnyWaySave()
        {
            PartyMastDS ds = NewParty("WAITING");
            Assert.True(new PartyMast().insertupdateEntryMode(ds, new ErrorData(), EntryEnum.New, "#L1"));
            Assert.Equal((short)1, Db.Scalar("SELECT T FROM PartyMast WHERE PartyMastId = '" + Id(ds) + "'"));
            Assert.NotEqual("", Db.Scalar("SELECT PartyNo FROM PartyMast WHERE PartyMastId = '" + Id(ds) + "'"));

            ds = NewParty("");
            ds.Tables["PartyMast"].Rows[0]["SecId"] = "";
            Assert.True(new PartyMast().postAnyWay(ds, EntryEnum.New));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM Address WHERE PartyMastId = '" + Id(ds) + "'"));
        }

        // Runs the statement in the head office's database.
        static void Ho(string sql)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["HeadOffice"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        static void HoParty(string id, string name, string edt)
        {
            Ho("INSERT INTO PartyMast (PartyMastId, Name, PartyNo, Type, ParentId, LocId, SecId, PhId, mid, Dt, ComAddressId, EDt) VALUES ('"
                + id + "', '" + name + "', 'HO1', 3, '#C', '#L1', '#S1', '#L1', '#L1', '" + today + "', '#PA', '" + edt + "')");
            Ho("INSERT INTO PartyMastK (PartyMastKID, PartyMastId, LocId, PhId, EDT) VALUES ('K" + id + "', '" + id + "', '#L1', '#L1', '" + edt + "')");
            Ho("INSERT INTO PartyExtra (PartyExtraID, PartyMastId, LocID, PhID, EDt) VALUES ('E" + id + "', '" + id + "', '#L1', '#L1', '" + edt + "')");
            Ho("INSERT INTO Address (AddressId, PartyMastId, AddcategoryId, Add1, LocId, PhId, EDT) VALUES ('A" + id + "', '" + id + "', '#PA', 'HO ROAD', '#L1', '#L1', '" + edt + "')");
        }

        [Fact]
        public void PartiesComeFromTheHeadOffice()
        {
            dbprocessUI.ExportImportHelper.Start(54339);
            string fresh = Db.Id(), old = Db.Id();
            HoParty(fresh, "NEW AT HO", today);
            HoParty(old, "OLD AT HO", "2000-01-01");
            VPN_Helper vpn = new VPN_Helper();
            vpn.updateLastDateById("#PARTYMAST", "2010-01-01");
            new PartyMast().getPartyFromHeadOffice();
            Assert.Equal("NEW AT HO", new PartyMast().getPartyNameByPartyMastID(fresh));
            Assert.Equal("HO ROAD", Load(fresh).Tables["Address"].Rows[0]["Add1"]);
            Assert.Equal("", new PartyMast().getPartyNameByPartyMastID(old));
            Assert.StartsWith(today, vpn.getLastDateById("#PARTYMAST"));

            object[] values = { new DataSet(), "SELECT PartyMastId FROM PartyMast WHERE PartyMastId = '" + old + "'" };
            vpn.fillServerData("dbprocessUI.ExportImportHelper", "prepareCustomerMasterWithChildDataDs", ref values);
            Assert.True(new PartyMast().insertViaVPN((DataSet)values[0], new ErrorData()));
            Assert.Matches("^C\\d{5}$", Load(old).Tables["PartyMast"].Rows[0]["PartyNo"].ToString());

            Ho("UPDATE PartyMast SET Name = 'RENAMED AT HO' WHERE PartyMastId = '" + old + "'");
            values = new object[] { new DataSet(), "SELECT PartyMastId FROM PartyMast WHERE PartyMastId = '" + old + "'" };
            vpn.fillServerData("dbprocessUI.ExportImportHelper", "prepareCustomerMasterWithChildDataDs", ref values);
            Assert.True(new PartyMast().updateViaVPN((DataSet)values[0], new ErrorData()));
            Assert.Equal("RENAMED AT HO", new PartyMast().getPartyNameByPartyMastID(old));
        }

        [Fact]
        public void MinorsBecomeMajorAndTheBirthDateIsCorrected()
        {
            Func<string, int, string> minor = (name, age) =>
            {
                PartyMastDS ds = NewParty(name);
                ds.Tables["PartyMast"].Rows[0]["BirthDt"] = DateTime.Today.AddYears(-age).AddDays(-1);
                ds.Tables["PartyExtra"].Rows[0]["Minor"] = 1;
                return Insert(ds);
            };
            string grown = minor("GROWN", 20), child = minor("CHILD", 10);
            Db.Execute("UPDATE PartyExtra SET GnPartyMastId = '" + grown + "' WHERE PartyMastId = '" + child + "'");
            PartyMast party = new PartyMast();
            Assert.True(party.updateMinorToMajor("#L1", today));
            Assert.Equal(0, party.isMinor(grown));
            Assert.Equal(1, party.isMinor(child));
            Assert.Equal(grown, party.getGuardianPartyMastId(child));
            DataRow row = party.getMinorPartyList("PartyAll.PartyMastId = '" + child + "'", today).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(10, Convert.ToInt32(row["Age"]));
            Assert.Equal("M", row["brpfix"]);

            Assert.True(party.updateDOB(child, "2001-02-03", 5));
            Assert.Equal(new DateTime(2001, 2, 3), party.getBirthDt(child));
            Assert.Equal(5, party.getAgeOnOpDt(child));
        }

        [Fact]
        public void MergingAPartyMovesItsRecordsToTheOther()
        {
            string pan = Db.Code(), voter = Db.Code();
            PartyMastDS ds = NewParty("OLD");
            ds.Tables["PartyMast"].Rows[0]["PanNo"] = pan;
            ds.Tables["PartyMast"].Rows[0]["MobileNo"] = "999";
            ds.Tables["PartyExtra"].Rows[0]["VoterIdNo"] = voter;
            string old = Insert(ds), kept = Insert(NewParty("KEPT"));
            string ac = Db.Id(), bill = Db.Id();
            Db.Execute("INSERT INTO AcMast (AcMastID, PartyMastId, Name) VALUES ('" + ac + "', '" + old + "', 'OLD')");
            Db.Execute("INSERT INTO AcmastK (AcmastKID, AcMastID, PartyMastId) VALUES ('" + Db.Id() + "', '" + ac + "', '" + old + "')");
            Db.Execute("INSERT INTO AcMem (AcMemID, AcMastID, PartyMastId) VALUES ('" + Db.Id() + "', '" + ac + "', '" + old + "')");
            Db.Execute("INSERT INTO PhotoMast (PhotoMastID, PartyMastId, ImageCode) VALUES ('" + Db.Id() + "', '" + old + "', 'P')");
            Db.Execute("INSERT INTO BillMast (BillMastID, Dt) VALUES ('" + bill + "', '" + today + "')");
            Db.Execute("INSERT INTO votdsdet (VoTDSDetID, BillMastID, PartyMastId) VALUES ('" + Db.Id() + "', '" + bill + "', '" + old + "')");
            Db.Execute("INSERT INTO TDSDocM (TDSDocMID, PartyMastId, FYSdt, FYEdt) VALUES ('" + Db.Id() + "', '" + old + "', '"
                + Settings.locationInfo.yearStartDt + "', '" + Settings.locationInfo.yearEndDt + "')");
            Db.Execute("INSERT INTO Voucher (VoucherID, AcMastID, MandiMastID, Dt) VALUES ('" + Db.Id() + "', '#TD', '" + old + "', '" + today + "')");

            Assert.True(new PartyMast().updatePartyRefancefromOldtoNew(old, kept, true, true));
            foreach (string table in new[] { "AcMast", "AcmastK", "AcMem", "PhotoMast", "votdsdet", "TDSDocM" })
            {
                Assert.Equal(kept, Db.Scalar("SELECT MAX(PartyMastId) FROM " + table + " WHERE PartyMastId IN ('" + old + "', '" + kept + "')"));
            }
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM Voucher WHERE MandiMastID = '" + kept + "'"));
            Assert.Equal("KEPT", Db.Scalar("SELECT Name FROM AcMast WHERE AcMastID = '" + ac + "'"));
            Assert.Equal((short)1, Db.Scalar("SELECT T FROM PartyMast WHERE PartyMastId = '" + old + "'"));
            Assert.Equal(pan, Db.Scalar("SELECT PanNo FROM PartyMast WHERE PartyMastId = '" + kept + "'"));
            Assert.Equal("999", Db.Scalar("SELECT MobileNo FROM PartyMast WHERE PartyMastId = '" + kept + "'"));
            Assert.Equal(voter, Db.Scalar("SELECT VoterIdNo FROM PartyExtra WHERE PartyMastId = '" + kept + "'"));
        }
    }
}
