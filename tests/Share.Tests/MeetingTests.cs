/*
 * Tests the meeting, general-body attendance and NCS crop objects against a live database. Meeting
 * tests build a board member's account with a designation and a meeting with one attendee line and
 * one resolution. They then insert, reload, change, list and delete the meeting, and reach
 * MeetingMastDB by reflection for the resolution lookup and the save. Attendance tests each take a
 * financial year that no other test uses, so the one-date-per-year rule sees only their own
 * sheets. NCS tests build units, crops and rate sheets through the business objects, then check
 * the dated rate lookup and the entry report. Each group also checks that, with the connection
 * string aimed at a closed port, the database exception reaches the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Common;
using Share;
using Share.DS;
using Xunit;

namespace Share.Tests
{
    public class MeetingTests
    {
        /// <summary>
        /// One fixed meeting date; the resolution lookup filters on it after CleanDate.
        /// </summary>
        static readonly DateTime day = new DateTime(2024, 6, 10);

        // A board member's account with its designation, for the attendee lines.
        static string Director()
        {
            // Account 1 under its own Board head gives the code A001 that the attendee list shows;
            // no party is linked.
            string acc = Db.Account(Db.Head("Board", "#BOARD"), 1, "Ravi", null);
            string desig = Db.Id();
            Db.Insert("EmpDesig", "EmpDesigID, Name", desig, "Director");
            // HrAcExtra ties the designation to the account, which is how the status set gets the
            // designation name.
            Db.Insert("HrAcExtra", "HrAcExtraID, AcMastID, EmpDesigID", Db.Id(), acc, desig);
            return acc;
        }

        static MeetingMastDS NewMeeting(string acc, string resolNo)
        {
            MeetingMastDS ds = new MeetingMastDS();
            // NewRow sets the master row's id, which is copied into the attendee and resolution
            // rows so all three belong to the same meeting.
            DataRow m = Db.NewRow(ds.Tables["MeetingMast"], "MeetingMastID");
            m["Dt"] = day;
            m["AcMastId"] = acc;
            ds.Tables["MeetingMast"].Rows.Add(m);
            DataRow d = Db.NewRow(ds.Tables["MeetingDet"], "MeetingDetID");
            d["MeetingMastId"] = m["MeetingMastID"];
            d["AcmastId"] = acc;
            ds.Tables["MeetingDet"].Rows.Add(d);
            DataRow r = Db.NewRow(ds.Tables["MeetingRes"], "MeetingResID");
            r["MeetingMastId"] = m["MeetingMastID"];
            r["Resolno"] = resolNo;
            r["MSubject"] = "Admission";
            ds.Tables["MeetingRes"].Rows.Add(r);
            return ds;
        }

        static string Id(DataSet ds)
        {
            // The tests take this as the meeting's id; it relies on MeetingMast being the data
            // set's first table with its id as the first column.
            return ds.Tables[0].Rows[0][0].ToString();
        }

        [Fact]
        public void MeetingIsRecordedNumberedChangedAndDeleted()
        {
            MeetingMastDS ds = NewMeeting(Director(), Db.Code());
            // Insert writes the number back into ds: MeetingNo is expected to be M followed by
            // Vcno, so Vcno 12 gives M12.
            Assert.True(new MeetingMast().insert(ds, new ErrorData()));
            DataRow m = ds.Tables["MeetingMast"].Rows[0];
            Assert.Equal("M" + m["Vcno"], m["MeetingNo"]);

            MeetingMastDS loaded = new MeetingMastDS();
            new MeetingMast().fillByID(loaded, Id(ds));
            Assert.Equal(m["MeetingNo"], loaded.Tables["MeetingMast"].Rows[0]["MeetingNo"]);
            Assert.Equal(1, loaded.Tables["MeetingDet"].Rows.Count);
            loaded.Tables["MeetingRes"].Rows[0]["MSubject"] = "Transfer";
            Assert.True(new MeetingMast().update(loaded, new ErrorData()));
            // The status set carries MeetingRes, so the changed subject is read back from the
            // database.
            DataSet status = new MeetingMast().getMeetingMastStatusByMeetingMastId(Id(ds));
            Assert.Equal("Transfer", status.Tables["MeetingRes"].Rows[0]["MSubject"]);

            Assert.True(new MeetingMast().delete(loaded, new ErrorData()));
            // After the delete, filtering the list on the meeting's id finds nothing.
            Assert.Empty(new MeetingMast().getMeetingMastListByCondi("MeetingMast.MeetingMastID = '" + Id(ds) + "'").Tables[0].Rows);
        }

        [Fact]
        public void MeetingIsLookedUpWithStatusAttendeesAndResolutions()
        {
            string resol = Db.Code();
            MeetingMastDS ds = NewMeeting(Director(), resol);
            new MeetingMast().insert(ds, new ErrorData());
            string id = Id(ds);
            MeetingMast meeting = new MeetingMast();

            DataRow listed = meeting.getMeetingMastListByCondi("MeetingMast.MeetingMastID = '" + id + "'").Tables[0].Rows[0];
            Assert.Equal(ds.Tables["MeetingMast"].Rows[0]["MeetingNo"], listed["MeetingNo"]);
            // getentityproperty is expected to give the same number built from M and Vcno.
            Assert.Equal("M" + ds.Tables["MeetingMast"].Rows[0]["Vcno"], meeting.getentityproperty(id).Tables[0].Rows[0]["MeetingNo"]);
            DataRow attendee = meeting.getNoAndNameListByMeetingMastID(id).Tables[0].Rows[0];
            Assert.Equal("A001", attendee["Account"]);
            Assert.Equal("Ravi", attendee["Name"]);

            DataSet status = meeting.getMeetingMastStatusByMeetingMastId(id);
            // There are three tables: the meeting with its parent head's name, the attendees with
            // their designations, and the resolutions.
            Assert.Equal(3, status.Tables.Count);
            Assert.Equal("Board", status.Tables[0].Rows[0]["AcParentName"]);
            Assert.Equal("Director", status.Tables["MeetingDet"].Rows[0]["EmpDesigName"]);
            Assert.Equal(resol, status.Tables["MeetingRes"].Rows[0]["Resolno"]);

            // The board resolutions of a date at the branch, as ShareBase.validateBMRNumber asks for them.
            Type type = typeof(MeetingMast).Assembly.GetType("Share.DAL.MeetingMastDB");
            // MeetingMastDB is looked up by name, and CreateInstance with true also accepts a
            // non-public constructor. The filter matches the CleanDate form of the date and
            // location #L1, which NewRow gave the meeting.
            DataSet bmr = (DataSet)type.GetMethod("getBMRNumberList").Invoke(Activator.CreateInstance(type, true),
                new object[] { "MeetingMast.Dt ='" + Utility.CleanDate(day.ToString()) + "' AND MeetingMast.LOCID ='#L1'" });
            // Other meetings may share the date and location, so only the row with this test's
            // resolution number is counted.
            Assert.Single(bmr.Tables[0].Select("Resolno = '" + resol + "'"));
        }

        [Fact]
        public void MeetingSavedWithTheDatabaseOutOfReachGivesTheDatabaseError()
        {
            Type type = typeof(MeetingMast).Assembly.GetType("Share.DAL.MeetingMastDB");
            // post takes the data set and the entry kind, here Insert.
            object[] args = { NewMeeting("none", "1"), EntryEnum.Insert };
            TargetInvocationException error = null;
            // Invoke wraps whatever the method throws in a TargetInvocationException, so the
            // database error is checked as its inner exception.
            Db.Unreachable(() => error = Assert.Throws<TargetInvocationException>(() => type.GetMethod("post").Invoke(Activator.CreateInstance(type, true), args)));
            Assert.IsAssignableFrom<DbException>(error.InnerException);
        }

        [Fact]
        public void MeetingNumberSeriesMovesOn()
        {
            string acc = Director();
            // Both meetings are built before either is saved, so their numbers are given at
            // insert, in insert order.
            MeetingMastDS first = NewMeeting(acc, "1"), second = NewMeeting(acc, "2");
            new MeetingMast().insert(first, new ErrorData());
            new MeetingMast().insert(second, new ErrorData());
            // If the first meeting got Vcno n, the second must get n + 1 and the number M(n + 1).
            int no = (int)first.Tables["MeetingMast"].Rows[0]["Vcno"];
            Assert.Equal(no + 1, second.Tables["MeetingMast"].Rows[0]["Vcno"]);
            Assert.Equal("M" + (no + 1), second.Tables["MeetingMast"].Rows[0]["MeetingNo"]);
        }
    }

    public class GBAttendanceTests
    {
        /// <summary>
        /// The random base lies between 2100 and 9099, and the counter adds at least 1. Years stay
        /// apart within a run, and rows left by an earlier run are unlikely to share a year.
        /// </summary>
        static readonly int baseYear = 2100 + new Random().Next(7000);
        static int years;

        // A financial year that no other test uses: its start, end and GB date.
        static string[] Year()
        {
            // Interlocked keeps two calls from getting the same year. With a base of 5000, the
            // first call gives 5001-04-01, 5002-03-31 and the GB date 5001-09-15.
            int y = baseYear + System.Threading.Interlocked.Increment(ref years);
            return new[] { y + "-04-01", (y + 1) + "-03-31", y + "-09-15" };
        }

        static GBAtndMastDS Sheet(string gbDt, params string[] accounts)
        {
            GBAtndMastDS ds = new GBAtndMastDS();
            DataRow m = Db.NewRow(ds.Tables["GBAtndMast"], "GBAtndMastID");
            // Dt and GBDt are both the GB date; insert checks that date against the year passed
            // alongside.
            m["Dt"] = DateTime.Parse(gbDt);
            m["GBDt"] = DateTime.Parse(gbDt);
            ds.Tables["GBAtndMast"].Rows.Add(m);
            foreach (string acc in accounts)
            {
                DataRow d = Db.NewRow(ds.Tables["GBAtndDet"], "GBAtndDetID");
                d["GBAtndMastId"] = m["GBAtndMastID"];
                // A null account is stored as DBNull, a blank line that insert is expected to
                // drop.
                d["AcmastId"] = (object)acc ?? DBNull.Value;
                d["IsPresent"] = 1;
                ds.Tables["GBAtndDet"].Rows.Add(d);
            }
            return ds;
        }

        [Fact]
        public void AttendanceIsRecordedWithoutBlankLinesAndListed()
        {
            string[] y = Year();
            string head = Db.Head("Share A", "#ACMASSHARECAPITAL");
            string acc = Db.Account(head, 7, "Gowda", null);
            // The null account makes a blank second line; after insert, ds is left with one line.
            GBAtndMastDS ds = Sheet(y[2], acc, null);
            Assert.True(new GBAtndMast().insert(ds, new ErrorData(), y[0], y[1]));
            Assert.Equal(1, ds.Tables["GBAtndDet"].Rows.Count);

            string id = ds.Tables["GBAtndMast"].Rows[0]["GBAtndMastID"].ToString();
            GBAtndMast gb = new GBAtndMast();
            GBAtndMastDS loaded = new GBAtndMastDS();
            gb.fillByID(loaded, id);
            Assert.Equal(acc, loaded.Tables["GBAtndDet"].Rows[0]["AcmastId"]);
            Assert.Equal(DateTime.Parse(y[2]), gb.getentityproperty(id).Tables[0].Rows[0]["GBDt"]);
            Assert.Single(gb.getGBAtndMastListByCondi("GBAtndMast.GBAtndMastID = '" + id + "'").Tables[0].Rows);
            // Account 7 is listed as A007, and the printed list shortens it to A7.
            Assert.Equal("A007", gb.getNoAndNameListByGBAtndMastID(id).Tables[0].Rows[0]["Account"]);
            DataRow printed = gb.getGBAtendenceList("GBAtndMast.GBAtndMastID = '" + id + "'").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Gowda", printed["Name"]);
            Assert.Equal("Share A", printed["AcParentName"]);
            Assert.Equal("A7", printed["ShortAc"]);

            // A new line added to the reload is saved by update, after which the attendee list has
            // two lines.
            DataRow line = Db.NewRow(loaded.Tables["GBAtndDet"], "GBAtndDetID");
            line["GBAtndMastId"] = id;
            line["AcmastId"] = Db.Account(head, 8, "Hegde", null);
            loaded.Tables["GBAtndDet"].Rows.Add(line);
            Assert.True(gb.update(loaded, new ErrorData(), y[0], y[1]));
            Assert.Equal(2, gb.getNoAndNameListByGBAtndMastID(id).Tables[0].Rows.Count);
        }

        [Fact]
        public void GBDateIsTheOneOfItsFinancialYear()
        {
            string[] y = Year(), next = Year();
            string acc = Db.Account(Db.Head("Share B", "#ACMASSHARECAPITAL"), 1, "Bhat", null);
            GBAtndMast gb = new GBAtndMast();
            // Before any sheet exists, the year's GB date is valid.
            Assert.True(gb.isValidGBmeetingDt(y[2], y[0], y[1]));
            GBAtndMastDS first = Sheet(y[2], acc);
            Assert.True(gb.insert(first, new ErrorData(), y[0], y[1]));

            // Once a sheet uses the GB date, that date stays valid but another date in the year,
            // such as its start, does not; the next year's start is still free.
            Assert.True(gb.isValidGBmeetingDt(y[2], y[0], y[1]));
            Assert.False(gb.isValidGBmeetingDt(y[0], y[0], y[1]));
            Assert.True(gb.isValidGBmeetingDt(next[0], next[0], next[1]));
            ErrorData errors = new ErrorData();
            // A sheet dated on the year's last day is refused with the message checked below.
            Assert.False(gb.insert(Sheet(y[1], acc), errors, y[0], y[1]));
            Assert.Equal("GB Meeting date is not valid for this financial period,Verify", errors.Tables[0].Rows[0]["Message"]);
            GBAtndMastDS second = Sheet(y[2], acc);
            // A second sheet on the year's GB date is allowed.
            Assert.True(gb.insert(second, new ErrorData(), y[0], y[1]));

            // Once the year's sheets are deleted, another date may be taken.
            Assert.True(gb.delete(first, new ErrorData()));
            // While one sheet remains, the year's date stays fixed; only when both are gone is the
            // last day accepted.
            Assert.False(gb.isValidGBmeetingDt(y[1], y[0], y[1]));
            Assert.True(gb.delete(second, new ErrorData()));
            Assert.True(gb.isValidGBmeetingDt(y[1], y[0], y[1]));
        }

        [Fact]
        public void PendingMembersAreThoseWithABalanceNotYetMarked()
        {
            string[] y = Year();
            string head = Db.Head("Share C", "#ACMASSHARECAPITAL");
            string opening = Db.Account(head, 1, "Opening", null), paid = Db.Account(head, 2, "Paid", null);
            string none = Db.Account(head, 3, "None", null), marked = Db.Account(head, 4, "Marked", null);
            string later = Db.Account(head, 5, "Later", null);
            // Opening and Marked each get an opening credit of 100.
            foreach (string acc in new[] { opening, marked })
            {
                Db.Insert("AcOp", "AcOpID, AcMastID, OpCr", Db.Id(), acc, 100);
            }
            // Paid's credit of 50 is dated the year's start; Later's is dated the year's last day,
            // after the GB date.
            Db.Insert("Voucher", "VoucherID, AcMastID, AcSubID, Dt, Cr", Db.Id(), head, paid, y[0], 50);
            Db.Insert("Voucher", "VoucherID, AcMastID, AcSubID, Dt, Cr", Db.Id(), head, later, y[1], 50);
            // Marked is marked present on the GB date, which takes it off the pending list.
            Assert.True(new GBAtndMast().insert(Sheet(y[2], marked), new ErrorData(), y[0], y[1]));

            // The arguments are the filter, the GB date twice and the year's start. Pending are
            // Opening (opening balance) and Paid (credit before the date), in that order. None has
            // no balance, Marked is marked, and Later's credit falls after the date.
            DataSet pending = new GBAtndMast().getAttendancePendingMemList("AcMast.AcParentId = '" + head + "'", y[2], y[2], y[0]);
            Assert.Equal(new[] { "Opening", "Paid" }, pending.Tables[0].Rows.Cast<DataRow>().Select(r => r["Name"].ToString()));
        }
    }

    public class NcsTests
    {
        static string Unit(string name)
        {
            string id = Db.Id();
            Db.Insert("NcsUnit", "NcsUnitID, Name", id, name);
            return id;
        }

        static string Crop(string name, string unit)
        {
            NcsCropMastDS ds = new NcsCropMastDS();
            DataRow row = Db.NewRow(ds.Tables["ncscrop"], "NCSCROPID");
            row["Name"] = name;
            row["namek"] = name + "K";
            row["ncsunitid"] = unit;
            ds.Tables["ncscrop"].Rows.Add(row);
            // The crop is saved through its business object; NewRow set its id, which the row
            // still holds after insert, so the id is returned from it.
            Assert.True(new NcsCropMast().insert(ds, new ErrorData()));
            return row["NCSCROPID"].ToString();
        }

        static NcsRateDS Sheet(string date, string crop, decimal rate)
        {
            NcsRateDS ds = new NcsRateDS();
            DataRow m = Db.NewRow(ds.Tables["NcsRateMast"], "NCSRATEMASTID");
            m["Date"] = DateTime.Parse(date);
            // RefNo from Db.Code identifies this sheet when it is read back.
            m["RefNo"] = Db.Code();
            ds.Tables["NcsRateMast"].Rows.Add(m);
            DataRow d = Db.NewRow(ds.Tables["NcsRateDet"], "NCSRATEDETID");
            d["NcsRateMastID"] = m["NCSRATEMASTID"];
            d["ncsCropId"] = crop;
            d["Rate"] = rate;
            ds.Tables["NcsRateDet"].Rows.Add(d);
            Assert.True(new NcsRate().insert(ds, new ErrorData()));
            return ds;
        }

        // A member's NCS entry on a share account, with one crop line.
        static NcsMastDS Entry(out string party)
        {
            // The party is inserted directly, with a village place and a local name, both of which
            // the report reads.
            party = Db.Id();
            string village = Db.Place("Hunsur");
            Db.Insert("PartyMast", "PartyMastId, Name, VillageId", party, "Kumar", village);
            Db.Insert("PartyMastK", "PartyMastKID, PartyMastId, NameK", Db.Id(), party, "KumarK");
            Db.Insert("PartyExtra", "PartyExtraID, PartyMastId, AadharIdNo", Db.Id(), party, "123412341234");
            // Account 9 under a share head; the report shows it as A9.
            string acc = Db.Account(Db.Head("Share N", "#ACMASSHARECAPITAL"), 9, "Kumar", party);
            NcsMastDS ds = new NcsMastDS();
            DataRow m = Db.NewRow(ds.Tables["NcsMast"], "NcsMastID");
            m["FromDt"] = new DateTime(2024, 4, 1);
            m["ToDt"] = new DateTime(2025, 3, 31);
            m["AcSubId"] = acc;
            m["Acres"] = 2;
            ds.Tables["NcsMast"].Rows.Add(m);
            DataRow d = Db.NewRow(ds.Tables["NcsDet"], "NCSDETID");
            d["NcsMastId"] = m["NcsMastID"];
            d["NcsUnitID"] = Unit("Quintal");
            d["NcsCropID"] = Crop("Ragi", d["NcsUnitID"].ToString());
            d["Rate"] = 10;
            d["Qty"] = 3;
            // Amount is set to rate times quantity by hand (10 × 3 = 30); nothing here computes
            // it.
            d["Amount"] = 30;
            ds.Tables["NcsDet"].Rows.Add(d);
            return ds;
        }

        [Fact]
        public void CropIsKeptWithItsUnit()
        {
            string unit = Unit("Bag" + Db.Code());
            string crop = Crop("Paddy", unit);
            NcsCropMast crops = new NcsCropMast();
            Assert.Equal("Paddy", crops.getNcsCropMastListByCondi("NCSCROPID = '" + crop + "'").Tables[0].Rows[0]["name"]);
            Assert.Equal("PaddyK", crops.getentityproperty(crop).Tables[0].Rows[0]["namek"]);
            // The unit list holds every unit, so only this test's unit is looked for.
            Assert.Single(crops.getNcsUnitList().Tables[0].Select("NcsUnitID = '" + unit + "'"));
            Assert.Equal(unit, crops.getncsUnitByCropMastId(crop));

            NcsCropMastDS ds = new NcsCropMastDS();
            crops.fillByID(ds, crop);
            ds.Tables[0].Rows[0]["name"] = "Ragi";
            Assert.True(crops.update(ds, new ErrorData()));
            Assert.Equal("Ragi", crops.getNcsCropMastListByCondi("NCSCROPID = '" + crop + "'").Tables[0].Rows[0]["name"]);
            Assert.True(crops.delete(ds, new ErrorData()));
            Assert.Empty(crops.getNcsCropMastListByCondi("NCSCROPID = '" + crop + "'").Tables[0].Rows);
        }

        [Fact]
        public void RateSheetIsSavedAndListed()
        {
            string crop = Crop("Jowar", Unit("Kg"));
            NcsRateDS ds = Sheet("2024-04-01", crop, 21.5m);
            string id = ds.Tables["NcsRateMast"].Rows[0]["NCSRATEMASTID"].ToString();
            NcsRate rates = new NcsRate();
            NcsRateDS loaded = new NcsRateDS();
            rates.fillByID(loaded, id);
            Assert.Equal(21.5m, loaded.Tables["NcsRateDet"].Rows[0]["Rate"]);
            Assert.Equal(ds.Tables["NcsRateMast"].Rows[0]["RefNo"], rates.getentityproperty(id).Tables[0].Rows[0]["RefNo"]);
            Assert.Single(rates.getNcsRateMastListByCondi("NcsRateMast.NCSRATEMASTID = '" + id + "'").Tables[0].Rows);
            // A date after the sheet's date finds that sheet's rate.
            Assert.Equal(21.5m, rates.getNcsItemRatebyItmastid(crop, "2024-04-02"));
        }

        [Fact]
        public void RateOnADateIsThatOfTheLatestLiveSheetNotAfterIt()
        {
            string crop = Crop("Maize", Unit("Kg"));
            Sheet("2024-04-01", crop, 10);
            Sheet("2024-07-01", crop, 12);
            NcsRateDS withdrawn = Sheet("2024-10-01", crop, 15);
            // The deleted sheet must not count: after its date, the rate is still 12 from the
            // second sheet, not 15.
            Assert.True(new NcsRate().delete(withdrawn, new ErrorData()));
            NcsRate rates = new NcsRate();
            // Before the first sheet the rate is 0, and a date equal to a sheet's date takes that
            // sheet's rate.
            Assert.Equal(0m, rates.getNcsItemRatebyItmastid(crop, "2024-03-31"));
            Assert.Equal(10m, rates.getNcsItemRatebyItmastid(crop, "2024-06-30"));
            Assert.Equal(12m, rates.getNcsItemRatebyItmastid(crop, "2024-07-01"));
            Assert.Equal(12m, rates.getNcsItemRatebyItmastid(crop, "2024-12-01"));
        }

        [Fact]
        public void EntryIsSavedListedAndReported()
        {
            string party;
            NcsMastDS ds = Entry(out party);
            Assert.True(new NcsMast().insert(ds, new ErrorData()));
            string id = ds.Tables["NcsMast"].Rows[0]["NcsMastID"].ToString();
            NcsMast ncs = new NcsMast();
            NcsMastDS loaded = new NcsMastDS();
            ncs.fillByID(loaded, id);
            Assert.Equal(30m, loaded.Tables["NcsDet"].Rows[0]["Amount"]);
            Assert.Equal(2m, ncs.getentityproperty(id).Tables[0].Rows[0]["Acres"]);
            Assert.Equal("Kumar", ncs.getNcsMastListByCondi("NcsMast.NcsMastID = '" + id + "'").Tables[0].Rows[0]["name"]);
            // The party's history holds exactly this one entry.
            Assert.Single(ncs.getNCSQuery(party).Tables[0].Rows);

            // Blank serial and reference numbers read as 0, as on SQL Server.
            DataRow line = ncs.getNcsReport("NcsMast.NcsMastID = '" + id + "'", "Ncscrop.porder").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(0, line["Sno"]);
            Assert.Equal(0, line["refno"]);
            // The report gives the crop and the party by their local names, and the unit and place
            // as stored.
            Assert.Equal("RagiK", line["CropName"]);
            Assert.Equal("Quintal", line["UnitName"]);
            Assert.Equal("KumarK", line["PartyName"]);
            Assert.Equal("Hunsur", line["PlaceName"]);
            Assert.Equal("123412341234", line["AAdharIDNo"]);
            Assert.Equal("A9", line["Account"]);
        }

        [Fact]
        public void DeletedEntryLeavesTheListsAndThePartysHistory()
        {
            string party;
            NcsMastDS ds = Entry(out party);
            new NcsMast().insert(ds, new ErrorData());
            string id = ds.Tables["NcsMast"].Rows[0]["NcsMastID"].ToString();
            // After the delete, the entry drops out of the list, the report and the party's
            // history.
            Assert.True(new NcsMast().delete(ds, new ErrorData()));
            Assert.Empty(new NcsMast().getNcsMastListByCondi("NcsMast.NcsMastID = '" + id + "'").Tables[0].Rows);
            Assert.Empty(new NcsMast().getNcsReport("NcsMast.NcsMastID = '" + id + "'", "Ncscrop.porder").Tables[0].Rows);
            Assert.Empty(new NcsMast().getNCSQuery(party).Tables[0].Rows);
        }

        [Fact]
        public void SavingWithTheDatabaseOutOfReachGivesTheDatabaseError()
        {
            Db.Unreachable(() =>
            {
                // Empty data sets are enough: each insert is expected to fail on the connection
                // with its provider's DbException.
                Assert.ThrowsAny<DbException>(() => new NcsCropMast().insert(new NcsCropMastDS(), new ErrorData()));
                Assert.ThrowsAny<DbException>(() => new NcsRate().insert(new NcsRateDS(), new ErrorData()));
                Assert.ThrowsAny<DbException>(() => new NcsMast().insert(new NcsMastDS(), new ErrorData()));
            });
        }
    }
}
