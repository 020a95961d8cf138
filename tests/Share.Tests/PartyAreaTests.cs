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
        static readonly string today = DateTime.Today.ToString("yyyy-MM-dd");

        static DataRow[] Rows(DataSet ds)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().ToArray();
        }

        static string Where(string id)
        {
            return "PartyAll.PartyMastId = '" + id + "'";
        }

        [Fact]
        public void PartiesAreFoundByTheSearches()
        {
            string member = Insert(NewParty("LISTED MEMBER"));
            PartyMastDS group = NewParty("LISTED GROUP");
            Child(group, "PartyMem", Id(group), "PartyChildId", member);
            string groupId = Insert(group);
            Db.Execute("UPDATE PartyMast SET EDt = '2000-01-01' WHERE PartyMastId IN ('" + member + "', '" + groupId + "')");
            PartyMastDS ds = NewParty("LISTED");
            string id = Id(ds);
            Child(ds, "Address", id, "AddcategoryId", "#CA")["Add1"] = "CA ROAD";
            Insert(ds);
            PartyMast party = new PartyMast();

            Assert.Equal("LISTED", Rows(party.partyListByCondi(Where(id))).Single()["Name"]);
            Assert.Equal("LISTED STREET", Rows(party.getPartyMastListByCondi("PartyAdd.PartyMastId = '" + id + "'")).Single()["Add1"]);
            DataSet list = new DataSet();
            party.fillPartyList(list, Where(id));
            Assert.Single(list.Tables["PartyDupliList"].Rows);
            Assert.Single(Rows(party.getPartyByCondi("PartyMast.PartyMastId = '" + id + "'")));
            Assert.Equal(2, Rows(party.getPartyAddressListByCondi(Where(id), "PartyAll.PartyNo", "ALL")).Length);
            Assert.Equal("LISTED STREET", Rows(party.getPartyAddressListByCondi(Where(id), "PartyAll.PartyNo", "#PA")).Single()["Add1"]);
            Assert.Equal("LISTED STREET", Rows(party.getPartyAddressListByCondi(Where(id), "PartyAll.PartyNo", "#CA")).Single()["Add1"]);
            Assert.Equal(2, Rows(party.getAddressListByPartyMastID(id)).Length);
            Assert.Equal(2, Rows(party.getPartyNoList(id + "','" + member)).Length);
            Assert.Equal(member, Rows(party.getPartyNoAndNameValuelistByPartyMastID(groupId)).Single()["PartyChildId"]);
            Assert.Equal(id, party.getLastPartyMastID());
        }

        [Fact]
        public void OnePartyIsLookedUp()
        {
            string district = Db.Place("DISTRICT"), village = Db.Id();
            Db.Execute("INSERT INTO PlaceMast (PlaceMastID, PlaceName, ParentID) VALUES ('" + village + "', 'VILLAGE', '" + Db.Place("TALUK") + "')");
            PartyMastDS ds = NewParty("LOOKED UP");
            DataRow pm = ds.Tables["PartyMast"].Rows[0];
            pm["MemberNo"] = "M7";
            pm["MemId"] = "MEM7";
            pm["OrgTypeId"] = "#IND";
            pm["VillageId"] = village;
            pm["PanNo"] = Db.Code();
            ds.Tables["PartyExtra"].Rows[0]["DOBProofType"] = 2;
            ds.Tables["PartyExtra"].Rows[0]["AgeOnOpDt"] = 30;
            ds.Tables["PartyMastK"].Rows[0]["NameK"] = "NAMEK";
            string id = Insert(ds);
            Db.Execute("UPDATE Address SET VillageId = '" + village + "' WHERE PartyMastId = '" + id + "'");
            Db.Execute("INSERT INTO TDSDocM (TDSDocMID, PartyMastId, FormType, FYSdt, FYEdt) VALUES ('" + Db.Id() + "', '" + id + "', 2, '"
                + Settings.locationInfo.yearStartDt + "', '" + Settings.locationInfo.yearEndDt + "')");
            PartyMast party = new PartyMast();

            Assert.Equal("M7", party.getMemberNo(id));
            Assert.Equal("MEM7", party.getMemId(id));
            Assert.Equal("#IND", party.getOrgTypeId(id));
            Assert.Equal(pm["Vcno"].ToString(), party.getPartyVcNoByPartyMastID(id));
            Assert.Equal("LOOKED UP", Rows(party.getPartyMastByPartyMastId(id)).Single()["Name"]);
            Assert.Equal(30, Convert.ToInt32(Rows(party.getPartyExtraByPartyMastId(id)).Single()["AgeOnOpDt"]));
            Assert.Equal("VILLAGE", Rows(party.getPlaceByPartyMastId(id)).Single()["PlaceName"]);
            Assert.Equal("VILLAGE", Rows(party.getAddressPlaceByPartyMastId(id)).Single()["PlaceName"]);
            Assert.Equal(pm["PanNo"], Rows(party.getPartyTDSProperty(id)).Single()["PanNo"]);
            Assert.Equal("15H", party.getCurFinFormTypeName(id, Settings.locationInfo.yearStartDt, Settings.locationInfo.yearEndDt));
            Assert.Equal(2, party.getDOBProofType(id));

            // What the accounts of the party copy from it (BusinessRules.Party, for the account areas).
            DataSet account = new DataSet();
            account.Tables.Add(new Common.Schema().acmast());
            account.Tables.Add(new Common.Schema().acmastK());
            account.Tables[0].Rows.Add(Db.NewRow(account.Tables[0], "AcMastID"));
            account.Tables[1].Rows.Add(Db.NewRow(account.Tables[1], "AcmastKID"));
            new BusinessRules.Party().updatePartySharedFieldList(account, id);
            Assert.Equal("LOOKED UP STREET", account.Tables[0].Rows[0]["Add1"]);
            Assert.Equal("NAMEK", account.Tables[1].Rows[0]["NameK"]);
        }

        [Fact]
        public void LandHouseAndMachineAreListed()
        {
            PartyMastDS ds = NewParty("OWNER");
            string id = Id(ds), village = Db.Place("FIELD VILLAGE");
            DataRow land = Child(ds, "PartyLand", id, "SarveNo", "12/3");
            land["VillageId"] = village;
            Child(ds, "PartyHouse", id, "HouseNo", "H1");
            Child(ds, "PartyMachine", id, "MachNo", "MC1");
            Insert(ds);
            PartyMast party = new PartyMast();
            Assert.Equal("FIELD VILLAGE", Rows(party.getPartyLandList(id)).Single()["VillageName"]);
            Assert.Equal(land["PartyLandID"], Rows(party.getPartyLand(id)).Single()["PartyLandID"]);
            Assert.Equal("12/3", Rows(party.getPartyLandListByPartyLandId(land["PartyLandID"].ToString())).Single()["SarveNo"]);
            Assert.Equal("H1", Rows(party.getPartyHouse(id)).Single()["HouseNo"]);
            Assert.Equal("MC1", Rows(party.getPartyMachine(id)).Single()["MachNo"]);
        }

        [Fact]
        public void BankKycAndExternalPhotoListsAnswer()
        {
            string bank = Db.Id();
            Db.Execute("INSERT INTO OrgMast (OrgMastId, OrgName) VALUES ('" + bank + "', 'BANK " + bank + "')");
            Db.Execute("INSERT INTO OrgbrMast (OrgBrMastId, OrgMastId, BrName) VALUES ('" + Db.Id() + "', '" + bank + "', 'TOWN')");
            PartyMast party = new PartyMast();
            Assert.Contains(Rows(party.getBankList()), r => r["OrgMastId"].ToString() == bank);
            Assert.Equal("TOWN", Rows(party.getBankBranchListByCondi("OrgbrMast.OrgMastId = '" + bank + "'")).Single()["BrName"]);

            PartyMastDS ds = NewParty("KYC");
            ds.Tables["PartyMast"].Rows[0]["ExtCode"] = "X1";
            string id = Insert(ds), ac = Db.Id();
            Db.Execute("INSERT INTO AcMast (AcMastID, AcParentId, Type, PartyMastId) VALUES ('" + ac + "', '45', 3, '" + id + "')");
            Assert.Single(Rows(party.getKYCpartyListByCondi("PARTYALL.PartyMastId = '" + id + "'", "PARTYALL.Name")));
            Assert.Single(Rows(party.getKYCCheckDataList(Where(id), today, Settings.locationInfo.yearStartDt, 3)));
            Assert.Empty(Rows(party.getKYCCheckDataList(Where(id), today, Settings.locationInfo.yearStartDt, 4)));
            Db.Execute("INSERT INTO Voucher (VoucherID, AcMastID, AcSubID, Cr, Dt) VALUES ('" + Db.Id() + "', '45', '" + ac + "', 100, '" + today + "')");
            Assert.Single(Rows(party.getKYCCheckDataList(Where(id), today, Settings.locationInfo.yearStartDt, 4)));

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
            foreach (DataColumn column in table.Columns)
            {
                row[column] = column.DataType == typeof(string) ? "" : column.DataType == typeof(DateTime) ? (object)DateTime.Now : 0;
            }
            string id = Db.Id();
            row["PartyMastId"] = id;
            row["Name"] = "BRANCH HEAD";
            row["LocId"] = row["PhId"] = row["mid"] = "#L1";
            row["NoMastId"] = "#C";
            row["OrgTypeId"] = "#IND";
            row["AskMem"] = 1;
            row["SecId"] = "";
            table.Rows.Add(row);
            DataRow extra = Db.NewRow(ds.Tables["PartyExtra"], "PartyExtraID");
            extra["PartyMastId"] = id;
            extra["ShgPromoterID"] = "P1";
            ds.Tables["PartyExtra"].Rows.Add(extra);
            Assert.True(new PartyHead().insert(ds, new ErrorData()));
            Assert.Equal((short)2, Db.Scalar("SELECT Type FROM PartyMast WHERE PartyMastId = '" + id + "'"));
            Assert.Equal((short)0, Db.Scalar("SELECT AskMem FROM PartyMast WHERE PartyMastId = '" + id + "'"));
            Assert.Equal(DBNull.Value, Db.Scalar("SELECT ShgPromoterID FROM PartyExtra WHERE PartyMastId = '" + id + "'"));

            PartyHead head = new PartyHead();
            Assert.Equal("#C", Rows(head.getPartyHeadList()).Single(r => r["PartyMastId"].ToString() == id)["NoMastId"]);
            Assert.Contains(Rows(head.getPartyParentList(2)), r => r["PartyMastId"].ToString() == id);
            ds = new PartyHeadDS();
            head.fillByID(ds, id);
            Assert.Single(ds.Tables["PartyExtra"].Rows);
            ds.Tables["PartyMast"].Rows[0]["Name"] = "BRANCH HEAD 2";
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
            string memberRow = Child(group, "PartyMem", Id(group), "PartyChildId", member)["PartyMemId"].ToString();
            string groupId = Insert(group);
            PartyMem partyMem = new PartyMem();
            Assert.Equal("01", Rows(partyMem.getPartyMemByPartyMastID(groupId)).Single()["Code"]);
            Assert.Equal(member, Rows(partyMem.getByID(memberRow)).Single()["PartyChildId"]);
            string partyNo = null;
            Assert.True(partyMem.isSHGPartyMem("PartyMem.PartyChildID = '" + member + "'", ref partyNo));
            Assert.Equal(Load(groupId).Tables["PartyMast"].Rows[0]["PartyNo"], partyNo);
            Assert.False(partyMem.isSHGPartyMem("PartyMem.PartyChildID = '" + groupId + "'", ref partyNo));
        }

        [Fact]
        public void PhotosAndSignaturesAreSavedAndQueried()
        {
            string id = Insert(NewParty("PHOTO"));
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            DataRow partyRow = new PartyMast().getPartyMastByPartyMastId(id).Tables[0].Rows[0];
            PhotoMast photo = new PhotoMast();
            Assert.True(photo.insertImage(partyRow, id, file, "P", "U1"));
            Assert.True(photo.insertImage(partyRow, id, file, "P", "U1"));
            Assert.True(photo.isPhotoExists(id));
            Assert.Equal(new byte[] { 1, 2, 3 }, photo.getPhotoImageData(id));
            Assert.Equal("PH_" + id + "P", photo.getPhotoMastID(id, "P"));
            Assert.Equal("#MPHOTO", Rows(photo.getentityproperty("PH_" + id + "P")).Single()["MID"]);
            Assert.False(photo.isSignExists(id));
            Assert.Null(photo.getSignImageData(id));

            PhotoMastDS ds = new PhotoMastDS();
            DataRow sign = Db.NewRow(ds.Tables["PhotoMast"], "PhotoMastID");
            sign["PartyMastId"] = id;
            sign["ImageCode"] = "S";
            sign["ImageData"] = new byte[] { 7 };
            ds.Tables["PhotoMast"].Rows.Add(sign);
            Assert.True(photo.insert(ds, new ErrorData()));
            Assert.Equal(2, Rows(photo.getPhotoMastList("PartyMastId = '" + id + "'")).Length);
            string signId = sign["PhotoMastID"].ToString();
            ds = new PhotoMastDS();
            photo.fillByID(ds, signId);
            ds.Tables["PhotoMast"].Rows[0]["ImageData"] = new byte[] { 9 };
            Assert.True(photo.update(ds, new ErrorData()));
            Assert.Equal(new byte[] { 9 }, photo.getSignImageData(id));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM PhotoLog WHERE FactId = '" + signId + "' AND xmlds LIKE '%PhotoMast%'"));
            Assert.True(photo.delete(ds, new ErrorData()));
            Assert.False(photo.isSignExists(id));
        }

        [Fact]
        public void DayEndListsTheAccountsWhoseHeadsNeedPhotoAndSign()
        {
            string head = Db.Id(), id = Insert(NewParty("DAY END"));
            Db.Execute("INSERT INTO AcConfig (ConfigMastID, AcMastID, NumValue) VALUES ('#CM741', '" + head + "', 1)");
            Db.Execute("INSERT INTO AcMast (AcMastID, AcParentId, Type, PartyMastId, LocID, AcOpenDt, Account) VALUES ('"
                + Db.Id() + "', '" + head + "', 3, '" + id + "', '#L1', '" + today + "', 'S1')");
            DataRow row = Rows(new PhotoMast().getDayEndAcListOfPhotoSignValidating("#L1", today)).Single(r => r["PartyMastId"].ToString() == id);
            Assert.Equal("S1", row["Account"]);
        }

        [Fact]
        public void CommonAddressIsMaintainedAndPushedIntoItsPartiesAndAddresses()
        {
            string refName = "REF " + Db.Code();
            Func<ComAddMastDS> newAddress = () =>
            {
                ComAddMastDS c = new ComAddMastDS();
                DataRow m = Db.NewRow(c.Tables["ComAddMast"], "ComAddMastID");
                m["RefName"] = refName;
                m["Add1"] = "OLD ROAD";
                c.Tables["ComAddMast"].Rows.Add(m);
                DataRow k = Db.NewRow(c.Tables["ComAddMastK"], "ComAddMastKID");
                k["ComAddMastID"] = m["ComAddMastID"];
                c.Tables["ComAddMastK"].Rows.Add(k);
                return c;
            };
            ComAddMastDS ds = newAddress();
            string id = ds.Tables["ComAddMast"].Rows[0]["ComAddMastID"].ToString();
            ComAddMast comAddMast = new ComAddMast();
            Assert.True(comAddMast.insert(ds, new ErrorData()));
            Assert.Equal("DUPLICATE REF.NAME", Assert.Throws<Exception>(() => comAddMast.insert(newAddress(), new ErrorData())).Message);

            PartyMastDS a = NewParty("BY PARTY");
            a.Tables["PartyMast"].Rows[0]["ComAddMastID"] = id;
            string partyA = Insert(a);
            PartyMastDS b = NewParty("BY ADDRESS");
            string partyB = Id(b);
            DataRow ca = Child(b, "Address", partyB, "AddcategoryId", "#CA");
            ca["ComAddMastID"] = id;
            Child(b, "AddressK", partyB, "AddressId", ca["AddressId"]);
            Insert(b);

            ds = new ComAddMastDS();
            comAddMast.fillByID(ds, id);
            ds.Tables["ComAddMast"].Rows[0]["Add1"] = "ST. MARY'S ROAD";
            ds.Tables["ComAddMastK"].Rows[0]["Add1K"] = "ADD1K";
            Assert.True(comAddMast.update(ds, new ErrorData()));
            Assert.Equal("ST. MARY'S ROAD", Db.Scalar("SELECT Add1 FROM PartyMast WHERE PartyMastId = '" + partyA + "'"));
            Assert.Equal("ADD1K", Db.Scalar("SELECT Add1K FROM PartyMastK WHERE PartyMastId = '" + partyA + "'"));
            Assert.Equal("ST. MARY'S ROAD", Db.Scalar("SELECT Add1 FROM Address WHERE PartyMastId = '" + partyA + "'"));
            Assert.Equal("ST. MARY'S ROAD", Db.Scalar("SELECT Add1 FROM Address WHERE AddressId = '" + ca["AddressId"] + "'"));
            Assert.Equal("ADD1K", Db.Scalar("SELECT Add1K FROM AddressK WHERE AddressId = '" + ca["AddressId"] + "'"));
            Assert.Equal("BY ADDRESS STREET", Db.Scalar("SELECT Add1 FROM PartyMast WHERE PartyMastId = '" + partyB + "'"));

            Assert.Single(Rows(comAddMast.getComAddMastListByCondi("ComAddMast.ComAddMastID = '" + id + "'")));
            Assert.Equal("ADD1K", Rows(comAddMast.getComAddMastByComAddMastID(id)).Single()["Add1K"]);
            Assert.True(comAddMast.delete(ds, new ErrorData()));
            Assert.Empty(Rows(comAddMast.getEntityPropery(id)));
        }

        [Fact]
        public void FingerprintsAreMaintainedAndQueried()
        {
            string id = Insert(NewParty("FINGERS"));
            FingerMastDS ds = new FingerMastDS();
            DataRow row = Db.NewRow(ds.Tables["FingerMast"], "FingerMastID");
            row["PartyMastId"] = id;
            row["FingerCode"] = "RT";
            ds.Tables["FingerMast"].Rows.Add(row);
            FingerMast finger = new FingerMast();
            Assert.True(finger.insert(ds, new ErrorData()));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM PhotoLog WHERE FactId = '" + row["FingerMastID"] + "' AND FactTblName = 'FingerMast'"));
            Assert.True(finger.isFingerExists(id));
            Assert.Single(Rows(finger.getFingerMastList("PartyMastId = '" + id + "'")));
            Assert.Equal("RT", Rows(finger.getFingerMastListBySqlCommand("SELECT FingerCode FROM FingerMast WHERE PartyMastId = '" + id + "'")).Single()[0]);

            ds = new FingerMastDS();
            finger.fillByPartyMastID(ds, id);
            ds.Tables["FingerMast"].Rows[0]["FingerCode"] = "LT";
            Assert.True(finger.update(ds, new ErrorData()));
            Assert.Equal("LT", Rows(finger.getFingerMastList("PartyMastId = '" + id + "'")).Single()["FingerCode"]);
            Assert.True(finger.delete(ds, new ErrorData()));
            Assert.False(finger.isFingerExists(id));
        }

        [Fact]
        public void MemberAccountsComeWithTheirBalances()
        {
            string id = Insert(NewParty("SHAREHOLDER")), head = Db.Id(), open = Db.Id(), closed = Db.Id();
            Db.Execute("INSERT INTO AcMast (AcMastID, Name, Type) VALUES ('" + head + "', 'SHARES', 1)");
            Db.Execute("INSERT INTO AcMast (AcMastID, AcParentId, Type, PartyMastId, Account, IsClosed) VALUES ('" + open + "', '" + head + "', 3, '" + id
                + "', 'SH1', 0), ('" + closed + "', '" + head + "', 3, '" + id + "', 'SH2', 1)");
            Db.Execute("INSERT INTO AcMem (AcMemID, AcMastID, PartyMastId, ShareRate) VALUES ('" + Db.Id() + "', '" + open + "', '" + id + "', 10), ('"
                + Db.Id() + "', '" + closed + "', '" + id + "', 10)");
            Db.Execute("INSERT INTO Voucher (VoucherID, AcMastID, AcSubID, Cr, Dr, Dt) VALUES ('" + Db.Id() + "', '" + head + "', '" + open + "', 100, 0, '"
                + today + "'), ('" + Db.Id() + "', '" + head + "', '" + open + "', 0, 30, '" + today + "')");
            DataRow row = Rows(new AcMem().getAcMemBalList(id, today, Settings.locationInfo.yearStartDt)).Single();
            Assert.Equal(70m, row["BAL"]);
            Assert.Equal("SHARES", row["AcParentName"]);
            Assert.Equal(2, Rows(new AcMem().getAcMemBalList(id, today, Settings.locationInfo.yearStartDt, true)).Length);
        }
    }
}
