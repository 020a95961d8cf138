using System;
using System.Data;
using Common;

namespace BusinessRules
{
    /// <summary>Helpers that the business classes share: ids, the delete flag and the validation messages.</summary>
    public class BusinessHelper
    {
        /// <summary>A new id for a row of the table.</summary>
        public static string NewPrimaryID(string tableName)
        {
            return Guid.NewGuid().ToString("N").ToUpper();
        }

        /// <summary>Marks the record removed: R = 1 on every row of the DataSet that carries its id.</summary>
        public static void FillDeleteFlag(DataSet ds, string tableName, string idField)
        {
            object id = ds.Tables[tableName].Rows[0][idField];
            foreach (DataTable table in ds.Tables)
            {
                if (!table.Columns.Contains(idField) || !table.Columns.Contains("R"))
                {
                    continue;
                }
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted && row[idField].Equals(id))
                    {
                        row["R"] = 1;
                    }
                }
            }
        }

        /// <summary>The date and time of this entry, as DataBase stamps it on the rows.</summary>
        public static DateTime getEntryDt()
        {
            return new DataAccess.DataBase().GetEntrydt();
        }

        /// <summary>False when a master's date (dt) is after the date of entry.</summary>
        public bool validateFutureDateMasterEntry(string dt)
        {
            return Convert.ToDateTime(dt).Date <= getEntryDt().Date;
        }

        /// <summary>False when a new master is dated before the start of the financial year in use.</summary>
        public bool validateBackDateMasterEntry(string dt, EntryEnum entry)
        {
            string yearStart = Settings.locationInfo.yearStartDt;
            return entry != EntryEnum.New || string.IsNullOrEmpty(yearStart) || Convert.ToDateTime(dt).Date >= Convert.ToDateTime(yearStart).Date;
        }

        /// <summary>The values of the column in the rows as a list for SQL's IN(...): 'a','b'.</summary>
        public static string getInListString(DataRow[] rows, string column)
        {
            string[] values = new string[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                values[i] = "'" + Utility.CleanString(rows[i][column].ToString()) + "'";
            }
            return string.Join(",", values);
        }

        /// <summary>Adds the message to errorData and answers false, so that callers can write valid &amp;= logerror(...).</summary>
        public static bool logerror(string code, string message, ErrorData errorData)
        {
            errorData.Tables[ErrorData.ERROR_TABLE].Rows.Add(code, message);
            return false;
        }

        /// <summary>
        /// Adds a message known by its code (the host shows the code's text) with its context; an
        /// error answers false, so that callers can write valid &amp;= logerror(...).
        /// </summary>
        public static bool logerror(string code, ErrorData errorData, bool isError, string message)
        {
            errorData.Tables[ErrorData.ERROR_TABLE].Rows.Add(code, message);
            return !isError;
        }

        /// <summary>Adds the column to the first table of ds, of the type named (STRING, DECIMAL, ...), unless it has it.</summary>
        public static void createColumn(DataSet ds, string columnName, string typeName)
        {
            if (!ds.Tables[0].Columns.Contains(columnName))
            {
                ds.Tables[0].Columns.Add(columnName, Type.GetType("System." + typeName, true, true));
            }
        }
    }
}
