using System;
using System.Configuration;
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
            Insert("PlaceMast", "PlaceMastID, PlaceName", id, name);
            return id;
        }

        /// <summary>An account head of the group superId.</summary>
        public static string Head(string name, string superId)
        {
            string id = Id();
            Insert("AcMast", "AcMastID, Name, AcSuperId", id, name, superId);
            return id;
        }

        /// <summary>A live account under the head, numbered vcNo, of the party (or none).</summary>
        public static string Account(string headId, int vcNo, string name, string partyMastId)
        {
            string id = Id();
            Insert("AcMast", "AcMastID, AcParentId, Pfix, VcNo, Account, Name, PartyMastId, LocID", id, headId, "A", vcNo, "A" + vcNo.ToString("000"), name, partyMastId, "#L1");
            return id;
        }

        /// <summary>Inserts one row; the values go in as parameters.</summary>
        public static void Insert(string table, string columns, params object[] values)
        {
            Execute("INSERT INTO " + table + " (" + columns + ") VALUES (" + Parameters(values.Length) + ")", values);
        }

        /// <summary>"@p0, @p1, ..." for count values.</summary>
        public static string Parameters(int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = "@p" + i;
            }
            return string.Join(", ", names);
        }

        /// <summary>The first value of the query, whose values are the parameters @p0, @p1, ...</summary>
        public static object Scalar(string sql, params object[] values)
        {
            using (IDbConnection connection = new DataBase().GetConnection())
            {
                return Command(connection, sql, values).ExecuteScalar();
            }
        }

        /// <summary>Numbers the head's new sub-accounts from a series of its own: pfix + 4 digits; the head's prefix is H + pfix.</summary>
        public static void Numbering(string headId, string pfix)
        {
            string series = Id();
            Insert("NoMast", "NoMastID, Pfix, Width", series, pfix, 4);
            Insert("AcNomast", "AcMastID, NoMastID", headId, series);
            Execute("UPDATE AcMast SET Pfix = @p0, BalSheet = @p1, HasSubAc = @p2 WHERE AcMastID = @p3", "H" + pfix, 1, 1, headId);
        }

        /// <summary>A live party with its number and address.</summary>
        public static string Party(string name)
        {
            string id = Id();
            Insert("PartyMast", "PartyMastId, PartyNo, Name, Add3, post, PinCode, LocId, Dt", id, Code(), name, "Hunsur", "Bilikere", "571105", "#L1", "2024-04-01");
            return id;
        }

        /// <summary>A bill on the date with one voucher line and its share element line (when element is given); the bill's id.</summary>
        public static string Post(string date, string ledger, string head, string sub, decimal cr, decimal dr, string element, string trType)
        {
            string bill = Id(), voucher = Id();
            Insert("VoucherBillType", "VoucherBillTypeID, Name, Pfix", bill, "Receipt", "R");
            Insert("BillMast", "BillMastID, BillNo, Dt, TNo, LocID, SecID, VcTypeSubId", bill, Code(), date, 1, "#L1", "#S1", bill);
            Insert("Voucher", "VoucherID, BillMastID, AcMastID, AcHeadID, AcSubID, Dt, Cr, Dr, LocID, SecID", voucher, bill, ledger, head, sub, date, cr, dr, "#L1", "#S1");
            if (element != null)
            {
                Insert("VoShareDet", "VoShareDetID, BillMastID, VoucherID, AcMastID, AcHeadID, AcSubID, ElementID, VoTrTypeID, Cr, Dr, EffectDt, LocID, SecID",
                    Id(), bill, voucher, ledger, head, sub, element, trType, cr, dr, date, "#L1", "#S1");
            }
            return bill;
        }

        /// <summary>Runs the action while the database is out of reach (a closed port on this machine).</summary>
        public static void Unreachable(Action action)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Share"];
            string kept = settings.ConnectionString;
            settings.ConnectionString = "Host=127.0.0.1;Port=1;Database=share;Username=postgres";
            try
            {
                action();
            }
            finally
            {
                settings.ConnectionString = kept;
            }
        }

        /// <summary>Runs the statement, whose values are the parameters @p0, @p1, ...</summary>
        public static void Execute(string sql, params object[] values)
        {
            using (IDbConnection connection = new DataBase().GetConnection())
            {
                Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        public static IDbCommand Command(IDbConnection connection, string sql, object[] values)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
