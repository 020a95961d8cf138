using System.Data;
using DataAccess;

namespace BusinessRules
{
    /// <summary>The pick-list codes (PLCodeMast): each code of a list (PLType, e.g. #SALUTE) with its name and regional-language name.</summary>
    public class PLCodeMast
    {
        /// <summary>The regional-language name of the code in the list; empty when there is none.</summary>
        public string getNameK(string code, string plType)
        {
            DataBase db = new DataBase();
            using (IDbConnection connection = db.GetConnection())
            {
                IDbCommand command = connection.CreateCommand();
                command.CommandText = "SELECT NameK FROM PLCodeMast WHERE Code = @code AND PLType = @type AND R = 0";
                DataAccess.DataBase.addParameter(command, "@code", code);
                DataAccess.DataBase.addParameter(command, "@type", plType);
                object value = command.ExecuteScalar();
                return value == null ? string.Empty : value.ToString();
            }
        }
    }
}
