using System;
using System.Data;
using DataAccess;

namespace Share.Tests
{
    /// <summary>Rows and fixed data that the database tests share.</summary>
    public static class Db
    {
        public static string Id()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>A six-character code that no other test uses.</summary>
        public static string Code()
        {
            return Id().Substring(0, 6);
        }

        /// <summary>A new row with its id and the columns that every table requires.</summary>
        public static DataRow NewRow(DataTable table, string idField)
        {
            DataRow row = table.NewRow();
            row[idField] = Id();
            foreach (string column in new[] { "LocID", "PhID", "MID" })
            {
                if (table.Columns.Contains(column) && row[column] == DBNull.Value)
                {
                    row[column] = "#L1";
                }
            }
            if (table.Columns.Contains("EDt"))
            {
                row["EDt"] = DateTime.Now;
            }
            return row;
        }

        public static string Place(string name)
        {
            string id = Id();
            Execute("INSERT INTO PlaceMast (PlaceMastID, PlaceName) VALUES ('" + id + "', '" + name + "')");
            return id;
        }

        /// <summary>An account head of the group superId.</summary>
        public static string Head(string name, string superId)
        {
            string id = Id();
            Execute("INSERT INTO AcMast (AcMastID, Name, AcSuperId) VALUES ('" + id + "', '" + name + "', '" + superId + "')");
            return id;
        }

        /// <summary>A live account under the head, numbered vcNo, of the party (or none).</summary>
        public static string Account(string headId, int vcNo, string name, string partyMastId)
        {
            string id = Id();
            Execute("INSERT INTO AcMast (AcMastID, AcParentId, Pfix, VcNo, Account, Name, PartyMastId, LocID) VALUES ('" + id + "', '"
                + headId + "', 'A', " + vcNo + ", 'A" + vcNo.ToString("000") + "', '" + name + "', " + (partyMastId == null ? "NULL" : "'" + partyMastId + "'") + ", '#L1')");
            return id;
        }

        /// <summary>Inserts one row; each value goes in as a quoted literal.</summary>
        public static void Insert(string table, string columns, params object[] values)
        {
            Execute("INSERT INTO " + table + " (" + columns + ") VALUES ('" + string.Join("', '", values) + "')");
        }

        public static object Scalar(string sql)
        {
            DataBase db = new DataBase();
            using (IDbConnection connection = db.GetConnection())
            {
                return db.ExecuteScalar(connection, CommandType.Text, sql);
            }
        }

        public static void Execute(string sql)
        {
            DataBase db = new DataBase();
            using (IDbConnection connection = db.GetConnection())
            {
                db.ExecuteNonQuery(connection, CommandType.Text, sql);
            }
        }
    }
}
