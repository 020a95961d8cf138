using System.Data;

namespace Common
{
    /// <summary>
    /// The validation messages of one save, one row each in the table Error (Code, Message), for
    /// the host to show.
    /// </summary>
    public class ErrorData : DataSet
    {
        public const string ERROR_TABLE = "Error";

        public ErrorData()
        {
            DataTable table = Tables.Add(ERROR_TABLE);
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Message", typeof(string));
        }
    }
}
