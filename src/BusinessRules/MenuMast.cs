using System.Data;

namespace BusinessRules
{
    /// <summary>The menu items (MenuMast), each opening a form of the host.</summary>
    public class MenuMast
    {
        /// <summary>The menu item that opens the form; empty when there is none.</summary>
        public string getMenuItemIdByFormID(string formId)
        {
            DataSet ds = DataAccess.DataBase.query("SELECT MenuMastID FROM MenuMast WHERE FormID = @id AND R = 0", "@id", formId);
            return ds.Tables[0].Rows.Count == 0 ? string.Empty : ds.Tables[0].Rows[0]["MenuMastID"].ToString();
        }
    }
}
