using System.Data;
using Common;
using DataAccess;

namespace BusinessRules
{
    /// <summary>The elements a voucher line splits into (#PRINCIPLE, #SHAREFEE, #DIVIDEND, ...).</summary>
    public class Element
    {
        /// <summary>The elements of share accounts, one row each (ElementId, Name).</summary>
        public DataSet getShareElements()
        {
            DataBase db = new DataBase();
            using (IDbConnection connection = db.GetConnection())
            {
                return db.ExecuteDataset(connection, CommandType.Text, "SELECT ElementId, Name FROM Element" + Settings.dbNoLockString + " WHERE IsShare = 1 AND R = 0 ORDER BY SlNo");
            }
        }
    }
}
