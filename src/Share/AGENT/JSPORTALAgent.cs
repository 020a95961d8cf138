/*
 * Reads every row of the CompMain table into a DataSet through DBAgent.GetDataSet, passing on the
 * caller's identifying arguments, table name and connection string.
 */
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

namespace SHARE.AGENT {
    public class JSPORTALAgent {
        ///<summary>JSPORTAL constructor</summary>
        public JSPORTALAgent() {
        }
        static private string NameSpace = "JSPORTAL";

        public static DataSet GetAllCompMainDS(string AppName, string ID, string Note,
            string DataSetName, string TableName, string sqlConnectionString) {

            string strQry = "Select * from CompMain ";
            string Point = "GetAllCompMainDS";

            Utility.Data.DBAgent DBA = new Utility.Data.DBAgent();

            // DataSetName is not passed on; the literal CompMainDS is used instead, together with
            // the method name and the JSPORTAL namespace string.
            return DBA.GetDataSet(AppName, ID, Note, strQry, "CompMainDS", Point, TableName, sqlConnectionString, NameSpace);
        }

    }
}
