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
            int width;
            return getNoConfig(nomastId, date, transaction, out width);
        }

        private Number getNoConfig(string nomastId, DateTime date, IDbTransaction transaction, out int width)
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
                    width = Convert.ToInt32(reader["Width"]);
                    setNumber(number, Convert.ToInt32(reader["LastNo"]) + 1, width);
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

        /// <summary>
        /// The next party number of the series codeFix (the party head's NoMastId), taken inside the
        /// transaction. A series that is kept for each SHG district and taluk (districtId and talukId
        /// given, the series #PG) goes on from the highest number of its parties there, and its prefix
        /// is followed by the district and taluk codes; any other series moves on from its LastNo.
        /// </summary>
        public Number newPartyNo(string codeFix, string locId, string secId, string districtId, string talukId, string locBrPfix,
            string secBrPfix, string shgDistrictCode, string shgTalukCode, IDbTransaction transaction, DataBase db)
        {
            DateTime today = db.GetEntrydt();
            int width;
            Number number = getNoConfig(codeFix, today, transaction, out width);
            number.pPfix = number.pPfix + shgDistrictCode + shgTalukCode;
            if (districtId == null)
            {
                takeNumber(codeFix, today, number, transaction, db);
                setNumber(number, number.vcNo, width);
                return number;
            }
            IDbCommand command = transaction.Connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = "SELECT MAX(PartyMast.Vcno) FROM PartyMast INNER JOIN PartyExtra ON PartyMast.PartyMastId = PartyExtra.PartyMastId"
                + " WHERE PartyMast.NoMastId = @id AND PartyExtra.ShgDistrictId = @district AND PartyExtra.ShgTalukId = @taluk";
            DataBase.addParameter(command, "@id", codeFix);
            DataBase.addParameter(command, "@district", districtId);
            DataBase.addParameter(command, "@taluk", talukId ?? string.Empty);
            object last = command.ExecuteScalar();
            setNumber(number, (last == null || last == DBNull.Value ? 0 : Convert.ToInt32(last)) + 1, width);
            return number;
        }

        /// <summary>
        /// The party number entered by hand (a party brought from another centre, or a series entered
        /// by hand): prefix, serial and suffix as given, the serial padded with zeros to the width of
        /// the series codeFix. The series is left as it is.
        /// </summary>
        public Number newPartyNoByMannual(string codeFix, string locBrPfix, string secBrPfix, string pfix, int vcno, string sfix,
            string shgDistrictCode, string shgTalukCode, IDbTransaction transaction, DataBase db)
        {
            int width;
            Number number = getNoConfig(codeFix, db.GetEntrydt(), transaction, out width);
            number.pPfix = pfix;
            number.sPfix = sfix;
            setNumber(number, vcno, width);
            return number;
        }

        // The serial, its padding and the whole number.
        private static void setNumber(Number number, int vcNo, int width)
        {
            number.vcNo = vcNo;
            number.pZero = new string('0', Math.Max(0, width - vcNo.ToString().Length));
            number.no = number.pPfix + number.pZero + number.vcNo + number.sPfix;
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
