/*
 * Exercises the self-help-group master records (district, taluk, centre, circle and promoter)
 * against a live database, through their business classes and, for a few lookups, their DB classes
 * directly. Each test builds a one-row dataset with the local builders, inserts it, then reads it
 * back through the list and lookup methods, or drives a validation failure and checks the error
 * codes collected in an ErrorData. Values come from the Db helpers, and the assertions only hold
 * if those helpers hand out values that no earlier row uses. Taluks need a stored district id and
 * circles reference a taluk, centre and account, so tests insert parents first.
 */
using System;
using System.Data;
using Common;
using DataAccess;
using Share;
using Share.DAL;
using Share.DS;
using Xunit;

namespace Share.Tests
{
    public class ShgTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so these static settings are set again before
        /// every test; the user name set here is the one the update test expects to find in the log
        /// table.
        /// </summary>
        public ShgTests()
        {
            Settings.userInfo.userName = "tester";
            Settings.companyInfo.ActivePHID = "#L1";
        }

        /// <summary>
        /// Builds an unsaved dataset holding one district row whose key is filled by Db.NewRow, so
        /// the id can be read back through Id before and after insert.
        /// </summary>
        private static SHGDistrictDS District(string place, string code)
        {
            SHGDistrictDS ds = new SHGDistrictDS();
            DataRow row = Db.NewRow(ds.Tables["shgDistrict"], "SHGDISTRICTID");
            row["DISTRICTID"] = place;
            row["DISTRICTCODE"] = code;
            ds.Tables["shgDistrict"].Rows.Add(row);
            return ds;
        }

        /// <summary>
        /// The district id is stored on the taluk row, and several taluk lookups and duplicate
        /// checks are scoped by it.
        /// </summary>
        private static SHGTalukDS Taluk(string shgDistrictId, string place, string code)
        {
            SHGTalukDS ds = new SHGTalukDS();
            DataRow row = Db.NewRow(ds.Tables["ShgTaluk"], "SHGTALUKID");
            row["SHGDISTRICTID"] = shgDistrictId;
            row["TALUKID"] = place;
            row["TALUKCODE"] = code;
            ds.Tables["ShgTaluk"].Rows.Add(row);
            return ds;
        }

        private static SHGCentreDS Centre(string name)
        {
            SHGCentreDS ds = new SHGCentreDS();
            DataRow row = Db.NewRow(ds.Tables["ShgCentre"], "ShgCentreID");
            row["Name"] = name;
            ds.Tables["ShgCentre"].Rows.Add(row);
            return ds;
        }

        /// <summary>
        /// Reads column zero of row zero of table zero; the tests treat that value as the record's
        /// key, so it relies on the key column set through Db.NewRow being first.
        /// </summary>
        private static string Id(DataSet ds)
        {
            return ds.Tables[0].Rows[0][0].ToString();
        }

        /// <summary>
        /// Joins every error code with single spaces and trims the end; one error gives exactly its
        /// code, none gives an empty string, and any extra error makes the equality checks below
        /// fail.
        /// </summary>
        private static string Errors(ErrorData errors)
        {
            string codes = string.Empty;
            foreach (DataRow row in errors.Tables["Error"].Rows)
            {
                codes += row["Code"] + " ";
            }
            return codes.Trim();
        }

        [Fact]
        public void DistrictIsRegisteredAndLookedUp()
        {
            string place = Db.Place("Mysuru");
            string code = Db.Code();
            SHGDistrictDS ds = District(place, code);
            Assert.True(new SHGDistrict().insert(ds, new ErrorData()));
            string id = Id(ds);
            SHGDistrict district = new SHGDistrict();
            // The list returns the readable place name ("Mysuru") rather than the stored place
            // value built by Db.Place, which the other lookups return.
            Assert.Contains(district.getSHGDistrictList().Tables[0].Select(), r => r["ShgDistrictId"].ToString() == id && r["PlaceName"].ToString() == "Mysuru");
            Assert.Contains(district.getSHGDistricts().Tables[0].Select(), r => r["DistrictCode"].ToString() == code);
            Assert.Equal(id, district.getShgDistrictIDByDistrictCode(code));
            Assert.Equal(id, district.getShgDistrictIDByDistrictID(place));
            Assert.Equal(place, district.getDistrictID(id));
            Assert.Equal(code, new SHGDistrictDB().getShgDistrictCode(id));
            // A lookup by unknown code returns null while getDistrictID for an unknown id returns
            // an empty string, so callers must check for both forms of "not found".
            Assert.Null(district.getShgDistrictIDByDistrictCode(Db.Code()));
            Assert.Equal(string.Empty, district.getDistrictID(Db.Id()));
        }

        [Fact]
        public void DistrictDuplicatesAreRefused()
        {
            string place = Db.Place("Hassan");
            // The apostrophe in the code checks that a value with a quote is still stored and
            // found again as a duplicate.
            string code = "A'" + Db.Code().Substring(0, 4);
            Assert.True(new SHGDistrict().insert(District(place, code), new ErrorData()));

            ErrorData errors = new ErrorData();
            // A different place with the same code is refused, and the only error reported is the
            // code one.
            Assert.False(new SHGDistrict().insert(District(Db.Place("Other"), code), errors));
            Assert.Equal("#DUPLICATESHGDISTCODE", Errors(errors));

            errors = new ErrorData();
            // The same place with a new code is refused with its own error code, so place and code
            // are each unique on their own.
            Assert.False(new SHGDistrict().insert(District(place, Db.Code()), errors));
            Assert.Equal("#DUPLICATESHGDISTID", Errors(errors));

            // postAnyWay accepts a row whose place and code both already exist, so it does not
            // apply the checks that insert does.
            Assert.True(new SHGDistrict().postAnyWay(District(place, code), EntryEnum.New));
        }

        [Fact]
        public void DistrictUpdateWritesTheChangeAndItsLogRow()
        {
            SHGDistrictDS ds = District(Db.Place("Mandya"), Db.Code());
            new SHGDistrict().insert(ds, new ErrorData());
            string id = Id(ds);

            SHGDistrictDS loaded = new SHGDistrictDS();
            // The change is made on a row reloaded by id, not on the inserted dataset, so update
            // works from a row read back from the database.
            new SHGDistrict().fillByID(loaded, id);
            Assert.Equal(1, loaded.Tables["shgDistrict"].Rows.Count);
            string code = Db.Code();
            loaded.Tables["shgDistrict"].Rows[0]["DISTRICTCODE"] = code;
            Assert.True(new SHGDistrict().update(loaded, new ErrorData()));

            Assert.Equal(code, new SHGDistrictDB().getShgDistrictCode(id));
            // Both the insert and the update are expected to leave one logmast row each for this
            // key, giving a count of two.
            Assert.Equal("2", Db.Scalar("SELECT COUNT(*) FROM logmast WHERE KeyID = @p0", id).ToString());
            // The row with entry type 2 must carry the user name set in the constructor.
            Assert.Equal("tester", Db.Scalar("SELECT UN FROM logmast WHERE KeyID = @p0 AND EntryType = @p1", id, 2));
        }

        [Fact]
        public void DeletedDistrictLeavesTheLists()
        {
            string code = Db.Code();
            SHGDistrictDS ds = District(Db.Place("Kodagu"), code);
            new SHGDistrict().insert(ds, new ErrorData());
            SHGDistrictDS loaded = new SHGDistrictDS();
            new SHGDistrict().fillByID(loaded, Id(ds));

            Assert.True(new SHGDistrict().delete(loaded, new ErrorData()));
            Assert.Null(new SHGDistrict().getShgDistrictIDByDistrictCode(code));
            // Id(ds) still works after the delete because it reads the original in-memory dataset,
            // not the database.
            Assert.DoesNotContain(new SHGDistrict().getSHGDistrictList().Tables[0].Select(), r => r["ShgDistrictId"].ToString() == Id(ds));
            SHGDistrictDS again = new SHGDistrictDS();
            new SHGDistrict().fillByID(again, Id(ds));
            Assert.Equal(0, again.Tables["shgDistrict"].Rows.Count);
        }

        [Fact]
        public void DatabaseErrorComesBackAsDALException()
        {
            SHGDistrictDS ds = District(Db.Place("Udupi"), Db.Code());
            new SHGDistrict().insert(ds, new ErrorData());
            SHGDistrictDS same = District(Db.Place("Udupi"), Db.Code());
            // Place and code are fresh, so the only clash is the reused key; the refusal then
            // comes from the database instead of the duplicate checks, and insert throws instead
            // of returning false.
            same.Tables[0].Rows[0]["SHGDISTRICTID"] = Id(ds);
            DALException error = Assert.Throws<DALException>(() => new SHGDistrict().insert(same, new ErrorData()));
            // The exception keeps the dataset that was being saved, the same instance and not a
            // copy.
            Assert.Same(same, error.dataSet);
        }

        [Fact]
        public void TalukIsRegisteredUnderItsDistrictAndLookedUp()
        {
            SHGDistrictDS district = District(Db.Place("Tumakuru"), Db.Code());
            new SHGDistrict().insert(district, new ErrorData());
            string place = Db.Place("Gubbi");
            string code = Db.Code();
            SHGTalukDS ds = Taluk(Id(district), place, code);
            Assert.True(new SHGTaluk().insert(ds, new ErrorData()));
            string id = Id(ds);

            SHGTaluk taluk = new SHGTaluk();
            Assert.Contains(taluk.getShgTalukList().Tables[0].Select(), r => r["ShgTalukId"].ToString() == id && r["PlaceName"].ToString() == "Gubbi");
            // The district was just created, so its only taluk is row zero.
            Assert.Equal(place, taluk.getShgTalukListByShgDistricrId(Id(district)).Tables[0].Rows[0]["TalukId"]);
            // The code lookup also takes the district id, because taluk codes are unique only
            // within a district.
            Assert.Equal(id, taluk.getShgTalukIDByTalukcode(code, Id(district)));
            Assert.Equal(id, taluk.getShgTalukIDByTalukId(place));
            // The filter is passed as a raw condition string, so the id is wrapped in single
            // quotes here.
            Assert.Single(taluk.getSHGTaluks("ShgDistrictId = '" + Id(district) + "'").Tables[0].Rows);
            Assert.Equal(place, taluk.getTalukId(id));
            Assert.Equal(code, new SHGTalukDB().getSHGTalukCode(id));
            Assert.Equal("Gubbi", new SHGTalukDB().shgTalukListByCondi("ShgTalukId = '" + id + "'").Tables[0].Rows[0]["PlaceName"]);
        }

        [Fact]
        public void TalukCodeIsUniqueWithinItsDistrictAndTalukMappedOnce()
        {
            SHGDistrictDS first = District(Db.Place("Kolar"), Db.Code());
            SHGDistrictDS second = District(Db.Place("Bidar"), Db.Code());
            new SHGDistrict().insert(first, new ErrorData());
            new SHGDistrict().insert(second, new ErrorData());
            string place = Db.Place("Malur");
            string code = Db.Code();
            Assert.True(new SHGTaluk().insert(Taluk(Id(first), place, code), new ErrorData()));

            ErrorData errors = new ErrorData();
            // The same code under the same district is refused.
            Assert.False(new SHGTaluk().insert(Taluk(Id(first), Db.Place("Bangarpet"), code), errors));
            Assert.Equal("#DUPLICATESHGTALUKCODE", Errors(errors));
            // The same code is accepted under a second district, confirming the scope shown above.
            Assert.True(new SHGTaluk().insert(Taluk(Id(second), Db.Place("Aurad"), code), new ErrorData()));

            errors = new ErrorData();
            // The place already used under the first district is refused under the second, so a
            // place maps to one taluk across all districts.
            Assert.False(new SHGTaluk().insert(Taluk(Id(second), place, Db.Code()), errors));
            Assert.Equal("#DUPLICATESHGTALUKID", Errors(errors));
        }

        [Fact]
        public void CentreIsRegisteredOnceByName()
        {
            // The apostrophe checks that the name lookup and duplicate check handle a quote in the
            // value.
            string name = "St. Mary's " + Db.Code();
            SHGCentreDS ds = Centre(name);
            Assert.True(new SHGCentre().insert(ds, new ErrorData()));
            Assert.Contains(new SHGCentre().getShgCentreList().Tables[0].Select(), r => r["Name"].ToString() == name);
            Assert.Equal(Id(ds), new SHGCentre().getSHGCenterIDByName(name));

            ErrorData errors = new ErrorData();
            Assert.False(new SHGCentre().insert(Centre(name), errors));
            Assert.Equal("#DUPLICATENAME", Errors(errors));
        }

        [Fact]
        public void CircleIsRegisteredWithItsTalukCentreAndAnimator()
        {
            SHGDistrictDS district = District(Db.Place("Raichur"), Db.Code());
            new SHGDistrict().insert(district, new ErrorData());
            SHGTalukDS taluk = Taluk(Id(district), Db.Place("Sindhanur"), Db.Code());
            new SHGTaluk().insert(taluk, new ErrorData());
            SHGCentreDS centre = Centre("Centre " + Db.Code());
            new SHGCentre().insert(centre, new ErrorData());
            string animator = Db.Id();
            // The circle list reads the animator's name from AcMast by this id, so the account row
            // must exist before the list is queried.
            Db.Insert("AcMast", "AcMastID, Name", animator, "Lakshmi");

            SHGCircleDS ds = new SHGCircleDS();
            DataRow row = Db.NewRow(ds.Tables["shgCircle"], "ShgCircleID");
            string code = Db.Code();
            row["Code"] = code;
            row["ShgTalukId"] = Id(taluk);
            row["ShgCentreId"] = Id(centre);
            row["AnimatorAcSubId"] = animator;
            ds.Tables["shgCircle"].Rows.Add(row);
            Assert.True(new SHGCircle().insert(ds, new ErrorData()));

            SHGCircle circle = new SHGCircle();
            // The list is filtered in memory by the new circle's id so that rows from other tests
            // do not affect the checks.
            DataRow listed = circle.getSHGCircleList().Tables[0].Select("SHGCIRCLEID = '" + Id(ds) + "'")[0];
            Assert.Equal("Sindhanur", listed["SHGTALUKNAME"]);
            Assert.Equal("Lakshmi", listed["ANIMATORNAME"]);
            Assert.Equal(centre.Tables[0].Rows[0]["Name"], listed["CENTERNAME"]);
            // getSHGCircles returns the animator name under a different column name than
            // getSHGCircleList does.
            Assert.Contains(circle.getSHGCircles().Tables[0].Select(), r => r["Code"].ToString() == code && r["Animator"].ToString() == "Lakshmi");
            Assert.Equal(Id(ds), circle.getSHGCircleIDByCircleCode(code));

            // The twin has only a code, no taluk, centre or animator, yet the only error reported
            // is the duplicate code.
            SHGCircleDS twin = new SHGCircleDS();
            DataRow other = Db.NewRow(twin.Tables["shgCircle"], "ShgCircleID");
            other["Code"] = code;
            twin.Tables["shgCircle"].Rows.Add(other);
            ErrorData errors = new ErrorData();
            Assert.False(new SHGCircle().insert(twin, errors));
            Assert.Equal("#DUPLICATESHGCIRCLECODE", Errors(errors));
        }

        [Fact]
        public void TalukCentreCircleAndPromoterAreChangedPostedAndDeleted()
        {
            SHGDistrictDS district = District(Db.Place("Chitradurga"), Db.Code());
            new SHGDistrict().insert(district, new ErrorData());
            SHGTalukDS taluk = Taluk(Id(district), Db.Place("Hosadurga"), Db.Code());
            new SHGTaluk().insert(taluk, new ErrorData());
            SHGTalukDS talukLoaded = new SHGTalukDS();
            new SHGTaluk().fillByID(talukLoaded, Id(taluk));
            string talukCode = Db.Code();
            talukLoaded.Tables[0].Rows[0]["TALUKCODE"] = talukCode;
            Assert.True(new SHGTaluk().update(talukLoaded, new ErrorData()));
            Assert.Equal(talukCode, new SHGTalukDB().getSHGTalukCode(Id(taluk)));
            // After delete, the code lookup returns null, and postAnyWay can then reuse the same
            // code and place it under a new place name.
            Assert.True(new SHGTaluk().delete(talukLoaded, new ErrorData()));
            Assert.Null(new SHGTaluk().getShgTalukIDByTalukcode(talukCode, Id(district)));
            Assert.True(new SHGTaluk().postAnyWay(Taluk(Id(district), Db.Place("Holalkere"), talukCode), EntryEnum.New));
            Assert.NotNull(new SHGTaluk().getShgTalukIDByTalukcode(talukCode, Id(district)));

            SHGCentreDS centre = Centre("Centre " + Db.Code());
            new SHGCentre().insert(centre, new ErrorData());
            SHGCentreDS centreLoaded = new SHGCentreDS();
            new SHGCentre().fillByID(centreLoaded, Id(centre));
            string name = "Centre " + Db.Code();
            centreLoaded.Tables[0].Rows[0]["Name"] = name;
            Assert.True(new SHGCentre().update(centreLoaded, new ErrorData()));
            Assert.Equal(Id(centre), new SHGCentre().getSHGCenterIDByName(name));
            Assert.True(new SHGCentre().delete(centreLoaded, new ErrorData()));
            Assert.Null(new SHGCentre().getSHGCenterIDByName(name));
            Assert.True(new SHGCentre().postAnyWay(Centre(name), EntryEnum.New));
            Assert.NotNull(new SHGCentre().getSHGCenterIDByName(name));

            SHGCircleDS circle = new SHGCircleDS();
            // Db.NewRow is given the first table directly here, so rows are added by position
            // instead of by table name.
            circle.Tables[0].Rows.Add(Db.NewRow(circle.Tables[0], "ShgCircleID"));
            circle.Tables[0].Rows[0]["Code"] = Db.Code();
            // The circle is created with postAnyWay and a code only, and it is then reloaded by
            // the id that Db.NewRow assigned.
            Assert.True(new SHGCircle().postAnyWay(circle, EntryEnum.New));
            SHGCircleDS circleLoaded = new SHGCircleDS();
            new SHGCircle().fillByID(circleLoaded, Id(circle));
            string circleCode = Db.Code();
            circleLoaded.Tables[0].Rows[0]["Code"] = circleCode;
            Assert.True(new SHGCircle().update(circleLoaded, new ErrorData()));
            Assert.Equal(Id(circle), new SHGCircle().getSHGCircleIDByCircleCode(circleCode));
            Assert.True(new SHGCircle().delete(circleLoaded, new ErrorData()));
            Assert.Null(new SHGCircle().getSHGCircleIDByCircleCode(circleCode));

            SHGPromoterDS promoter = new SHGPromoterDS();
            DataRow row = Db.NewRow(promoter.Tables[0], "ShgPromoterID");
            row["name"] = "Promoter " + Db.Code();
            promoter.Tables[0].Rows.Add(row);
            Assert.True(new SHGPromoter().postAnyWay(promoter, EntryEnum.New));
            SHGPromoterDS promoterLoaded = new SHGPromoterDS();
            new SHGPromoter().fillByID(promoterLoaded, Id(promoter));
            promoterLoaded.Tables[0].Rows[0]["isown"] = 1;
            Assert.True(new SHGPromoter().update(promoterLoaded, new ErrorData()));
            // getIsOwn reads the updated flag back as 1.
            Assert.Equal(1, new SHGPromoter().getIsOwn(Id(promoter)));
            Assert.True(new SHGPromoter().delete(promoterLoaded, new ErrorData()));
            // After delete, getIsOwn returns 0, the same value it gives for an id that was never
            // stored, so 0 does not tell a missing promoter from one that is not its own.
            Assert.Equal(0, new SHGPromoter().getIsOwn(Id(promoter)));
        }

        [Fact]
        public void PromoterIsRegisteredAndListedByType()
        {
            SHGPromoterDS ds = new SHGPromoterDS();
            DataRow row = Db.NewRow(ds.Tables["ShgPromoter"], "ShgPromoterID");
            string name = "Promoter " + Db.Code();
            row["name"] = name;
            row["Type"] = 2;
            row["isown"] = 1;
            ds.Tables["ShgPromoter"].Rows.Add(row);
            Assert.True(new SHGPromoter().insert(ds, new ErrorData()));

            SHGPromoter promoter = new SHGPromoter();
            // Listing by type 2 includes the promoter while type 1 does not, so the list is
            // filtered by the Type column set above.
            Assert.Contains(promoter.getSHGPromotorList(2).Tables[0].Select(), r => r["Name"].ToString() == name);
            Assert.DoesNotContain(promoter.getSHGPromotorList(1).Tables[0].Select(), r => r["Name"].ToString() == name);
            Assert.Contains(promoter.getSHGPromoters().Tables[0].Select(), r => r["Name"].ToString() == name);
            Assert.Equal(1, promoter.getIsOwn(Id(ds)));
            Assert.Equal(0, promoter.getIsOwn(Db.Id()));
        }
    }
}
