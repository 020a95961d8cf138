/*
 * Tests the insurance enrolment objects against a live database. Each test builds an insurance
 * head with its own number series, an insured party with a savings account, and an enrolment data
 * set. It saves the data set through the business object, then checks the numbering, the listings,
 * the export rows and the refusals. Premiums are written straight into the tables with Db.Post, so
 * the exports have something to list. Every row gets a fresh id, so tests see each other's data
 * only through the shared settings and the configuration row that one test sets.
 */
using System;
using System.Data;
using System.Data.Common;
using Common;
using Share;
using Share.DAL;
using Share.DS;
using Xunit;

namespace Share.Tests
{
    public class InsuranceTests
    {
        /// <summary>
        /// xUnit creates an instance for every test, so these static settings are set again before
        /// each one; because they are process-wide, they are the same for every test here.
        /// </summary>
        public InsuranceTests()
        {
            Settings.userInfo.userName = "tester";
            Settings.companyInfo.ActivePHID = "#L1";
            Settings.generalSetting.lang = "KN";
        }

        // An insurance head numbered P0001, ...
        private static string InsuranceHead(string act)
        {
            string head = Db.Head("Insurance", "#ACMASINSURANCE");
            // The act code is the only thing that sets one scheme's head apart from another's in
            // these tests.
            Db.Execute("UPDATE AcMast SET AcActId = @p0 WHERE AcMastID = @p1", act, head);
            // The head gets its own four-digit P series, so the first enrolment under it is
            // expected to be P0001, and tests never compete for the same numbers.
            Db.Numbering(head, "P");
            return head;
        }

        // A party with its ids and an SB account (its id in sb).
        private static string Insured(string name, out string sb)
        {
            string party = Db.Party(name);
            // The birth date, sex and e-mail are filled because the exports read them; the birth
            // date comes back as day/month/year in one export and as eight digits in the other.
            Db.Execute("UPDATE PartyMast SET BirthDt = @p0, Sex = @p1, Email = @p2 WHERE PartyMastId = @p3", "1980-02-03", "M", "a@b.in", party);
            Db.Insert("PartyExtra", "PartyExtraID, PartyMastId, AadharIdNo", Db.Id(), party, "123412341234");
            // The savings account is number 9 under a head of its own, so its code is A009. Its
            // party link is what the mismatch check compares with the enrolment's party.
            sb = Db.Account(Db.Head("Savings", "#ACMASSB"), 9, name, party);
            return party;
        }

        private static T Enrolment<T>(T ds, string head, string party, string sb) where T : DataSet
        {
            // The enrolment account is a child of the insurance head, tied to the party, with its
            // opening date. Insert is expected to fill in its number.
            DataRow ac = Db.NewRow(ds.Tables["AcMast"], "AcMastID");
            ac["AcMastID"] = Db.Id();
            ac["AcParentId"] = head;
            ac["SecID"] = "#S1";
            ac["PartyMastId"] = party;
            ac["AcOpenDt"] = new DateTime(2024, 6, 1);
            ds.Tables["AcMast"].Rows.Add(ac);
            // The AcmastK row carries only its id and the columns NewRow fills.
            ds.Tables["AcmastK"].Rows.Add(Db.NewRow(ds.Tables["AcmastK"], "AcmastKID"));
            DataRow extra = Db.NewRow(ds.Tables["AcExtra"], "AcExtraID");
            // DpAcmastId ties the enrolment to a savings account, whose party must match the
            // enrolment's party.
            extra["DpAcmastId"] = sb;
            ds.Tables["AcExtra"].Rows.Add(extra);
            return ds;
        }

        /// <summary>
        /// The enrolment's id is the first AcMast row, the one Enrolment added.
        /// </summary>
        private static string Id(DataSet ds)
        {
            return ds.Tables["AcMast"].Rows[0]["AcMastID"].ToString();
        }

        /// <summary>
        /// Every error row is joined as Code:Message|, so a failed assertion prints every reason
        /// and Contains can match a code and its message together, as in "MISMATCH:...".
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

        [Fact]
        public void PmsbyEnrolmentIsNumberedTiedToTheSbAccountAndListed()
        {
            string sb, head = InsuranceHead("#PMSBY"), party = Insured("Ravi", out sb);
            PMSBYDS ds = Enrolment(new PMSBYDS(), head, party, sb);
            ErrorData errors = new ErrorData();
            // The joined messages are the assertion text, so a refused insert shows why.
            Assert.True(new PMSBY().insert(ds, errors), Messages(errors));
            PMSBY pmsby = new PMSBY();
            // Reading the stored account back shows the head's series numbered it P0001 under the
            // insurance group.
            DataRow ac = pmsby.getentityproperty(Id(ds)).Tables[0].Rows[0];
            Assert.Equal("P0001", ac["Account"]);
            Assert.Equal("#ACMASINSURANCE", ac["AcSuperId"]);
            Assert.Equal("Ravi", ac["Name"]);
            // The list takes a raw SQL filter, so the id is quoted into it.
            Assert.Equal("Ravi", pmsby.getPMSBYInsuranceList("AcMastId = '" + Id(ds) + "'").Tables[0].Rows[0]["Name"]);
            PMSBYDS loaded = new PMSBYDS();
            // Reloading fills every table of the enrolment, including AcExtra with its savings
            // link.
            pmsby.fillByID(loaded, Id(ds));
            Assert.Equal(sb, loaded.Tables["AcExtra"].Rows[0]["DpAcmastId"]);
            // An unchanged reload must pass update's checks; delete must then take it out of the
            // list.
            Assert.True(pmsby.update(loaded, errors), Messages(errors));
            Assert.True(pmsby.delete(loaded, errors));
            Assert.Empty(pmsby.getPMSBYInsuranceList("AcMastId = '" + Id(ds) + "'").Tables[0].Rows);
        }

        [Fact]
        public void PmsbyExportListsEachPremiumAndItsCheckFindsAccountsPaidTwice()
        {
            string sb, head = InsuranceHead("#PMSBY"), party = Insured("Ravi", out sb);
            PMSBYDS ds = Enrolment(new PMSBYDS(), head, party, sb);
            Assert.True(new PMSBY().insert(ds, new ErrorData()));
            // A credit of 12 on the head, with the enrolment as the sub-account, is the premium.
            // No share element line is written.
            string bill = Db.Post("2024-06-05", head, head, Id(ds), 12, 0, null, null);
            string cond = "ACMAST.ACOPENDT >= '2024-06-01' AND ACMAST.ACMASTID = '" + Id(ds) + "'";
            PMSBY pmsby = new PMSBY();
            DataTable export = pmsby.getPMSBYIExportList(cond, "BK1", "IFSC1").Tables[0];
            DataRow row = export.Rows[0];
            Assert.Single(export.Rows);
            // RefNumber is expected to be NIA, then the IFSC argument, then the savings account
            // code: NIA + IFSC1 + A009.
            Assert.Equal("NIAIFSC1A009", row["RefNumber"]);
            Assert.Equal("03/02/1980", row["DOB"]);
            Assert.Equal("05/06/2024", row["TranDate"]);
            Assert.Equal(12m, row["TotalPremium"]);
            Assert.Equal("N", row["DGHFlag"]);
            // One premium passes validation; a second premium for the same account makes the check
            // report that account.
            Assert.Empty(pmsby.getValidatePMSBYIExportList(cond).Tables[0].Rows);
            Db.Post("2024-06-07", head, head, Id(ds), 12, 0, null, null);
            Assert.Equal(Id(ds), pmsby.getValidatePMSBYIExportList(cond).Tables[0].Rows[0]["AcMastId"]);
        }

        [Fact]
        public void PmjjbyExportGivesTheNomineeAndTheBranchIfsc()
        {
            string sb, head = InsuranceHead("#PMJJBY"), party = Insured("Ravi", out sb);
            // The branch IFSC is read from configuration row #CM675 with an empty location, so the
            // test writes a known value there first.
            Db.Execute("UPDATE ConfigMast SET StrValue = @p0 WHERE ConfigMastID = @p1 AND LocID = @p2", "KARB0000001", "#CM675", "");
            PMSBYDS ds = Enrolment(new PMSBYDS(), head, party, sb);
            DataRow nominee = Db.NewRow(ds.Tables["Nominee"], "NomineeID");
            nominee["Name"] = "Uma";
            // The #WIFE relation is expected to come out as relation code 2 in the export.
            nominee["RelationID"] = "#WIFE";
            ds.Tables["Nominee"].Rows.Add(nominee);
            Assert.True(new PMSBY().insert(ds, new ErrorData()));
            Db.Post("2024-06-05", head, head, Id(ds), 330, 0, null, null);
            // The second argument is not expected to matter, since the IFSC comes from the
            // configuration row set above.
            DataRow row = new PMSBY().getPMJJExportList("ACMAST.ACMASTID = '" + Id(ds) + "'", "IGNORED").Tables[0].Rows[0];
            Assert.Equal("KARB0000001", row["BankIFSC"]);
            // This export writes dates as yyyyMMdd, and the account's opening date is given as the
            // date of joining.
            Assert.Equal("19800203", row["DOB"]);
            Assert.Equal("20240601", row["DOJ"]);
            Assert.Equal("Uma", row["NomineeName"]);
            Assert.Equal(2, Convert.ToInt32(row["NomineeRelation"]));
        }

        [Fact]
        public void PmjjbyExportLeavesOutDeletedPremiums()
        {
            string sb, head = InsuranceHead("#PMJJBY"), party = Insured("Ravi", out sb);
            PMSBYDS ds = Enrolment(new PMSBYDS(), head, party, sb);
            Assert.True(new PMSBY().insert(ds, new ErrorData()));
            Db.Post("2024-06-05", head, head, Id(ds), 330, 0, null, null);
            // A second premium whose voucher is marked R = 1 must be left out, so only one row
            // remains.
            Db.Execute("UPDATE Voucher SET R = 1 WHERE BillMastID = @p0", Db.Post("2024-06-06", head, head, Id(ds), 330, 0, null, null));
            Assert.Single(new PMSBY().getPMJJExportList("ACMAST.ACMASTID = '" + Id(ds) + "'", "IGNORED").Tables[0].Rows);
        }

        [Fact]
        public void PmjjbyExportGivesOnlyTheCurrentNominee()
        {
            string sb, head = InsuranceHead("#PMJJBY"), party = Insured("Ravi", out sb);
            PMSBYDS ds = Enrolment(new PMSBYDS(), head, party, sb);
            DataRow nominee = Db.NewRow(ds.Tables["Nominee"], "NomineeID");
            nominee["Name"] = "Uma";
            ds.Tables["Nominee"].Rows.Add(nominee);
            Assert.True(new PMSBY().insert(ds, new ErrorData()));
            PMSBYDS loaded = new PMSBYDS();
            new PMSBY().fillByID(loaded, Id(ds));
            // The old nominee is deleted and a new one added in the same update; the export must
            // show only the new nominee, once.
            loaded.Tables["Nominee"].Rows[0].Delete();
            nominee = Db.NewRow(loaded.Tables["Nominee"], "NomineeID");
            nominee["Name"] = "Asha";
            loaded.Tables["Nominee"].Rows.Add(nominee);
            ErrorData errors = new ErrorData();
            Assert.True(new PMSBY().update(loaded, errors), Messages(errors));
            Db.Post("2024-06-05", head, head, Id(ds), 330, 0, null, null);
            DataTable export = new PMSBY().getPMJJExportList("ACMAST.ACMASTID = '" + Id(ds) + "'", "IGNORED").Tables[0];
            Assert.Single(export.Rows);
            Assert.Equal("Asha", export.Rows[0]["NomineeName"]);
        }

        [Fact]
        public void PmsbyPostGivesTheRealErrorWithoutAnEnrolmentOrADatabase()
        {
            // With an empty data set, post fails on a missing row, and that
            // IndexOutOfRangeException reaches the caller unchanged.
            Assert.Throws<IndexOutOfRangeException>(() => new PMSBYDB().post(new PMSBYDS(), EntryEnum.New));
            // With the connection string pointed at a closed port, the provider's own DbException
            // must reach the caller.
            Db.Unreachable(() => Assert.ThrowsAny<DbException>(() => new PMSBYDB().post(Enrolment(new PMSBYDS(), "none", "none", "none"), EntryEnum.New)));
        }

        [Fact]
        public void PmsbyRefusesAMismatchedSbAccountANoPartyASecondEnrolmentAndATakenNumber()
        {
            string sb, other, head = InsuranceHead("#PMSBY"), party = Insured("Ravi", out sb);
            Insured("Uma", out other);
            ErrorData errors = new ErrorData();
            // Enrolling with another party's savings account is refused with the MISMATCH code and
            // its message.
            Assert.False(new PMSBY().insert(Enrolment(new PMSBYDS(), head, party, other), errors));
            Assert.Contains("MISMATCH:Main Party  and Connected Deposit Party should be equal", Messages(errors));
            errors = new ErrorData();
            // An enrolment with no party is refused with the prompt to enter the customer.
            Assert.False(new PMSBY().insert(Enrolment(new PMSBYDS(), head, null, sb), errors));
            Assert.Contains("Select/Enter Customer ID.Number", Messages(errors));
            // This ErrorData still holds the two earlier errors, yet the valid enrolment is
            // expected to succeed.
            Assert.True(new PMSBY().insert(Enrolment(new PMSBYDS(), head, party, sb), errors));
            errors = new ErrorData();
            // A second enrolment of the same party and savings account is refused.
            Assert.False(new PMSBY().insert(Enrolment(new PMSBYDS(), head, party, sb), errors));
            Assert.Contains("This Customer already a Insurance Holder", Messages(errors));

            string taken = InsuranceHead("#PMSBY");
            // A row already holding P0001 under a second head takes that series' first number.
            // This refusal is thrown instead of being reported in ErrorData, and its text is
            // matched exactly, double space included.
            Db.Insert("AcMast", "AcMastID, AcParentId, Account", Db.Id(), taken, "P0001");
            Exception refused = Assert.ThrowsAny<Exception>(() => new PMSBY().insert(Enrolment(new PMSBYDS(), taken, party, sb), new ErrorData()));
            Assert.Equal("DUPLICATE  NUMBER: P0001", refused.Message);
        }

        [Fact]
        public void YashaswiniEnrolsAGroupWithItsMembersDroppingBlankLinesAndReportsThem()
        {
            string sb, head = InsuranceHead("#YASHASWINI"), party = Insured("Ravi", out sb);
            // An AddressK row in language KN gives the local name the report shows; the
            // constructor also sets the language to KN.
            Db.Insert("AddressK", "AddressKID, PartyMastId, Lang, NameK", Db.Id(), party, "KN", "Ravi K");
            YashaswiniMastDS ds = Enrolment(new YashaswiniMastDS(), head, party, sb);
            // The group row needs only its id and the NewRow columns; its id is matched later in
            // the list.
            ds.Tables["YashMast"].Rows.Add(Db.NewRow(ds.Tables["YashMast"], "YashMastID"));
            // The blank middle name is a member line left empty, which insert is expected to drop,
            // leaving two members.
            foreach (string name in new[] { "Ravi", "", "Uma" })
            {
                DataRow member = Db.NewRow(ds.Tables["YashMem"], "YashMemID");
                member["Name"] = name;
                member["Amount"] = 250;
                member["AadharIdNo"] = "";
                ds.Tables["YashMem"].Rows.Add(member);
            }
            ErrorData errors = new ErrorData();
            Assert.True(new YashaswiniMast().insert(ds, errors), Messages(errors));
            YashaswiniMast yashaswini = new YashaswiniMast();
            YashaswiniMastDS loaded = new YashaswiniMastDS();
            yashaswini.fillByID(loaded, Id(ds));
            Assert.Equal(2, loaded.Tables["YashMem"].Rows.Count);
            Assert.Equal("P0001", yashaswini.getentityproperty(Id(ds)).Tables[0].Rows[0]["Account"]);
            DataRow listed = yashaswini.getYashaswniniInsuranceList("AcSub.AcMastId = '" + Id(ds) + "'").Tables[0].Rows[0];
            Assert.Equal("Ravi", listed["GroupName"]);
            Assert.Equal(ds.Tables["YashMast"].Rows[0]["YashMastID"], listed["YashMastID"]);
            // One premium of 500 for the whole group.
            string bill = Db.Post("2024-06-05", head, head, Id(ds), 500, 0, null, null);
            DataTable report = yashaswini.getYashaswniniReport("acmast.acmastid = '" + Id(ds) + "'").Tables[0];
            // The report has a row per member. The first row is the account's own party, with its
            // local name and the relation SELF, and a later row carries the premium's bill number.
            Assert.Equal(2, report.Rows.Count);
            Assert.Equal("Ravi K", report.Rows[0]["NameK"]);
            Assert.Equal("SELF", report.Rows[0]["YRelation"]);
            Assert.Equal(Db.Scalar("SELECT BillNo FROM BillMast WHERE BillMastID = @p0", bill), report.Rows[1]["BillNo"]);

            // One loaded member is renamed and updated; the reload must hold exactly one member
            // with the new name.
            loaded.Tables["YashMem"].Select("Name = 'Uma'")[0]["Name"] = "Uma Devi";
            Assert.True(yashaswini.update(loaded, new ErrorData()));
            YashaswiniMastDS changed = new YashaswiniMastDS();
            yashaswini.fillByID(changed, Id(ds));
            Assert.Single(changed.Tables["YashMem"].Select("Name = 'Uma Devi'"));
            Assert.True(yashaswini.delete(changed, new ErrorData()));
            Assert.Empty(yashaswini.getYashaswniniInsuranceList("AcSub.AcMastId = '" + Id(ds) + "'").Tables[0].Rows);
        }
    }
}
