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
