/*
 * Runs a SQL query into a DataSet that also carries a one-row ResultDetails status table
 * describing the call. Each GetDataSet builds the DataSet around that table, opens a fresh
 * connection held in an instance field, fills the query result under TableName, and closes the
 * connection. It then records success or the exception message in the status row. Exceptions are
 * not thrown to the caller, who reads the STATE column instead. The second overload also logs the
 * DataSet XML with the caller's xml and sets a status code through result. The connection and
 * adapter are instance fields, so one instance runs one call at a time.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using SHARE.Utility.Satus;
using SHARE.ERRORLOG;
using System.IO;

namespace SHARE.Utility.Data
{
    public class DBAgent
    {
        public DBAgent()
        {
        }

        /// <summary>
        /// Writes status code, severity, description and message on separate lines, followed by the
        /// xml, and passes the text to the error log under filename.
        /// </summary>
        private void WriteFile(string StatusCode, string Severity, string StatusDesc, string errMessage, string xml, string filename)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine( StatusCode );
            sw.WriteLine( Severity );
            sw.WriteLine( StatusDesc );
            sw.WriteLine( errMessage );
            sw.Write( xml );

            ErrorLogAgent.WriteLogFileByErroMessage( sw.ToString(), filename );
        }
         
      #region ---------------------Sql DataBase-------------------
        /// <summary>
        /// Set by OpenNewSysCon and cleared by CloseNewSysCon, so at most one connection is held
        /// per instance.
        /// </summary>
        private SqlConnection newSysCon = null;
        private SqlDataAdapter da = null;
        
        /// <summary>
        /// 取得DataSet
        /// </summary>
        /// <param name="AppName">程式名稱</param>
        /// <param name="ID">user ID</param>
        /// <param name="Note">User輸入的文字訊息</param>
        /// <param name="Sql">Sql 語法</param>
        /// <param name="DataSetName">DataSetName</param>
        /// <param name="MethodName">所屬的Method Name</param>
        /// <param name="TableName">所屬的Table Name</param>
        /// <returns></returns>
        public DataSet GetDataSet(string AppName, string ID, string Note,  string Sql, string DataSetName, string MethodName,string TableName, string sqlConnectionString, string NameSpace)
        {
            DataSet DS = new DataSet();
            ResultDetailsDataTable ResultDetailsDT = new ResultDetailsDataTable();

            try
            {
                // The status table is added before the query, so it is in the returned DataSet
                // even when the fill fails.
                DS = InitDataSet( ResultDetailsDT, DataSetName, NameSpace );
                OpenNewSysCon( sqlConnectionString);
                da = new SqlDataAdapter( Sql, newSysCon );
                da.Fill( DS, TableName );
                // Closing right after Fill leaves the field null, so the second CloseNewSysCon in
                // finally does nothing.
                CloseNewSysCon();               
                
                ResultDetailsDT.STATE = ConmmonStatus.SUCCESS;
                ResultDetailsDT.WHO = AppName + ID;
                ResultDetailsDT.WHAT = Note;
                ResultDetailsDT.WHY = string.Empty;
                ResultDetailsDT.WHEN = DateTime.Now.ToString();	//執行時間
                ResultDetailsDT.WHERE = MethodName;	 //換成要執行的method  
                // HOW holds the filled row count as text, for example "12".
                ResultDetailsDT.HOW = DS.Tables[TableName].Rows.Count + "";
            }
            catch (Exception ex)
            {
                // On failure the DataSet is still returned, holding the status table with STATE
                // set to error and any rows Fill loaded before the exception.
                ResultDetailsDT.STATE = ConmmonStatus.ERROR;
                ResultDetailsDT.WHO = AppName + ID;
                ResultDetailsDT.WHAT = Note;
                ResultDetailsDT.WHEN = DateTime.Now.ToString();
                ResultDetailsDT.WHERE = MethodName;
                ResultDetailsDT.WHY = ex.Message;
                ResultDetailsDT.HOW = "Call some one ";
            }
            finally
            {
                CloseNewSysCon();
            }

            return DS;
        }

        /// <summary>
        /// SqlAgent，多做寫錯誤Message到指定檔案下
        /// </summary>
        /// <param name="AppName">程式名稱</param>
        /// <param name="ID">user ID</param>
        /// <param name="Note">User輸入的文字訊息</param>
        /// <param name="Sql">Sql 語法</param>
        /// <param name="DataSetName">DataSetName</param>
        /// <param name="MethodName">所屬的Method Name</param>
        /// <param name="TableName">所屬的Table Name</param>
        /// <param name="xml">所屬的輸入的xml</param>
        /// <param name="filename">所屬的寫入的File Name</param>
        /// <param name="result">輸出的結果</param>
        /// <returns>DataSet</returns>
        public DataSet GetDataSet(string AppName, string ID, string Note, string Sql, string DataSetName, string MethodName, string TableName, string xml, string filename, ref string result, string sqlConnectionString, string NameSpace)
        {
            DataSet DS = new DataSet();
            ResultDetailsDataTable ResultDetailsDT = new ResultDetailsDataTable();
            try
            {
                DS = InitDataSet( ResultDetailsDT, DataSetName, NameSpace );
                OpenNewSysCon( sqlConnectionString);
                da = new SqlDataAdapter( Sql, newSysCon );
                da.Fill( DS, TableName );
                CloseNewSysCon();

                ResultDetailsDT.STATE = ConmmonStatus.SUCCESS;
                ResultDetailsDT.WHO = AppName + ID;
                ResultDetailsDT.WHAT = Note;
                ResultDetailsDT.WHY = string.Empty;
                ResultDetailsDT.WHEN = DateTime.Now.ToString();	//執行時間
                ResultDetailsDT.WHERE = MethodName;	 //換成要執行的method  
                ResultDetailsDT.HOW = DS.Tables[TableName].Rows.Count + "";
                result = SalarySatus.Success;
            }
            catch (Exception ex)
            {
                ResultDetailsDT.STATE = ConmmonStatus.ERROR;
                ResultDetailsDT.WHO = AppName + ID;
                // This overload records the SQL text in WHAT, where the first overload records
                // Note.
                ResultDetailsDT.WHAT = Sql;
                ResultDetailsDT.WHEN = DateTime.Now.ToString();
                ResultDetailsDT.WHERE = MethodName;
                ResultDetailsDT.WHY = ex.Message;
                ResultDetailsDT.HOW = "Call some one ";

                // STATE and the other status fields are set before GetXml, so the logged XML holds
                // the error row followed by the caller's xml.
                StringWriter sw = new StringWriter();
                sw.Write( DS.GetXml() );
                sw.Write( xml );

                ErrorLogAgent.WriteLogFileByErroMessage( sw.ToString(), filename );
                result = SalarySatus.DatabaseError;
            }
            finally
            {
                CloseNewSysCon();
            }

            return DS;
        }


        /// <summary>
        /// 開啟連線
        /// </summary>
        /// <returns></returns>
        private void OpenNewSysCon(string sqlConnectionString)
        {
            // Each call creates a new connection and overwrites the field, so CloseNewSysCon must
            // run before the next open.
            newSysCon = new SqlConnection( sqlConnectionString );
            newSysCon.Open();
        }

        /// <summary>
        /// 關閉連線
        /// </summary>
        /// <returns></returns>
        private void CloseNewSysCon()
        {
            if ( newSysCon != null )
            {
                // Closes only an open connection, then disposes it and clears the field, so
                // repeated calls are harmless.
                if ( newSysCon.State == ConnectionState.Open ) newSysCon.Close();
                newSysCon.Dispose();
                newSysCon = null;
            }
        }

        /// <summary>
        /// 初始化DataSet
        /// </summary>
        /// <returns></returns>
        private DataSet InitDataSet(ResultDetailsDataTable  ResultDetailsDT, string DataSetName, string NameSpace)
        {
            // DataSetName and Namespace set the root element name and the XML namespace of GetXml
            // output.
            DataSet DS = new DataSet();
            DS.Namespace = NameSpace;
            DS.DataSetName = DataSetName;
            DS.Tables.Add( ResultDetailsDT );
            return DS;
        }

        /// <summary>
        /// SetResultDetails
        /// </summary>
        /// <returns></returns>
        private void SetResultDetails(ResultDetailsDataTable ResultDetailsDT, string STATE, string WHAT, string WHEN, string WHERE, string WHY, string WHO, string HOW)
        {
            // Assigns all seven status cells in one call; the GetDataSet methods set them one by
            // one.
            ResultDetailsDT.STATE = STATE;
            ResultDetailsDT.WHAT = WHAT;
            ResultDetailsDT.WHEN = WHEN;
            ResultDetailsDT.WHERE = WHERE;
            ResultDetailsDT.WHY = WHY;
            ResultDetailsDT.WHO = WHO;
            ResultDetailsDT.HOW = HOW;
        }

        #endregion

    }
}
