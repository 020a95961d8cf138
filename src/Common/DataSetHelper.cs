using System;
using System.Collections.Generic;
using System.Data;

namespace Common
{
    /// <summary>Copies of DataTables grouped by columns, as a GROUP BY of SQL does.</summary>
    public class DataSetHelper
    {
        /// <summary>
        /// A new table tableName with one row per group of the source rows that pass rowFilter.
        /// fieldList names the columns, each either a column (a group column, or one whose value
        /// comes from the group's first row) or a sum with its name: SUM(Cr) Cr. groupBy lists
        /// the group columns.
        /// </summary>
        public DataTable SelectGroupByInto(string tableName, DataTable sourceTable, string fieldList, string rowFilter, string groupBy)
        {
            DataTable result = new DataTable(tableName);
            List<string[]> fields = new List<string[]>();
            foreach (string item in fieldList.Split(','))
            {
                string field = item.Trim();
                int open = field.IndexOf('(');
                if (open < 0)
                {
                    fields.Add(new string[] { null, field, field });
                    result.Columns.Add(field, sourceTable.Columns[field].DataType);
                    continue;
                }
                int close = field.IndexOf(')');
                if (field.Substring(0, open).Trim().ToUpper() != "SUM")
                {
                    throw new NotSupportedException(field);
                }
                string column = field.Substring(open + 1, close - open - 1).Trim();
                string name = field.Substring(close + 1).Trim();
                fields.Add(new string[] { "SUM", column, name == string.Empty ? column : name });
                result.Columns.Add(fields[fields.Count - 1][2], typeof(decimal));
            }
            string[] groupColumns = groupBy.Split(',');
            Dictionary<string, List<DataRow>> groups = new Dictionary<string, List<DataRow>>();
            List<string> order = new List<string>();
            foreach (DataRow row in sourceTable.Select(rowFilter))
            {
                string key = string.Empty;
                foreach (string column in groupColumns)
                {
                    key += row[column.Trim()].ToString() + "\u0001";
                }
                if (!groups.ContainsKey(key))
                {
                    groups[key] = new List<DataRow>();
                    order.Add(key);
                }
                groups[key].Add(row);
            }
            foreach (string key in order)
            {
                List<DataRow> rows = groups[key];
                DataRow newRow = result.NewRow();
                foreach (string[] field in fields)
                {
                    newRow[field[2]] = field[0] == null ? rows[0][field[1]] : sum(rows, field[1]);
                }
                result.Rows.Add(newRow);
            }
            return result;
        }

        private static decimal sum(List<DataRow> rows, string column)
        {
            decimal total = 0;
            foreach (DataRow row in rows)
            {
                if (row[column] != DBNull.Value)
                {
                    total += Convert.ToDecimal(row[column]);
                }
            }
            return total;
        }
    }
}
