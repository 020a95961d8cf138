using System;
using System.Data;
using System.Globalization;

namespace Common
{
    /// <summary>
    /// Helpers that the DAL classes share: linking a DataSet's rows to its master row, the entry
    /// mode flag and the text of values put into SQL.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Gives the master row a new id when it has none, copies that id into the column of the
        /// same name of every other row that has none, and stamps EDt on every row that is saved.
        /// </summary>
        public static void FillLink(DataSet ds, string masterTable, string idField, DateTime entryDt)
        {
            DataTable master = ds.Tables[masterTable];
            DataRow masterRow = master.Rows[0];
            if (masterRow[idField].ToString() == string.Empty)
            {
                masterRow[idField] = BusinessRules.BusinessHelper.NewPrimaryID(master.TableName);
            }
            object id = masterRow[idField];
            foreach (DataTable table in ds.Tables)
            {
                bool hasId = table != master && table.Columns.Contains(idField);
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Unchanged)
                    {
                        continue;
                    }
                    if (hasId && row[idField].ToString() == string.Empty)
                    {
                        row[idField] = id;
                    }
                    if (table.Columns.Contains("EDt"))
                    {
                        row["EDt"] = entryDt;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the rows that an entry-mode save writes: T (not current) takes the bill type
        /// security, so a row that waits for authorisation stays out of the lists.
        /// </summary>
        public static void fillEntryModeFlag(DataSet ds, int billTypeSecurity)
        {
            foreach (DataTable table in ds.Tables)
            {
                if (!table.Columns.Contains("T"))
                {
                    continue;
                }
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        row["T"] = billTypeSecurity;
                    }
                }
            }
        }

        /// <summary>A date as yyyy-MM-dd, for SQL literals and DateTime columns; other text stays as it is.</summary>
        public static string CleanDate(string date)
        {
            DateTime value;
            return DateTime.TryParse(date, out value) ? value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : date;
        }

        /// <summary>A date and time as yyyy-MM-dd HH:mm:ss; other text stays as it is.</summary>
        public static string CleanDateTime(string date)
        {
            DateTime value;
            return DateTime.TryParse(date, out value) ? value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : date;
        }

        /// <summary>Text for a quoted SQL literal: each quote doubled.</summary>
        public static string CleanString(string text)
        {
            return text == null ? string.Empty : text.Replace("'", "''");
        }
    }
}
