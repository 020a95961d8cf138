/*
 * Stores and reads party images kept in the PhotoMast table. Each method that touches PhotoMast
 * first switches its connection to the database named with a "_P" suffix, unless
 * Settings.softwareInfo.IsPDataInSameDB is nonzero. post saves a typed dataset in one transaction.
 * For entries that are not new, it also writes a PhotoLog row holding an XML snapshot of the
 * dataset, then commits and starts a background send to head office. postImage replaces an image
 * by deleting the row for the party and image code and inserting the file's bytes through a
 * parameterized command. The remaining methods each run one query and return a DataSet, a scalar
 * or an ID.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using BusinessRules;

using DS = Share.DS;
using DataAccess;
using Common;
using System.IO;

namespace Share.DAL
{
	/// <summary>
	/// Every function tends to communicate with database with separate database connection.
	/// Dataset updation should use the only exposed function post in this class.
	/// </summary>
	 	 	
	internal class PhotoMastDB
	{
     		 		
		/// <summary>
		/// Posts the dataset by calling different overloads of utility functions
		/// </summary>
		public bool post(DS.PhotoMastDS photoMastDS, EntryEnum entry)
		{
			DataBase db = new DataBase();
			IDbTransaction trans = null;                                            

			try
			{                
				using(IDbConnection conn = db.GetConnection())
				{					
                    // The switch comes before BeginTransaction so every statement in the
                    // transaction runs against the photo database; a database Bank becomes Bank_P.
                    if (Settings.softwareInfo.IsPDataInSameDB == 0)
                    {
                        conn.ChangeDatabase(conn.Database + "_P");
                    }	

					trans = conn.BeginTransaction(IsolationLevel.ReadCommitted);    
					
					// Prepares the PhotoMast rows for the update, then the main update and the
					// head-office copy both run under the same trans, keyed on PhotoMastId.
					db.prepareDsForUpdation(photoMastDS, "PhotoMast", entry);

					db.UpdateDataset(photoMastDS, entry,
						trans, "PhotoMast" , "PhotoMastId");

					db.UpdateDataPForHO(photoMastDS, entry,
						trans, "PhotoMast" , "PhotoMastId");

                    // New entries skip the log; only modifications and other entry kinds write a
                    // PhotoLog row.
                    if (entry != EntryEnum.New)
                    {
                        #region Log Update
                        // RejectChanges acts on the copy only, rolling back any pending row edits
                        // there, while photoMastDS keeps its current values for the header row
                        // below.
                        DataSet ds = photoMastDS.Copy();
                        ds.RejectChanges();
                        // The snapshot is written to a temporary file with its schema, read back
                        // as text into the INSERT, and the file is then deleted.
                        string file = System.IO.Path.GetTempFileName();
                        ds.WriteXml(file, XmlWriteMode.WriteSchema);  
                        string logDesc = "";
                        // logDesc stays empty unless the dataset has a logmast table with at least
                        // one row; only the first row's logdesc is used.
                        if (ds.Tables.Contains("logmast")) 
                        {
                            if (ds.Tables["logmast"].Rows.Count > 0)
                            {
                                logDesc = Utility.CleanString(ds.Tables["logmast"].Rows[0]["logdesc"].ToString());
                            }
                        }
                        
                        string strHOLogID = BusinessHelper.NewPrimaryID("PhotoLog");

                        DataRow headerRow = photoMastDS.Tables["PhotoMast"].Rows[0];

                        // FactId holds the PhotoMastId, FactTblName is the fixed 'PhotoMast', and
                        // xmlds holds the cleaned XML text; EDt goes through CleanDateTime instead
                        // of EscapeSql.
                        string sql = " INSERT INTO PhotoLog ( PhotoLogID, R, T, LocID, EDt, PhID, TNo, FactId, Mid, Oid,"
                                     + " UcId, Aid, Ap, UN, UC, FactTblName,xmlds) VALUES"
                                    + " ( '" + EscapeSql(strHOLogID) + "', '"
                                    + EscapeSql(headerRow["R"]) + "', '"
                                    + EscapeSql(headerRow["T"]) + "', '"
                                    + EscapeSql(headerRow["LocId"]) + "', '"
                                    + Utility.CleanDateTime(headerRow["EDt"].ToString()) + "', '"
                                    + EscapeSql(headerRow["PhId"]) + "', '"
                                    + EscapeSql(headerRow["Tno"]) + "', '"
                                    + EscapeSql(headerRow["PhotoMastId"]) + "', '"
                                    + EscapeSql(headerRow["Mid"]) + "', '"
                                    + EscapeSql(headerRow["OId"]) + "', '"
                                    + EscapeSql(headerRow["UcId"]) + "', '"
                                    + EscapeSql(headerRow["AId"]) + "', '"
                                    + EscapeSql(headerRow["AP"]) + "', '"
                                    + EscapeSql(headerRow["UN"]) + "', '"
                                    + EscapeSql(headerRow["UC"]) + "', 'PhotoMast', '"
                                    + Utility.CleanString(File.ReadAllText(file)) + "')";
                        File.Delete(file);

                        // Runs inside the same transaction, so the log row is committed only with
                        // the PhotoMast changes.
                        db.ExecuteNonQuery(trans, CommandType.Text, sql);

                        // Receives both the snapshot and the live dataset, with the new log id and
                        // the header row's entry date and UcId.
                        db.UpdatePhotoSignForHO(ds, photoMastDS, strHOLogID,
                                                "PhotoLog", entry, trans,
                                                Utility.CleanDateTime(headerRow["EDt"].ToString()),
                                                headerRow["UcId"].ToString(), "PhotoMast", logDesc);
                        #endregion
                    }
                    trans.Commit();                     
				}
				// Started only after the commit and after the connection is closed; an exception
				// on this thread is not caught by this method's catch.
				System.Threading.Thread dataPThread = new System.Threading.Thread(new System.Threading.ThreadStart(db.sendDataPForHO));
				dataPThread.Start();
				return true;
			}
			catch(Exception error)
			{
				throw error;
			}
			finally
			{
				// Disposes the transaction whether or not it was committed.
				if (trans != null) trans.Dispose();
			}
		}
		
        /// <summary>
        /// Replaces the image stored for one party and image code with the contents of imageFile,
        /// and returns true only when the insert affects exactly one row.
        /// </summary>
        public bool postImage(DataRow partyMastRow, string partyMastID, string imageFile, string imageCode, string strUserID)
        {
            int rslt = 0;
            DataBase db = new DataBase();
            // The file is opened before the try/catch below, so a missing or locked file raises
            // its own exception rather than the IMAGE NOT UPDATED one.
            FileStream fStream = new FileStream(imageFile, FileMode.Open);
            byte[] imgByte;
            try
            {
                BinaryReader binReader = new BinaryReader(fStream);
                imgByte = binReader.ReadBytes((int)fStream.Length);
                fStream.Close();
            }
            finally
            {
                if (fStream != null) fStream.Dispose();
            }
           
            // This delete has no R or T filter, so it removes every row for the pair before the
            // new one is inserted.
            string deleteStatement = "DELETE FROM PhotoMast WHERE PartyMastId ='" + EscapeSql(partyMastID) + "' AND Imagecode = '" + EscapeSql(imageCode) + "'";

            // The id is built from the party and code without a separator; party P10 and code C1
            // give PH_P10C1.
            string strPhotoMastID = "PH_" + partyMastID + imageCode;
            string strLocId = partyMastRow["LocId"].ToString();                

            DateTime EDt = db.GetEntrydt();                
            CompanyDB companyDAL = new CompanyDB();
            string strPHID = Settings.companyInfo.ActivePHID;
            MenuMast menuDB = new MenuMast();
            // The menu id is looked up by the form name ShareUI.PhotoMastDetail and stored as MID
            // on the new row.
            string strMID = menuDB.getMenuItemIdByFormID("ShareUI.PhotoMastDetail");
            string strOID = strUserID;
            string strUN = Settings.userInfo.userName;
            string strSecID = partyMastRow["SEcId"].ToString();
            string strTNo = partyMastRow["TNo"].ToString();         
            string strPartyNo = partyMastRow["PartyNo"].ToString();
            string strName = partyMastRow["Name"].ToString();

            // Column values, including the binary ImageData, go in as parameters, not as quoted
            // text.
            string strSp = "INSERT INTO PhotoMast (" +
                                                       "PhotoMastID," +
                                                       "LocID," +
                                                       "EDt," +
                                                       "PhID," +
                                                       "MID," +
                                                       "OID," +
                                                       "UN," +
                                                       "SecID," +
                                                       "TNo," +
                                                       "PartyMastId," +
                                                       "ImageData," +
                                                       "ImageCode," +
                                                       "PartyNo," +
                                                       "Name" +

                                                       ") VALUES(" +
                                                                 "@PhotoMastID," +
                                                                 "@LocID," +
                                                                 "@EDt," +
                                                                 "@PhID," +
                                                                 "@MID," +
                                                                 "@OID," +
                                                                 "@UN," +
                                                                 "@SecID," +
                                                                 "@TNo," +
                                                                 "@PartyMastId," +
                                                                 "@ImageData," +
                                                                 "@ImageCode," +
                                                                 "@PartyNo," +
                                                                 "@Name" +
                                                                 ")";


            try
            {
                using (IDbConnection conn = db.GetConnection())
                {
                    if (Settings.softwareInfo.IsPDataInSameDB == 0)
                    {
                        conn.ChangeDatabase(conn.Database + "_P");
                    }

                    DbCommand dCommand = db.getSqlStringCommand(strSp);

                    db.addInParameter(dCommand, "@PhotoMastID", DbType.String, strPhotoMastID);
                    db.addInParameter(dCommand, "@LocID", DbType.String, strLocId);
                    db.addInParameter(dCommand, "@EDt", DbType.DateTime, EDt);
                    db.addInParameter(dCommand, "@PhID", DbType.String, strPHID);
                    db.addInParameter(dCommand, "@MID", DbType.String, strMID);
                    db.addInParameter(dCommand, "@OID", DbType.String, strOID);
                    db.addInParameter(dCommand, "@UN", DbType.String, strUN);
                    db.addInParameter(dCommand, "@SecID", DbType.String, strSecID);
                    db.addInParameter(dCommand, "@TNo", DbType.String, strTNo);
                    db.addInParameter(dCommand, "@PartyMastId", DbType.String, partyMastID);

                    db.addInParameter(dCommand, "@ImageData", DbType.Binary, imgByte);
                    db.addInParameter(dCommand, "@ImageCode", DbType.String, imageCode);
                    db.addInParameter(dCommand, "@PartyNo", DbType.String, strPartyNo);
                    db.addInParameter(dCommand, "@Name", DbType.String, strName);

                    // The delete and the insert share this transaction: the delete is passed trans
                    // directly, and the insert command gets it through its Transaction property.
                    IDbTransaction trans = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                    db.ExecuteNonQuery(trans, CommandType.Text, deleteStatement);

                    dCommand.Transaction = (DbTransaction)trans;
                    rslt = db.ExecuteNonQuery(conn, dCommand);                    
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure in a new exception whose message holds the full text of the
                // original.
                throw new Exception("IMAGE NOT UPDATED," + ex.ToString());

            }
            // rslt is the insert's affected-row count, so only exactly 1 gives true.
            return rslt == 1 ? true : false;
        }    

        public DataSet getentityproperty(string photoMastID)
        {
            // Only rows with R = 0 are returned, from the photo database when it is separate.
            string spString = "SELECT PhotoMast.* FROM PhotoMast "
                                + Settings.dbNoLockString
                                + " WHERE PhotoMast.R = 0  AND PhotoMast.PhotoMastId = '"
                                + EscapeSql(photoMastID) + "'";

            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                if (Settings.softwareInfo.IsPDataInSameDB == 0)
                {
                    conn.ChangeDatabase(conn.Database + "_P");
                }
                return db.ExecuteDataset(conn, CommandType.Text, spString);
            }
        }

        public void fillByID(DS.PhotoMastDS photoMastDS, string photoMastId)
        {
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                if (Settings.softwareInfo.IsPDataInSameDB == 0)
                {
                    conn.ChangeDatabase(conn.Database + "_P");
                }
                // Loads the typed dataset by matching the PhotoMastId key column, after the same
                // database switch.
                db.FillDatasetByID(photoMastDS, conn, "PhotoMastId", photoMastId);
            }
        }

        public string getPhotoMastID(string partyMastID, string imageCode)
        {
            string strSp = "SELECT PhotoMastID FROM PhotoMast "
                            + Settings.dbNoLockString
                            + " WHERE R= 0 AND T = 0 AND PartyMastId ='" + EscapeSql(partyMastID) + "' AND ImageCode ='" + EscapeSql(imageCode) + "'";
            DataBase db = new DataBase();
            object objPhotoMastID;
            using (IDbConnection conn = db.GetConnection())
            {
                if (Settings.softwareInfo.IsPDataInSameDB == 0)
                {
                    conn.ChangeDatabase(conn.Database + "_P");
                }
                objPhotoMastID = db.ExecuteScalar(conn, CommandType.Text, strSp);
            }

            // Returns an empty string when there is no live row or the value is DBNull, so callers
            // check for empty, not null.
            return (objPhotoMastID != null && objPhotoMastID != DBNull.Value ? objPhotoMastID.ToString() : string.Empty);
        }

		/// <summary>
		/// Get PhotoMast list by using filter condition
		/// </summary>
		public DataSet getPhotoMastList(string filterCondiString)
		{
            // filterCondiString follows AND directly and must be a full SQL condition on PhotoMast
            // columns.
            string spString = "SELECT PhotoMast.* FROM PhotoMast WHERE PhotoMast.R = 0 AND PhotoMast.T = 0"
                                + "  AND " + filterCondiString;

			DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                if (Settings.softwareInfo.IsPDataInSameDB == 0)
                {
                    conn.ChangeDatabase(conn.Database + "_P");
                }
                return db.ExecuteDataset(conn, CommandType.Text, spString);
            }
		}
        /// <summary>
        /// get the image held under the party master.
        /// </summary>
        public object getImageData(string partyMastID, string imageCode)
        {
            object objImageData;

            // Any exception, from connecting or querying, is swallowed and yields null, the same
            // as a missing image, so null does not tell the two apart.
            try
            {
                string strSp = "SELECT ImageData FROM PhotoMast WHERE PartyMastId ='"
                                + EscapeSql(partyMastID) + "' AND R = 0 AND T = 0 AND ImageCode = '"
                                + EscapeSql(imageCode) + "'";
                DataBase db = new DataBase();
                using (IDbConnection conn = db.GetConnection())
                {
                    if (Settings.softwareInfo.IsPDataInSameDB == 0)
                    {
                        conn.ChangeDatabase(conn.Database + "_P");
                    }
                    objImageData = db.ExecuteScalar(conn, CommandType.Text, strSp);
                }
                
            }
            catch
            {
                objImageData = null;
            }
            return objImageData;
        }




        /// <summary>
        /// Runs against the main database, because it reads AcSub and makes no _P switch. It lists
        /// live accounts of type 3 at the location that opened on or before dayEndDt.
        /// acparentidInString goes inside IN(...) as it is, so it must already be a quoted,
        /// comma-separated list such as 'A1','A2'.
        /// </summary>
        public DataSet getDayEndAcListOfPhotoSignValidating(string acparentidInString, string strLocID, string dayEndDt)
        {
            string strSp = "select AcParentName,Account,Name ,PartyMastId,PartyNo" 
                         + "  from AcSub where type = 3  AND T= 0"
                         + " AND acopendt <='" + EscapeSql(dayEndDt) + "' AND LocID ='" + EscapeSql(strLocID) + "'"
                         + " AND AcParentId IN(" + acparentidInString + ")";

            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                return db.ExecuteDataset(conn, CommandType.Text, strSp);
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted literal; null stays null.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }			 		 	 	  	  	   	  
}
