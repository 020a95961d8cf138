using System;
using System.Data;
using Common;
using Common.Model;

namespace DataAccess
{
    /// <summary>
    /// The number series (NoMast): each series, from a date on, gives numbers Pfix + zero-padded
    /// serial + Sfix, automatically (NoEntryType 0) or as entered by hand (1).
    /// </summary>
    public class NomastDB
    {
        /// <summary>The series' configuration in force on the date: the row with the latest FromDt not after it.</summary>
        public Number getNoConfig(string nomastId, DateTime date, IDbTransaction transaction)
        {
            IDbCommand command = transaction == null ? new DataBase().GetConnection().CreateCommand() : transaction.Connection.CreateCommand();
            try
            {
                command.Transaction = transaction;
                command.CommandText = "SELECT NoEntryType, Pfix, Sfix, Width, LastNo FROM NoMast WHERE NoMastID = @id AND FromDt <= @dt ORDER BY FromDt DESC";
                DataBase.addParameter(command, "@id", nomastId);
                DataBase.addParameter(command, "@dt", date);
                Number number = new Number();
                using (IDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        throw new Exception("NO NUMBER SERIES " + nomastId + " ON " + date.ToString("yyyy-MM-dd"));
                    }
                    number.noEntryType = Convert.ToInt32(reader["NoEntryType"]);
                    number.pPfix = reader["Pfix"].ToString();
                    number.sPfix = reader["Sfix"].ToString();
                    number.vcNo = Convert.ToInt32(reader["LastNo"]) + 1;
                    number.pZero = new string('0', Math.Max(0, Convert.ToInt32(reader["Width"]) - number.vcNo.ToString().Length));
                    number.no = number.pPfix + number.pZero + number.vcNo + number.sPfix;
                }
                return number;
            }
            finally
            {
                if (transaction == null)
                {
                    command.Connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Gives the row the next number of its NoMastId series on the row's date, into numberField
        /// and Pfix, Vcno and Sfix, and moves the series on; a series entered by hand is left as it is.
        /// </summary>
        public void createNewTransactionNumber(DataRow row, string numberField, string dateField, IDbTransaction transaction, DataBase db)
        {
            Number number = getNoConfig(row["NoMastId"].ToString(), Convert.ToDateTime(row[dateField]), transaction);
            if (number.noEntryType != 0)
            {
                return;
            }
            takeNumber(row["NoMastId"].ToString(), Convert.ToDateTime(row[dateField]), number, transaction, db);
            row[numberField] = number.no;
            row["Pfix"] = number.pPfix;
            row["Vcno"] = number.vcNo;
            row["Sfix"] = number.sPfix;
        }

        /// <summary>
        /// Numbers a new account from its NomastId series on its AcOpenDt: Pfix, Pzero, VcNo, Sfix,
        /// Account and AccountK. A series entered by hand keeps the VcNo given; an account that
        /// has its number keeps it.
        /// </summary>
        public void createNewAccountNumber(DataRow acmastRow, IDbTransaction transaction, DataBase db)
        {
            if (acmastRow["Account"].ToString() != string.Empty)
            {
                return;
            }
            DateTime openDate = Convert.ToDateTime(acmastRow["AcOpenDt"]);
            Number number = getNoConfig(acmastRow["NomastId"].ToString(), openDate, transaction);
            if (number.noEntryType == 0)
            {
                takeNumber(acmastRow["NomastId"].ToString(), openDate, number, transaction, db);
            }
            else
            {
                number.vcNo = Convert.ToInt32(acmastRow["VcNo"]);
                number.pZero = string.Empty;
            }
            acmastRow["Pfix"] = number.pPfix;
            acmastRow["Pzero"] = number.pZero;
            acmastRow["VcNo"] = number.vcNo;
            acmastRow["Sfix"] = number.sPfix;
            acmastRow["Account"] = number.pPfix + number.pZero + number.vcNo + number.sPfix;
            acmastRow["AccountK"] = number.pPfix + number.vcNo;
        }

        /// <summary>True when no other live account under the same head has the row's account number.</summary>
        public bool validateDuplicateAccountNumber(DataRow acmastRow, EntryEnum entry, IDbTransaction transaction, DataBase db)
        {
            IDbCommand command = transaction.Connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = "SELECT COUNT(*) FROM AcMast WHERE Account = @account AND AcParentId = @parent AND AcMastID <> @id AND R = 0";
            DataBase.addParameter(command, "@account", acmastRow["Account"].ToString());
            DataBase.addParameter(command, "@parent", acmastRow["AcParentId"].ToString());
            DataBase.addParameter(command, "@id", acmastRow["AcMastID"].ToString());
            return Convert.ToInt32(command.ExecuteScalar()) == 0;
        }

        // Moves the series on to the number taken, inside the caller's transaction.
        private void takeNumber(string nomastId, DateTime date, Number number, IDbTransaction transaction, DataBase db)
        {
            IDbCommand command = transaction.Connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = "UPDATE NoMast SET LastNo = @no WHERE NoMastID = @id AND FromDt = (SELECT MAX(FromDt) FROM NoMast WHERE NoMastID = @id AND FromDt <= @dt)";
            DataBase.addParameter(command, "@no", number.vcNo);
            DataBase.addParameter(command, "@id", nomastId);
            DataBase.addParameter(command, "@dt", date);
            command.ExecuteNonQuery();
        }
    }
}
