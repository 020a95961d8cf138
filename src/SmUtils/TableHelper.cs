using System.Data;

namespace SmUtils
{
    public class TableHelper
    {
        /// <summary>Deletes each of the rows, e.g. the result of a Select.</summary>
        public static void deleteRows(DataRow[] rows)
        {
            foreach (DataRow row in rows)
            {
                row.Delete();
            }
        }
    }
}
