/*
 * Tests share accounts through ShareMast, ShareStatus and VoucherShare against a test database,
 * and the ShareData utilities on the local machine. Accounts are built as ShareMastDS sets by
 * NewShare, given extra child rows with Add and saved through Open, which asserts that insert
 * succeeded; Row and Only read the results back. Ledger lays down one fixed set of postings that
 * the ledger, status, register and attendance tests read. Withdraw assembles a voucher DataSet by
 * hand for voucherShareTranValidate. The constructor sets the user, location, language and a
 * financial year start of 2024-04-01 before each test, and adds the #L1 LocSec row when it is
 * absent.
 */
using System;
using System.Data;
using System.IO;
using Common;
using Share;
using Share.DS;
using Xunit;

namespace Share.Tests
{
    public class ShareTests
    {
        public ShareTests()
        {
            // xUnit makes a new instance per test, so these Settings are set again before every
            // test.
            Settings.userInfo.userName = "tester";
            Settings.companyInfo.ActivePHID = "#L1";
            Settings.generalSetting.lang = "KN";
            // A year start of 2024-04-01 places the fixed 2024 dates of these tests inside the
            // year and 2024-01-01 before it.
            Settings.locationInfo.yearStartDt = "2024-04-01";
            // The NOT EXISTS guard, which reuses @p0, keeps the insert from clashing when #L1 is
            // already there.
            Db.Execute("INSERT INTO LocSec (LocSecId, Name, brpfix) SELECT @p0, @p1, @p2 WHERE NOT EXISTS (SELECT 1 FROM LocSec WHERE LocSecId = @p0)", "#L1", "Main", "M");
        }

        // A share capital head that numbers its accounts S0001, ...
        private static string ShareHead()
        {
            // A new head on each call, so account numbers under it start again from S0001 in every
            // test.
            string head = Db.Head("Share Capital", "#ACMASSHARECAPITAL");
            Db.Numbering(head, "S");
            return head;
        }

        // A new share account of the party under the head, opened on 2024-06-01 with the opening amount.
        private static ShareMastDS NewShare(string head, string party, decimal opening)
        {
            ShareMastDS ds = new ShareMastDS();
            DataRow ac = Db.NewRow(ds.Tables["AcMast"], "AcMastID");
            // The key is set here from Db.Id, so a caller can read the account id before the
            // account is saved.
            ac["AcMastID"] = Db.Id();
            ac["AcParentId"] = head;
            ac["SecID"] = "#S1";
            ac["PartyMastId"] = party;
            // Every account opens on 2024-06-01, after the year start.
            ac["AcOpenDt"] = new DateTime(2024, 6, 1);
            ds.Tables["AcMast"].Rows.Add(ac);
            // One row each in AcmastK, AcExtra and AcOp, the tables that fillByID later returns
            // beside AcMast.
            foreach (string table in new[] { "AcmastK", "AcExtra", "AcOp" })
            {
                ds.Tables[table].Rows.Add(Db.NewRow(ds.Tables[table], table + "ID"));
            }
            // The opening amount goes in OpAmt and comes back on the saved account as OpCr.
            ds.Tables["AcOp"].Rows[0]["OpAmt"] = opening;
            return ds;
        }

        /// <summary>
        /// Adds a row keyed by the table's ID column from alternating column and value pairs; an
        /// odd count fails on the last name with IndexOutOfRangeException.
        /// </summary>
        private static DataRow Add(ShareMastDS ds, string table, params object[] values)
        {
            DataRow row = Db.NewRow(ds.Tables[table], table + "ID");
            for (int i = 0; i < values.Length; i += 2)
            {
                row[(string)values[i]] = values[i + 1];
            }
            ds.Tables[table].Rows.Add(row);
            return row;
        }

        private static string Open(ShareMastDS ds)
        {
            ErrorData errors = new ErrorData();
            // Inserts through a new ShareMast and asserts success, using the error text as the
            // failure message; the id returned is the one NewShare set.
            Assert.True(new ShareMast().insert(ds, errors), Messages(errors));
            return ds.Tables["AcMast"].Rows[0]["AcMastID"].ToString();
        }

        private static DataRow Row(string sql)
        {
            // First row of the first table the query returns; a query that finds no row makes the
            // indexer throw.
            return new ShareMast().getBySqlCommdString(sql).Tables[0].Rows[0];
        }

        /// <summary>
        /// Each error as Code:Message followed by |, e.g. #CM326:A/c No.S0001|, so tests can match
        /// whole entries exactly or parts with Contains.
        /// </summary>
        private static string Messages(ErrorData errors)
        {
            string text = string.Empty;
            foreach (DataRow row in errors.Tables["Error"].Rows)
            {
                text += row["Code"] + ":" + row["Message"] + "|";
            }
            return text;
        }

        private static DataRow Only(DataSet ds)
        {
            // Fails the test when the first table has no row or more than one.
            Assert.Single(ds.Tables[0].Rows);
            return ds.Tables[0].Rows[0];
        }

        [Fact]
        public void OpeningNumbersTheAccountMarksThePartyAMemberAndLoadsBack()
        {
            string head = ShareHead(), party = Db.Party("Ravi");
            string id = Open(NewShare(head, party, 100));
            ShareMastDS loaded = new ShareMastDS();
            new ShareMast().fillByID(loaded, id);
            DataRow ac = loaded.Tables["AcMast"].Rows[0];
            // The first account under the new head is numbered S0001.
            Assert.Equal("S0001", ac["Account"]);
            Assert.Equal("Ravi", ac["Name"]);
            Assert.Equal(100m, loaded.Tables["AcOp"].Rows[0]["OpCr"]);
            // The AcExtra row's AcSubBaseId is the account itself.
            Assert.Equal(id, loaded.Tables["AcExtra"].Rows[0]["AcSubBaseId"]);
            // Opening also marks the party a member: MemId is the account, MemberNo is its number
            // and MemHdPfix is HS.
            DataRow member = Row("SELECT MemId, MemberNo, MemHdPfix FROM PartyMast WHERE PartyMastId = '" + party + "'");
            Assert.Equal(id, member["MemId"]);
            Assert.Equal("S0001", member["MemberNo"]);
            Assert.Equal("HS", member["MemHdPfix"]);
            // A second account under the same head takes the next number, S0002.
            Assert.Equal("S0002", Row("SELECT Account FROM AcMast WHERE AcMastID = '" + Open(NewShare(head, Db.Party("Uma"), 0)) + "'")["Account"]);
        }

        [Fact]
        public void ModifyingMovesTheMembershipToTheNewParty()
        {
            string head = ShareHead(), first = Db.Party("Ravi"), second = Db.Party("Uma");
            string id = Open(NewShare(head, first, 0));
            ShareMastDS ds = new ShareMastDS();
            new ShareMast().fillByID(ds, id);
            // Only the party is changed on the loaded account.
            ds.Tables["AcMast"].Rows[0]["PartyMastId"] = second;
            ErrorData errors = new ErrorData();
            Assert.True(new ShareMast().update(ds, errors), Messages(errors));
            // The first party's membership is cleared to DBNull, the second party's is set to the
            // account, and the account takes the new party's name.
            Assert.Equal(DBNull.Value, Row("SELECT MemId FROM PartyMast WHERE PartyMastId = '" + first + "'")["MemId"]);
            Assert.Equal(id, Row("SELECT MemId FROM PartyMast WHERE PartyMastId = '" + second + "'")["MemId"]);
            Assert.Equal("Uma", Row("SELECT Name FROM AcMast WHERE AcMastID = '" + id + "'")["Name"]);
        }

        [Fact]
        public void EntryModeSavesANumberedAccountAwaitingAuthorisation()
        {
            string head = ShareHead(), party = Db.Party("Ravi");
            ShareMastDS ds = NewShare(head, party, 0);
            // Entry mode saves the account with T = 1 and numbers it at once, yet the party's
            // MemId stays unset.
            Assert.True(new ShareMast().insertupdateEntryMode(ds, new ErrorData(), EntryEnum.INSERT));
            DataRow ac = Row("SELECT T, Account FROM AcMast WHERE AcMastID = '" + ds.Tables["AcMast"].Rows[0]["AcMastID"] + "'");
            Assert.Equal((short)1, ac["T"]);
            Assert.Equal("S0001", ac["Account"]);
            Assert.Equal(DBNull.Value, Row("SELECT MemId FROM PartyMast WHERE PartyMastId = '" + party + "'")["MemId"]);
        }

        [Fact]
        public void DeletingRemovesTheAccountAndPostAnywaySavesWithoutChecks()
        {
            string head = ShareHead(), party = Db.Party("Ravi");
            string id = Open(NewShare(head, party, 0));
            ShareMastDS ds = new ShareMastDS();
            new ShareMast().fillByID(ds, id);
            // Delete flags the account with R = 1, after which the party has no account under the
            // head.
            Assert.True(new ShareMast().delete(ds, new ErrorData()));
            Assert.Equal((short)1, Row("SELECT R FROM AcMast WHERE AcMastID = '" + id + "'")["R"]);
            Assert.Null(new ShareMast().getAcMastIDByPartyMastID(head, party));

            // With no party the account still saves through postAnyWay, and its Account is an
            // empty string instead of a number.
            ShareMastDS unchecked_ = NewShare(head, null, 0);
            Assert.True(new ShareMast().postAnyWay(unchecked_, EntryEnum.INSERT));
            Assert.Equal(string.Empty, Row("SELECT Account FROM AcMast WHERE AcMastID = '" + unchecked_.Tables["AcMast"].Rows[0]["AcMastID"] + "'")["Account"]);
        }

        [Fact]
        public void BmrNumberAndFingerImpressionAreChecked()
        {
            // A date of 2001-01-01 plus 0 to 7,999 days, with one meeting on it that holds
            // resolution R7.
            string date = new DateTime(2001, 1, 1).AddDays(new Random().Next(8000)).ToString("yyyy-MM-dd"), meeting = Db.Id();
            Db.Insert("MeetingMast", "MeetingMastID, Dt, LocID", meeting, date, "#L1");
            Db.Insert("MeetingRes", "MeetingResID, MeetingMastId, Resolno", Db.Id(), meeting, "R7");
            ShareMast share = new ShareMast();
            // R7 is valid on the meeting's date and R8 is not; on the next day, which has no
            // meeting, R8 is accepted.
            Assert.True(share.validateBMRNumber(date, "R7"));
            Assert.False(share.validateBMRNumber(date, "R8"));
            Assert.True(share.validateBMRNumber(DateTime.Parse(date).AddDays(1).ToString("yyyy-MM-dd"), "R8"));

            string head = ShareHead(), party = Db.Party("Ravi");
            // The check passes until the head has an AcConfig #CM808 value of 1; after that it
            // fails with Finger Impression Not found until the party has a FingerMast row.
            Assert.True(share.ValidateFingerImpressionRequired(party, head, new ErrorData()));
            Db.Insert("AcConfig", "ConfigMastID, AcMastID, NumValue", "#CM808", head, 1);
            ErrorData errors = new ErrorData();
            Assert.False(share.ValidateFingerImpressionRequired(party, head, errors));
            Assert.Contains("Finger Impression Not found", Messages(errors));
            Db.Insert("FingerMast", "FingerMastID, PartyMastId", Db.Id(), party);
            Assert.True(share.ValidateFingerImpressionRequired(party, head, new ErrorData()));
        }

        [Fact]
        public void AccountsAreLookedUpAndListed()
        {
            string head = ShareHead(), party = Db.Party("Ravi"), village = Db.Place("Bilikere");
            // The party's VillageId is the place whose name getPlaceByAcMastId returns.
            Db.Execute("UPDATE PartyMast SET VillageId = @p0 WHERE PartyMastId = @p1", village, party);
            string id = Open(NewShare(head, party, 0));
            ShareMast share = new ShareMast();
            // Each lookup is filtered to the one account and must yield exactly one row.
            Assert.Equal(id, share.getAcMastIDByPartyMastID(head, party));
            Assert.Equal(head, Only(share.getEntityproperty(id))["AcParentId"]);
            Assert.Equal("Bilikere", Only(share.getPlaceByAcMastId(id))["PlaceName"]);
            Assert.Equal("S0001", Only(share.shareListByCondi("AcMastId = '" + id + "'"))["Account"]);
            DataRow detail = Only(share.getShareMastAllDetail("ShareViewAll.AcMastId = '" + id + "'"));
            Assert.Equal(Row("SELECT PartyNo FROM PartyMast WHERE PartyMastId = '" + party + "'")["PartyNo"], detail["PartyNo"]);
        }

        [Fact]
        public void NomineesAreSavedAndListed()
        {
            string head = ShareHead(), party = Db.Party("Ravi"), wife = Db.Party("Uma"), relation = Db.Id();
            // The same id is the relation in both AllMast and Relation, each named Wife.
            Db.Insert("AllMast", "AllMastId, Name", relation, "Wife");
            Db.Insert("Relation", "RelationID, Name", relation, "Wife");
            ShareMastDS ds = NewShare(head, party, 0);
            Add(ds, "Nominee", "PartyMastId", wife, "Name", "Uma", "RelationID", relation);
            // A nominee with an empty name; each list below returns a single row, so this one
            // never appears.
            Add(ds, "Nominee", "Name", "");
            string id = Open(ds);
            ShareMast share = new ShareMast();
            Assert.Equal("Wife", Only(share.getNominee(id))["RelationName"]);
            Assert.Equal("Wife", Only(share.getNomineeList("Nominee.AcmastId = '" + id + "'"))["RelationName"]);
            Assert.Equal(Row("SELECT PartyNo FROM PartyMast WHERE PartyMastId = '" + wife + "'")["PartyNo"], Only(share.getNomineePartyNoByAcMastID(id))["PartyNo"]);
            Assert.Equal("Uma", Only(share.getMemNomineeListByPartyMastId(party))["Name"]);
            Assert.Equal("Uma", Only(share.getNonMemNomineeListByPartyMastId(party, head))["Name"]);
            // The wife has no nominees of her own, so the lookup gives null rather than an empty
            // set.
            Assert.Null(share.getMemNomineeListByPartyMastId(wife));
            Assert.Equal("Uma", Only(share.getShareMastAllDetail("ShareViewAll.AcMastId = '" + id + "'", true))["NomineeName"]);
            DataSet list = share.shareListByCondi("AcMastId = '" + id + "'");
            // fillNominee adds the nominee's relation to the listed account row.
            share.fillNominee(list, id);
            Assert.Equal("Wife", list.Tables[0].Rows[0]["NomineeRelation"]);
        }

        [Fact]
        public void JointHoldersAreSavedWithTheirAddressAndDesignation()
        {
            string head = ShareHead(), party = Db.Party("Ravi"), holder = Db.Party("Uma"), designation = Db.Id();
            Db.Insert("Designation", "DesignationID, Name", designation, "Secretary");
            ShareMastDS ds = NewShare(head, party, 0);
            Add(ds, "AcMem", "PartyMastId", holder, "DesignationId", designation);
            // A joint holder with an empty party id, which no list returns.
            Add(ds, "AcMem", "PartyMastId", "");
            string id = Open(ds);
            ShareMast share = new ShareMast();
            Assert.Equal(holder, Only(share.getAcMem(id))["PartyMastId"]);
            Assert.Contains("Hunsur Bilikere-571105", (string)Only(share.getAcMemListByAcmastID(id))["Address"]);
            Assert.Equal("Uma", Only(share.getAcMemByAcmastID(id))["Name"]);
            Assert.Equal("Uma", Only(share.getAcMemPartyNoAndNameValuelistByAcMastID(id))["Name"]);
            Assert.Equal("Secretary", Only(share.getAccountOperatorList("AcMem.AcmastId = '" + id + "'"))["DesignationName"]);
            // An account with no joint holder gives its own party's name from getAcMemByAcmastID.
            Assert.Equal("Ravi", Only(share.getAcMemByAcmastID(Open(NewShare(head, Db.Party("Ravi"), 0))))["Name"]);
        }
        // A share account (opening 100) with 50 paid on 2024-06-10, 20 withdrawn on 2024-07-20 and a
        // dividend of 5 on 2024-08-01 in the dividend ledger; also a share fee of 10 on 2024-06-10.
        private static string Ledger(out string head, out string dividend, out string party)
        {
            head = ShareHead();
            party = Db.Party("Ravi");
            dividend = Db.Head("Dividend", "#ACMASDIVIDEND");
            // The dividend head is marked with AcActId #DIVIDEND.
            Db.Execute("UPDATE AcMast SET AcActId = @p0 WHERE AcMastID = @p1", "#DIVIDEND", dividend);
            string id = Open(NewShare(head, party, 100));
            // Db.Post takes the date, the ledger, the share head, the account, the credit, the
            // debit and then two ids; the balance is 150 from 2024-06-10 and 100 + 50 - 20 = 130
            // from 2024-07-20.
            Db.Post("2024-06-10", head, head, id, 50, 0, "#PRINCIPLE", "#SHRECEIPT");
            // The fee of 10 goes to the Share Fee ledger, though it is posted against the share
            // account.
            Db.Post("2024-06-10", Db.Head("Share Fee", "#ACMASINCOME"), head, id, 10, 0, "#SHAREFEE", "#SHRECEIPT");
            Db.Post("2024-07-20", head, head, id, 0, 20, "#PRINCIPLE", "#SHPAY");
            Db.Post("2024-08-01", dividend, head, id, 5, 0, "#DIVIDEND", "#DIVIDEND");
            return id;
        }

        [Fact]
        public void LedgersListTheShareAndDividendLines()
        {
            string head, dividend, party, id = Ledger(out head, out dividend, out party);
            ShareStatus status = new ShareStatus();
            // The payment of 50 and the withdrawal of 20 are the two principal lines.
            Assert.Equal(2, status.getSharePrincipleSummerisedTransactions("VoShareDetPr.AcSubId = '" + id + "'").Tables[0].Rows.Count);
            Assert.Equal(5m, Only(status.getShareDividendTransactions("VoShareDetOtr.AcSubId = '" + id + "'"))["Cr"]);
            Assert.Equal(2, status.getShareAcTransaction(head, id, "2024-04-01", "2025-03-31", "").Tables[0].Rows.Count);
            // From 2024-07-01 the opening is 150, the opening 100 plus June's 50, and the only
            // debit is July's 20.
            DataRow line = Only(status.getShareMultiAcSubLedger("2024-07-01", "2025-03-31", "#ALL", "#ALL", "ShareViewAll.AcMastId = '" + id + "'", "2024-04-01"));
            Assert.Equal(150m, line["OPBAL"]);
            Assert.Equal(20m, line["DR"]);
            // One row each for June and July: June's credit of 50 on the 10th shows in Bal16Cr,
            // while July's debit of 20 on the 20th shows in BalMonthEndDr and not in Bal16Dr.
            DataTable quarters = status.getShare16OrMonthEndTotDrCrMonthWise(head, id, "2024-04-01", "2025-03-31").Tables[0];
            Assert.Equal(2, quarters.Rows.Count);
            Assert.Equal(50m, quarters.Rows[0]["Bal16Cr"]);
            Assert.Equal(0m, quarters.Rows[1]["Bal16Dr"]);
            Assert.Equal(20m, quarters.Rows[1]["BalMonthEndDr"]);
        }

        [Fact]
        public void StatusListsGiveTheBalanceAsAtTheDate()
        {
            string head, dividend, party, id = Ledger(out head, out dividend, out party);
            // A savings account numbered 7 for the same party becomes the share account's deposit
            // account and lists as A007.
            string sb = Db.Account(Db.Head("Savings", "#ACMASSB"), 7, "Ravi", party);
            Db.Execute("UPDATE AcExtra SET DpAcmastId = @p0 WHERE AcMastID = @p1", sb, id);
            ShareStatus status = new ShareStatus();
            string cond = "ShareViewAll.AcMastId = '" + id + "'";
            // At 2024-06-30 the balance is 150 and the last voucher date is 2024-06-10.
            DataRow june = Only(status.getShareMastStatusByCondi(cond, "LEDGBALANCE.BAL > 0", "2024-06-30", "", "2024-04-01"));
            Assert.Equal(150m, june["BAL"]);
            Assert.Equal(new DateTime(2024, 6, 10), june["VoucherDt"]);
            // At 2024-08-31 the balance is 130 after the withdrawal; the dividend of 5 is not part
            // of it, so a filter of BAL > 150 leaves no row.
            Assert.Equal(130m, Only(status.getShareMastStatusByCondi(cond, "#ALL", "2024-08-31", "", true, "2024-04-01"))["BAL"]);
            Assert.Empty(status.getShareMastStatusByCondi(cond, "LEDGBALANCE.BAL > 150", "2024-08-31", "", "2024-04-01").Tables[0].Rows);
            Assert.Equal("A007", Only(status.getShareMastStatusWithConDepositByCondi(cond, "#ALL", "2024-08-31", "", "2024-04-01"))["DpAccount"]);
            // At 2024-05-31 only the opening 100 stands.
            Assert.Equal(100m, Only(status.getShareBalanceStatus("AcSubALL.AcMastId = '" + id + "'", "2024-05-31", "LEDGBALANCE.BAL = 100", ""))["BAL"]);
            DataTable elements = status.getShareElementStatusByCondi(cond, "#ALL", "", "2024-08-31", "2024-04-01").Tables[0];
            // LINKBAL sums to 15, the fee of 10 plus the dividend of 5, and BAL sums to 260, twice
            // the balance of 130.
            Assert.Equal(15m, elements.Compute("SUM(LINKBAL)", ""));
            Assert.Equal(260m, elements.Compute("SUM(BAL)", ""));
        }

        [Fact]
        public void AddressListsGiveTheMembersWithTheirBalanceAndAttendance()
        {
            string head, dividend, party, id = Ledger(out head, out dividend, out party), gb = Db.Id();
            // The party gets a #PA address and is given it as its communication address.
            Db.Insert("Address", "AddressId, PartyMastId, AddcategoryId, Name, Add1", Db.Id(), party, "#PA", "Ravi", "Main Road");
            Db.Execute("UPDATE PartyMast SET ComAddressId = @p0 WHERE PartyMastId = @p1", "#PA", party);
            Db.Insert("GBAtndMast", "GBAtndMastID, GBDt", gb, "2024-09-15");
            Db.Insert("GBAtndDet", "GBAtndDetID, GBAtndMastId, AcmastId, IsPresent", Db.Id(), gb, id, 1);
            ShareStatus status = new ShareStatus();
            string cond = "ShareViewAll.AcMastId = '" + id + "'";
            DataRow all = Only(status.getShareAddQueryByCondi(cond, "#ALL", "#ALL", "", "#CA"));
            Assert.Equal("Main Road", all["Add1"]);
            // With no balance or date filter the balance is 130; limited to vouchers up to
            // 2024-06-30 it is 150.
            Assert.Equal(130m, all["BAL"]);
            Assert.Equal(150m, Only(status.getShareAddQueryByCondi(cond, "BAL.bal > 0", "ACSUBSUM.Dt <= '2024-06-30'", "", "#PA"))["BAL"]);
            // The September meeting the member attended is listed with the balance of 130.
            DataRow attended = Only(status.getShareAddQueryWithGBAttandanceByCondi(cond, "2024-09-01", "2024-09-30"));
            Assert.Equal(1, Convert.ToInt32(attended["Ispresent"]));
            Assert.Equal(130m, attended["BAL"]);
        }

        [Fact]
        public void AttendanceListTakesOnlyTheMeetingsWithinItsDates()
        {
            string head, dividend, party, id = Ledger(out head, out dividend, out party), before = Db.Id(), within = Db.Id();
            // An August meeting marked present and a September meeting marked absent; only the
            // latter falls within 2024-09-01 to 2024-09-30, so the row shows absent on 2024-09-15.
            Db.Insert("GBAtndMast", "GBAtndMastID, GBDt", before, "2024-08-15");
            Db.Insert("GBAtndDet", "GBAtndDetID, GBAtndMastId, AcmastId, IsPresent", Db.Id(), before, id, 1);
            Db.Insert("GBAtndMast", "GBAtndMastID, GBDt", within, "2024-09-15");
            Db.Insert("GBAtndDet", "GBAtndDetID, GBAtndMastId, AcmastId, IsPresent", Db.Id(), within, id, 0);
            DataRow row = Only(new ShareStatus().getShareAddQueryWithGBAttandanceByCondi("ShareViewAll.AcMastId = '" + id + "'", "2024-09-01", "2024-09-30"));
            Assert.Equal(0, Convert.ToInt32(row["Ispresent"]));
            Assert.Equal(new DateTime(2024, 9, 15), row["GBDt"]);
        }

        [Fact]
        public void ActiveMembersHoldAnotherAccountWithABalance()
        {
            string head, dividend, party, id = Ledger(out head, out dividend, out party);
            // Uma's account holds 10 and she has nothing else; Ravi also has a savings account
            // with 40 posted on 2024-06-15.
            string idle = Open(NewShare(head, Db.Party("Uma"), 10)), savings = Db.Head("Savings", "#ACMASSB");
            Db.Post("2024-06-15", savings, savings, Db.Account(savings, 8, "Ravi", party), 40, 0, null, null);
            ShareStatus status = new ShareStatus();
            string cond = "ShareViewAll.AcParentId = '" + head + "'";
            // Ravi holds another account with a balance and is active; Uma is not, though her
            // share balance of 10 passes BAL > 0.
            Assert.Equal(id, Only(status.getActiveMembersList(cond, "#ALL", "2024-08-31", "2024-04-01", ""))["AcMastId"]);
            Assert.Equal(idle, Only(status.getNonActiveMembersList(cond, "LEDGBALANCE.BAL > 0", "2024-08-31", "2024-04-01", ""))["AcMastId"]);
        }

        [Fact]
        public void RegistersTotalShareCreditAndDividendInput()
        {
            string head, dividend, party, id = Ledger(out head, out dividend, out party);
            ShareStatus status = new ShareStatus();
            DataTable register = status.getShareRegister("VoShareDetAll.AcSubId = '" + id + "'").Tables[0];
            // Three register lines, whose share fee credits total 10 and whose Cr values total 50.
            Assert.Equal(3, register.Rows.Count);
            Assert.Equal(10m, register.Compute("SUM(ShareFeeCr)", ""));
            Assert.Equal(50m, register.Compute("SUM(Cr)", ""));
            Assert.Equal(50m, Only(status.getShareReceivedRegister("ShareViewAll.AcMastId = '" + id + "'", "2024-04-01", "2025-03-31", ""))["CR"]);
            // getVoShareCr gives the credit total of 50, and 0 when no line matches.
            Assert.Equal(50m, status.getVoShareCr("AcSubId = '" + id + "'"));
            Assert.Equal(0m, status.getVoShareCr("AcSubId = 'none'"));
            DataRow input = Only(status.getShareAcStatusForDividend("AcSub.AcMastId = '" + id + "'", "2024-08-31", "LEDGBALANCE.BAL > 0", "", "2024-04-01"));
            // The dividend input carries the balance of 130 at 2024-08-31.
            Assert.Equal(130m, input["BAL"]);
        }

        // Checks a share voucher that takes dr out of the account under the transaction type, with any further lines.
        private static bool Withdraw(string head, string id, string bill, decimal dr, string type, ErrorData errors, params object[][] lines)
        {
            DataSet ds = new DataSet();
            // Only the tables the validation reads are built: one BillMast row with form type 1
            // and one Vomast row V1 of the given type.
            ds.Tables.Add("BillMast").Columns.Add("VoFormType");
            ds.Tables["BillMast"].Rows.Add("1");
            ds.Tables.Add("Vomast").Columns.AddRange(new[] { new DataColumn("VoMastId"), new DataColumn("VoTrTypeId") });
            ds.Tables["Vomast"].Rows.Add("V1", type);
            DataTable det = ds.Tables.Add("VoShareDet");
            det.Columns.Add("Cr", typeof(decimal));
            det.Columns.Add("Dr", typeof(decimal));
            foreach (string column in new[] { "AcmastId", "AcHeadId", "AcSubId", "Billmastid", "LocId", "SecId", "VoMastId" })
            {
                det.Columns.Add(column);
            }
            det.Columns.Add("R", typeof(short));
            // The share line takes dr out of the account and a cash line credits the same amount;
            // any further line must give the same ten values in this column order.
            det.Rows.Add(0m, dr, head, head, id, bill, "#L1", "#S1", "V1", 0);
            det.Rows.Add(dr, 0m, "CASH", "CASH", "CASH", bill, "#L1", "#S1", "V1", 0);
            foreach (object[] line in lines)
            {
                det.Rows.Add(line);
            }
            // The result says whether the voucher passes; messages go into errors, which a caller
            // may reuse across calls.
            return new VoucherShare().voucherShareTranValidate(ds, null, EntryEnum.INSERT, errors);
        }

        [Fact]
        public void AShareVoucherMustCloseToNothingOrKeepTheBalance()
        {
            string head = ShareHead(), id = Open(NewShare(head, Db.Party("Ravi"), 100));
            // A saved close of 30 under its own bill leaves 70 of the opening 100.
            string saved = Db.Post("2024-06-10", head, head, id, 0, 30, "#PRINCIPLE", "#ACCLOSE");
            ErrorData errors = new ErrorData();
            // A close of exactly 70 clears the account; under the saved bill, whose own 30 is not
            // counted against it, 100 is the clearing amount; a payment of 70 equals the balance.
            Assert.True(Withdraw(head, id, Db.Id(), 70, "#ACCLOSE", errors));
            Assert.True(Withdraw(head, id, saved, 100, "#ACCLOSE", errors));
            Assert.True(Withdraw(head, id, Db.Id(), 70, "#SHPAY", errors));
            Assert.Equal(0, errors.Tables["Error"].Rows.Count);
            // A close of 60 would leave 10, so it is refused with code #CM326 naming the account.
            Assert.False(Withdraw(head, id, Db.Id(), 60, "#ACCLOSE", errors));
            Assert.Equal("#CM326:A/c No.S0001|", Messages(errors));
            errors = new ErrorData();
            // A payment of 71 is one more than the balance of 70.
            Assert.False(Withdraw(head, id, Db.Id(), 71, "#SHPAY", errors));
            Assert.Contains("Transaction Amount Greater than Balance is not valid Share A/c No.S0001", Messages(errors));
        }

        [Fact]
        public void AShareLineWithoutItsVoucherMasterIsNotHeldToTheCloseBeforeIt()
        {
            // The closed account opens with 20 and the other with 100; the extra line takes 30
            // from the other account under voucher V2, which has no Vomast row.
            string head = ShareHead(), id = Open(NewShare(head, Db.Party("Ravi"), 20)), other = Open(NewShare(head, Db.Party("Uma"), 100));
            string bill = Db.Id();
            ErrorData errors = new ErrorData();
            // The summary takes the lines by their amounts, so the closed account's comes first.
            Assert.True(Withdraw(head, id, bill, 20, "#ACCLOSE", errors, new object[] { 0m, 30m, head, head, other, bill, "#L1", "#S1", "V2", 0 }), Messages(errors));
        }

        [Fact]
        public void ValidationNamesEachMissingOrWrongField()
        {
            string head = ShareHead();
            // An account with no party, blank location and section, and a date of tomorrow must
            // draw each listed message.
            ShareMastDS blank = NewShare(head, null, 0);
            DataRow ac = blank.Tables["AcMast"].Rows[0];
            ac["LocID"] = "";
            ac["SecID"] = "";
            ac["AcOpenDt"] = DateTime.Today.AddDays(1);
            ErrorData errors = new ErrorData();
            Assert.False(new ShareMast().insert(blank, errors));
            foreach (string message in new[] { "Select Location", "Select Section", "Select/Enter Customer ID.Number", "Name is Blank", "Future Date Master entry" })
            {
                Assert.Contains(message, Messages(errors));
            }

            // A May 2024 date from the 10th to the 27th, for the meeting with resolution R7.
            string party = Db.Party("Ravi"), date = "2024-05-" + new Random().Next(10, 28), meeting = Db.Id(), demand = Db.Id();
            // The party already holds an account under the head, and the next insert repeats it.
            string id = Open(NewShare(head, party, 0));
            Db.Insert("MeetingMast", "MeetingMastID, Dt, LocID", meeting, date, "#L1");
            Db.Insert("MeetingRes", "MeetingResID, MeetingMastId, Resolno", Db.Id(), meeting, "R7");
            Db.Insert("AcConfig", "ConfigMastID, AcMastID, NumValue", "#CM808", head, 1);
            // A pay demand whose organisation is a fresh id.
            Db.Insert("PaySalDmdMast", "PaySalDmdMastID, PayOrgMastID", demand, Db.Id());
            // The second account breaks one rule per message: a second membership, isFromCenter,
            // an opening before the year start, R8 on a date that has only R7, the party as its
            // own nominee, the pledged demand, and no finger impression under #CM808.
            ShareMastDS wrong = NewShare(head, party, 0);
            wrong.Tables["AcMast"].Rows[0]["isFromCenter"] = 1;
            wrong.Tables["AcMast"].Rows[0]["AcOpenDt"] = new DateTime(2024, 1, 1);
            wrong.Tables["AcExtra"].Rows[0]["BmrDt"] = DateTime.Parse(date);
            wrong.Tables["AcExtra"].Rows[0]["BmrNo"] = "R8";
            Add(wrong, "Nominee", "PartyMastId", party, "Name", "Ravi");
            Add(wrong, "PledgeSalary", "PaySalDmdMastID", demand);
            errors = new ErrorData();
            Assert.False(new ShareMast().insert(wrong, errors));
            foreach (string message in new[] { "already a Member", "Get from Other Center", "Back Date Master entry", "Invalid BMR.Number",
                "Nominee Customer ID.No. are same", "Invalid Pay Demand.Ref", "Finger Impression Not found" })
            {
                Assert.Contains(message, Messages(errors));
            }
            // The refused insert leaves the party's first account in place.
            Assert.Equal(id, new ShareMast().getAcMastIDByPartyMastID(head, party));

            // A head with the nominee-mandatory setting, and a party id that names no party.
            string strict = ShareHead();
            Db.Insert("AcConfig", "ConfigMastID, AcMastID, NumValue", ShareHelper.NOMINEE_MANDATORY, strict, 1);
            errors = new ErrorData();
            Assert.False(new ShareMast().insert(NewShare(strict, Db.Id(), 0), errors));
            Assert.Contains("Customer ID.Number not found", Messages(errors));
            Assert.Contains("Nominee Mandatory", Messages(errors));
        }
    }

    public class ShareDataTests
    {
        [Fact]
        public void UtilitiesCheckNumbersLogRunCommandsAndMarkInstances()
        {
            // IsNumRegex gives the number, or -1 for text that is not a number; IsNumeric refuses
            // a decimal point.
            Assert.Equal(-12, ShareData.IsNumRegex("-12"));
            Assert.Equal(-1, ShareData.IsNumRegex("12a"));
            Assert.True(ShareData.IsNumeric("42"));
            Assert.False(ShareData.IsNumeric("4.2"));

            // A new log in the temp folder: WriteLog's later entry comes before LogEvent's earlier
            // one in the text.
            string log = Path.Combine(Path.GetTempPath(), Db.Id() + ".log");
            ShareData.LogEvent(log, "first");
            ShareData.WriteLog(log, "second");
            string text = File.ReadAllText(log);
            Assert.True(text.IndexOf("second") < text.IndexOf("first"));
            // Once the log has grown to 5,000,000 bytes, the next LogEvent leaves a .bak file
            // beside it and the log holds the new entry.
            File.WriteAllBytes(log, new byte[5000000]);
            ShareData.LogEvent(log, "third");
            Assert.True(File.Exists(log + ".bak"));
            Assert.Contains("third", File.ReadAllText(log));

            string mark = "share-" + Db.Id();
            // The first instance's check on a thread of its own, so that no trace of its mutex stays on
            // this stack when the collector runs.
            bool running = true;
            // The first check on a fresh name gives false.
            System.Threading.Thread first = new System.Threading.Thread(() => running = ShareData.GetRunningProcessByMutex(mark));
            first.Start();
            first.Join();
            Assert.False(running);
            // Two collect-and-finalise rounds let finalizers run on what the first collection
            // found and then collect what those finalizers released; after them the same name
            // gives true.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.True(ShareData.GetRunningProcessByMutex(mark));

            // A copy of /bin/sleep under a random name, so the only process CloseProcess can find
            // by that file name is this one.
            string sleeper = Path.Combine(Path.GetTempPath(), "shr" + Db.Code());
            File.Copy("/bin/sleep", sleeper);
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(sleeper, "30");
            // CloseProcess ends it and reports true, the process exits within 5 seconds, and a
            // second call finds nothing and reports false.
            Assert.True(ShareData.CloseProcess(Path.GetFileName(sleeper)));
            Assert.True(process.WaitForExit(5000));
            Assert.False(ShareData.CloseProcess(Path.GetFileName(sleeper)));
            File.Delete(sleeper);

            // Last: under Mono a child just killed (here Cmd's shell) is listed until Mono reaps it, and
            // CloseProcess's walk throws when it meets it then.
            Assert.Contains("hello share", ShareData.Cmd(new[] { "echo hello share" }));
            // More on standard error than its pipe holds, which Cmd does not return.
            string noisy = null;
            // A background thread with a 20-second join bounds the test if Cmd blocks; the second
            // command must still run, so its output comes back.
            System.Threading.Thread run = new System.Threading.Thread(() => noisy = ShareData.Cmd(new[] { "head -c 200000 /dev/zero >&2", "echo after" })) { IsBackground = true };
            run.Start();
            Assert.True(run.Join(20000));
            Assert.Contains("after", noisy);
        }
    }
}
