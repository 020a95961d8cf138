// Plays the host's part: fills the session settings, then calls the library as the host's screens do.
using System;
using System.Data;
using Common;
using Share;
using Share.DS;

namespace ShareExample
{
    public class Program
    {
        public static int Main()
        {
            Settings.userInfo.userName = "admin";
            Settings.companyInfo.ActivePHID = "#L1";
            Settings.generalSetting.lang = "KN";
            Settings.locationInfo.yearStartDt = "2024-04-01";
            Settings.locationInfo.yearEndDt = "2025-03-31";

            string districtPlace = NewPlace("Mysuru");
            SHGDistrictDS districtDS = new SHGDistrictDS();
            DataRow district = NewRow(districtDS.Tables["shgDistrict"], "SHGDISTRICTID");
            district["DISTRICTID"] = districtPlace;
            district["DISTRICTCODE"] = "MYS";
            districtDS.Tables["shgDistrict"].Rows.Add(district);
            ErrorData errors = new ErrorData();
            if (!new SHGDistrict().insert(districtDS, errors))
            {
                return Fail(errors);
            }

            SHGTalukDS talukDS = new SHGTalukDS();
            DataRow taluk = NewRow(talukDS.Tables["ShgTaluk"], "SHGTALUKID");
            taluk["SHGDISTRICTID"] = district["SHGDISTRICTID"];
            taluk["TALUKID"] = NewPlace("Nanjangud");
            taluk["TALUKCODE"] = "NJD";
            talukDS.Tables["ShgTaluk"].Rows.Add(taluk);
            if (!new SHGTaluk().insert(talukDS, errors))
            {
                return Fail(errors);
            }

            Console.WriteLine("SHG districts:");
            foreach (DataRow row in new SHGDistrict().getSHGDistrictList().Tables[0].Rows)
            {
                Console.WriteLine("  " + row["DistrictCode"] + "  " + row["PlaceName"]);
            }
            Console.WriteLine("SHG taluks:");
            foreach (DataRow row in new SHGTaluk().getShgTalukList().Tables[0].Rows)
            {
                Console.WriteLine("  " + row["TalukCode"] + "  " + row["PlaceName"]);
            }
            return 0;
        }

        // The place master belongs to the host's own screens; the example adds the places it needs.
        private static string NewPlace(string name)
        {
            string id = Guid.NewGuid().ToString("N");
            DataAccess.DataBase db = new DataAccess.DataBase();
            using (IDbConnection connection = db.GetConnection())
            {
                db.ExecuteNonQuery(connection, CommandType.Text, "INSERT INTO PlaceMast (PlaceMastID, PlaceName) VALUES ('" + id + "', '" + name + "')");
            }
            return id;
        }

        private static DataRow NewRow(DataTable table, string idField)
        {
            DataRow row = table.NewRow();
            row[idField] = Guid.NewGuid().ToString("N");
            row["LocID"] = "#L1";
            row["PhID"] = "#L1";
            row["EDt"] = DateTime.Now;
            return row;
        }

        private static int Fail(ErrorData errors)
        {
            foreach (DataRow row in errors.Tables[0].Rows)
            {
                Console.WriteLine(row["Code"] + ": " + row["Message"]);
            }
            return 1;
        }
    }
}
