using System;
using System.Data;
using DataAccess;

namespace Share.Tests
{
    /// <summary>Rows and fixed data that the database tests share.</summary>
    public static class Db
    {
        private static int counter;

        public static string Id()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>A short code that no other test uses.</summary>
        public static string Code()
        {
            return "C" + System.Threading.Interlocked.Increment(ref counter) + new Random().Next(999);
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
