/*
 * Stores and reads FingerMast records, in a separate "_P" database when IsPDataInSameDB is 0. post
 * saves the dataset in one transaction and mirrors it for the head office. On insert it also
 * writes a PhotoLog row, which carries the dataset as XML only when the data shares the main
 * database. After commit it starts a background thread to send data to the head office. The read
 * methods switch databases the same way before querying.
 */
using System;
using System.Data;
using System.Threading;
using System.Data.SqlClient;
using System.Data.OleDb;
using BusinessRules;
using DataAccess;
using Share.DS;
using System.IO;

namespace Share.DAL
{
	public class FingerMastDB
	{
		public bool post(FingerMastDS fingerMastDS ,Common.EntryEnum entry)
		{
			DataBase dataBase = new DataBase();
			IDbTransaction tran = null;
			try
			{
				IDbConnection connection = dataBase.GetConnection();


				try
				{
					if(Common.Settings.softwareInfo.IsPDataInSameDB==0)
						connection.ChangeDatabase(connection.Database + "_P");
					tran = connection.BeginTransaction(IsolationLevel.ReadCommitted);

					dataBase.prepareDsForUpdation(fingerMastDS ,"FingerMast" ,entry);

					dataBase.UpdateDataset(fingerMastDS ,entry ,tran ,"FingerMast" ,"FingerMastId");

					//ho update
					dataBase.UpdateDataPForHO(fingerMastDS ,entry ,tran ,"FingerMast" ,"FingerMastId");

					//for key logging
					if (entry==Common.EntryEnum.Insert)
					{
						// The copy is what gets serialised and logged; RejectChanges affects only
						// the copy, leaving fingerMastDS as it was.
						DataSet xmlDS = fingerMastDS.Copy();
						xmlDS.RejectChanges();

						string filePath= System.IO.Path.GetTempFileName() ;
						xmlDS.WriteXml(filePath, XmlWriteMode.WriteSchema);

						// Stays empty unless the dataset has a logmast table with at least one
						// row; then the first row's logdesc is used after cleaning.
						string logDesc="";
						if(xmlDS.Tables.Contains("logmast"))
						{
							if(xmlDS.Tables["logmast"].Rows.Count>0)
							{
								logDesc=xmlDS.Tables["logmast"].Rows[0]["logdesc"].ToString();
								logDesc=Common.Utility.CleanString(logDesc);
							}
						}


						string newPhotoLogID = BusinessHelper.NewPrimaryID("PhotoLog");
				
						// Only the first FingerMast row is logged.
						DataRow myRow =fingerMastDS.Tables["FingerMast"].Rows[0];

						string strSql;
						// The XML text goes into the xmlds column only when the data is in the
						// main database; otherwise that column is left out.
						if(Common.Settings.softwareInfo.IsPDataInSameDB!=0)
						{
							strSql= "INSERT INTO PhotoLog ( PhotoLogID, R, T, LocID, EDt, PhID, TNo, FactId, Mid, Oid, UcId, Aid, Ap, UN, UC, FactTblName,xmlds) VALUES ( '" +
								sqlText(newPhotoLogID) + "', '" +
								sqlText(myRow["R"]) + "', '" +
								sqlText(myRow["T"]) + "', '" +
								sqlText(myRow["LocId"]) + "', '" +
								Common.Utility.CleanDateTime(myRow["EDt"].ToString()) + "', '" +
								sqlText(myRow["PhId"]) + "', '" +
								sqlText(myRow["Tno"]) + "', '" +
								sqlText(myRow["FingerMastId"]) + "', '" +
								sqlText(myRow["Mid"]) + "', '" +
								sqlText(myRow["OId"]) + "', '" +
								sqlText(myRow["UcId"]) + "', '" +
								sqlText(myRow["AId"]) + "', '" +
								sqlText(myRow["AP"]) + "', '" +
								sqlText(myRow["UN"]) + "', '" +
								sqlText(myRow["UC"]) + "', 'FingerMast', '" +
								Common.Utility.CleanString(File.ReadAllText(filePath)) + "')";
						}
						else
						{
							strSql= "INSERT INTO PhotoLog ( PhotoLogID, R, T, LocID, EDt, PhID, TNo, FactId, Mid, Oid, UcId, Aid, Ap, UN, UC, FactTblName) VALUES ( '" +
								sqlText(newPhotoLogID) + "', '" +
								sqlText(myRow["R"]) + "', '" +
								sqlText(myRow["T"]) + "', '" +
								sqlText(myRow["LocId"]) + "', '" +
								Common.Utility.CleanDateTime(myRow["EDt"].ToString()) + "', '" +
								sqlText(myRow["PhId"]) + "', '" +
								sqlText(myRow["Tno"]) + "', '" +
								sqlText(myRow["FingerMastId"]) + "', '" +
								sqlText(myRow["Mid"]) + "', '" +
								sqlText(myRow["OId"]) + "', '" +
								sqlText(myRow["UcId"]) + "', '" +
								sqlText(myRow["AId"]) + "', '" +
								sqlText(myRow["AP"]) + "', '" +
								sqlText(myRow["UN"]) + "', '" +
								sqlText(myRow["UC"]) + "', 'FingerMast')" ;
						}
						// The temp file is removed once its text is in the SQL string.
						File.Delete(filePath);

						// The PhotoLog insert runs on the same transaction as the FingerMast save.
						dataBase.ExecuteNonQuery(tran, CommandType.Text, strSql);

						//For PhotoLog table insert For HO
						dataBase.UpdatePhotoSignForHO(xmlDS,fingerMastDS,newPhotoLogID,dataBase.PhotoLog,
							entry,tran,Common.Utility.CleanDateTime(myRow["EDt"].ToString()),myRow["UcId"].ToString(),"FingerMast",logDesc);
					}



					// The head-office send thread starts only after commit, and post returns
					// without waiting for it.
					tran.Commit();

					
					//send data to HO automatically 
					Thread dataPostThread = new Thread(dataBase.sendDataPForHO);
					dataPostThread.Start();



					return true;
				}
				finally
				{
					if (connection != null) connection.Dispose();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (tran != null) tran.Dispose();
			}
		}

		/// <summary>
		/// Converts any value to text and doubles single quotes for a SQL literal; null or DBNull
		/// gives an empty string. E.g. it's becomes it''s.
		/// </summary>
		private static string sqlText(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		public void fillByPartyMastID(FingerMastDS fingerMastDS ,string partyMastID)
		{
			DataBase dataBase = new DataBase();
			IDbConnection connection = dataBase.GetConnection();
			try
			{
				
				//for Pdata in Negetive Area
				if(Common.Settings.softwareInfo.IsPDataInSameDB==0)
					connection.ChangeDatabase(connection.Database + "_P");
				// Loads the party's FingerMast rows keyed by PartymastID after any database
				// switch.
				dataBase.FillDatasetByID (fingerMastDS ,connection ,"PartymastID" ,partyMastID);

			}
			finally
			{
				if (connection != null) connection.Dispose();
			}

		}

		public DataSet getFingerMastList(String filterCondiString)
		{

			// Only rows with R = 0 and T = 0 are returned; the caller's filter is appended as raw
			// SQL.
			string strSql = "SELECT FingerMast.* FROM FingerMast " +
				" WHERE  FingerMast.R = 0 AND FingerMast.T = 0 AND " + filterCondiString  ;

			DataSet ds;
			DataBase db = new DataBase();


			IDbConnection connection = db.GetConnection();
			try
			{
				
				//for Pdata in Negetive Area
				if(Common.Settings.softwareInfo.IsPDataInSameDB==0)
					connection.ChangeDatabase(connection.Database + "_P");
				ds = db.ExecuteDataset(connection, CommandType.Text, strSql );
				return ds;
			}
			finally
			{
				if (connection != null) connection.Dispose();
			}
		}

		/// <summary>
		/// Runs the caller's complete SQL unchanged against the same database choice.
		/// </summary>
		public DataSet getFingerMastListBySqlCommand(string strSqlCommand)
		{

			DataSet ds;
			DataBase db = new DataBase();

			IDbConnection connection = db.GetConnection();
			try
			{
				
				//for Pdata in Negetive Area
				if(Common.Settings.softwareInfo.IsPDataInSameDB==0)
					connection.ChangeDatabase(connection.Database + "_P");
				ds = db.ExecuteDataset(connection, CommandType.Text, strSqlCommand );
				return ds;
			}
			finally
			{
				if (connection != null) connection.Dispose();
			}
		}
		
	}
	
	
}
