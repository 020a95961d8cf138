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
        /// <summary>
        /// Saves a district, a taluk under it, a customer and his share account, printing the lists
        /// between. Each step needs an id from the one before it. Every insert writes into the one
        /// ErrorData, and the first insert that answers false ends the run with exit code 1 through
        /// Fail; reaching the end gives 0.
        /// </summary>
        public static int Main()
        {
            // The library reads these static session settings, so they are filled before any call.
            // For example, validateBackDateMasterEntry fails a new master dated before
            // yearStartDt, and the party and account below are dated 2024-06-01, inside the year.
            Settings.userInfo.userName = "admin";
            Settings.companyInfo.ActivePHID = "#L1";
            Settings.generalSetting.lang = "KN";
            Settings.locationInfo.yearStartDt = "2024-04-01";
            Settings.locationInfo.yearEndDt = "2025-03-31";

            // The district refers to its place by DISTRICTID, so the PlaceMast row is written
            // first, straight to the database.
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
            // Ties the taluk to its district through the id that NewRow gave the district row.
            taluk["SHGDISTRICTID"] = district["SHGDISTRICTID"];
            taluk["TALUKID"] = NewPlace("Nanjangud");
            taluk["TALUKCODE"] = "NJD";
            talukDS.Tables["ShgTaluk"].Rows.Add(taluk);
            if (!new SHGTaluk().insert(talukDS, errors))
            {
                return Fail(errors);
            }

            Console.WriteLine("SHG districts:");
            // The list comes back as the first table of a DataSet, one row per district with
            // DistrictCode and PlaceName.
            foreach (DataRow row in new SHGDistrict().getSHGDistrictList().Tables[0].Rows)
            {
                Console.WriteLine("  " + row["DistrictCode"] + "  " + row["PlaceName"]);
            }
            Console.WriteLine("SHG taluks:");
            foreach (DataRow row in new SHGTaluk().getShgTalukList().Tables[0].Rows)
            {
                Console.WriteLine("  " + row["TalukCode"] + "  " + row["PlaceName"]);
            }

            // A customer, registered under the customers' head #C with his address.
            PartyMastDS partyDS = new PartyMastDS();
            DataRow party = NewRow(partyDS.Tables["PartyMast"], "PartyMastId");
            // getPartyHeadProperties looks up a ParentId among PartyMast rows of Type 2, the party
            // heads, with R = 0.
            party["ParentId"] = "#C";
            party["Type"] = 3;
            party["SecId"] = "#S1";
            party["Dt"] = new DateTime(2024, 6, 1);
            party["Name"] = "RAVI KUMAR";
            party["Add1"] = "MAIN ROAD";
            party["ComAddressId"] = "#PA";
            partyDS.Tables["PartyMast"].Rows.Add(party);
            // Each companion table gets one row with its own id column (table name plus "Id", for
            // example PartyMastKId), tied to the party by PartyMastId.
            foreach (string table in new[] { "PartyMastK", "PartyExtra", "Address" })
            {
                DataRow row = NewRow(partyDS.Tables[table], table + "Id");
                row["PartyMastId"] = party["PartyMastId"];
                partyDS.Tables[table].Rows.Add(row);
            }
            partyDS.Tables["Address"].Rows[0]["AddcategoryId"] = "#PA";
            partyDS.Tables["Address"].Rows[0]["Add1"] = "MAIN ROAD";
            if (!new PartyMast().insert(partyDS, errors))
            {
                return Fail(errors);
            }

            // His share account under the share capital head, with 500 of shares brought forward.
            ShareMastDS shareDS = new ShareMastDS();
            DataRow account = NewRow(shareDS.Tables["AcMast"], "AcMastID");
            // The head is written straight to the database with its number series, and its id
            // becomes the account's parent.
            account["AcParentId"] = NewShareHead();
            account["SecID"] = "#S1";
            account["PartyMastId"] = party["PartyMastId"];
            account["AcOpenDt"] = new DateTime(2024, 6, 1);
            shareDS.Tables["AcMast"].Rows.Add(account);
            foreach (string table in new[] { "AcmastK", "AcExtra", "AcOp" })
            {
                // These rows get only NewRow's id and stamps, with "ID" appended to the table
                // name, for example AcOpID.
                shareDS.Tables[table].Rows.Add(NewRow(shareDS.Tables[table], table + "ID"));
            }
            shareDS.Tables["AcOp"].Rows[0]["OpAmt"] = 500;
            if (!new ShareMast().insert(shareDS, errors))
            {
                return Fail(errors);
            }

            Console.WriteLine("Share status on 2025-03-31:");
            // R = 0 keeps rows not marked removed, since FillDeleteFlag sets R = 1 on a removed
            // record. The dates bound the financial year set in Settings.
            foreach (DataRow row in new ShareStatus().getShareMastStatusByCondi("ShareViewAll.R = 0 AND ShareViewAll.T = 0", "#ALL", "2025-03-31", "", "2024-04-01").Tables[0].Rows)
            {
                Console.WriteLine("  " + row["Account"] + "  " + row["Name"] + "  " + row["BAL"]);
            }
            return 0;
        }

        // The account heads belong to the host's own screens too: a share capital head whose accounts
        // are numbered S0001, S0002, ... from its own number series.
        private static string NewShareHead()
        {
            // Format "N" gives 32 hex digits without hyphens, in lower case, while
            // BusinessHelper.NewPrimaryID upper-cases its ids.
            string id = Guid.NewGuid().ToString("N"), series = Guid.NewGuid().ToString("N");
            Execute("INSERT INTO AcMast (AcMastID, Name, AcSuperId, Pfix) VALUES (@p0, @p1, @p2, @p3)", id, "SHARE CAPITAL", "#ACMASSHARECAPITAL", "SH");
            // The width is passed as text because Execute binds every value as DbType.String.
            Execute("INSERT INTO NoMast (NoMastID, Pfix, Width) VALUES (@p0, @p1, @p2)", series, "S", "4");
            Execute("INSERT INTO AcNomast (AcMastID, NoMastID) VALUES (@p0, @p1)", id, series);
            return id;
        }

        // The place master belongs to the host's own screens; the example adds the places it needs.
        private static string NewPlace(string name)
        {
            string id = Guid.NewGuid().ToString("N");
            Execute("INSERT INTO PlaceMast (PlaceMastID, PlaceName) VALUES (@p0, @p1)", id, name);
            return id;
        }

        // Runs the statement with the values as its parameters @p0, @p1, ...
        private static void Execute(string sql, params string[] values)
        {
            DataAccess.DataBase db = new DataAccess.DataBase();
            // Every call opens its own connection, which the using block closes once the statement
            // has run.
            using (IDbConnection connection = db.GetConnection())
            {
                System.Data.Common.DbCommand command = db.getSqlStringCommand(sql);
                for (int i = 0; i < values.Length; i++)
                {
                    // The parameter name follows the index, so values[0] binds @p0 and values[1]
                    // binds @p1.
                    db.addInParameter(command, "@p" + i, DbType.String, values[i]);
                }
                db.ExecuteNonQuery(connection, command);
            }
        }

        /// <summary>
        /// Gives a row that is not yet added to its table, with a new id and the "#L1" branch
        /// stamps. The caller must add it to Rows. LocID, PhID and EDt must exist as columns or the
        /// indexer throws, while MID is set only where the table has it.
        /// </summary>
        private static DataRow NewRow(DataTable table, string idField)
        {
            DataRow row = table.NewRow();
            row[idField] = Guid.NewGuid().ToString("N");
            row["LocID"] = "#L1";
            row["PhID"] = "#L1";
            // Stamped from the local clock, not from DataBase's entry date.
            row["EDt"] = DateTime.Now;
            if (table.Columns.Contains("MID"))
            {
                row["MID"] = "#L1";
            }
            return row;
        }

        private static int Fail(ErrorData errors)
        {
            // Prints each message's Code and Message from the first table of the ErrorData, then
            // gives exit code 1.
            foreach (DataRow row in errors.Tables[0].Rows)
            {
                Console.WriteLine(row["Code"] + ": " + row["Message"]);
            }
            return 1;
        }
    }
}
