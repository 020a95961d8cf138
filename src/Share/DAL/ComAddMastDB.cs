/*
 * Data access for shared address records. post writes a ComAddMast dataset in one transaction: it
 * rejects a reference name already used by another record, saves the dataset and mirrors it for
 * the head office. On update it also copies the address text and pin to every PartyMast,
 * PartyMastK, Address and AddressK row linked through ComAddMastId. The list methods query
 * ComAddAll, rewriting ComAddMast. prefixes in caller filters to that name, and the private region
 * fetches the linked rows that post rewrites.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using DataAccess;

using Share.DS;
namespace Share.DAL
{
	/// <summary>
	/// Summary description for ComAddMastDB.
	/// </summary>
	internal class ComAddMastDB
	{		
		
		public bool post(ComAddMastDS comAddMastDS ,Common.EntryEnum entry)
		{
			DataBase dataBase = new DataBase();
			// Declared outside the try so the outer finally can dispose it after either commit or
			// failure.
			IDbTransaction tran = null;
			try
			{
				IDbConnection connection = dataBase.GetConnection();
				try
				{
					tran = connection.BeginTransaction(IsolationLevel.ReadCommitted);

					// The reference-name lookup runs inside the transaction before any write is
					// issued, so a duplicate aborts the post before anything is saved.
					if (!validateComAddMastREfName(comAddMastDS.Tables["ComAddMast"].Rows[0],entry, tran, dataBase))
					{
						throw new Exception("DUPLICATE REF.NAME");
					}


					// Preparation, change tracking, the main save and the head-office mirror all
					// use the same transaction, the table name and the key column ComAddMastId.
					dataBase.prepareDsForUpdation(comAddMastDS ,"ComAddMast" ,entry);
					dataBase.TrackUpdate(comAddMastDS ,entry ,tran ,"ComAddMast" , "ComAddMastId");
					dataBase.UpdateDataset(comAddMastDS ,entry ,tran ,"ComAddMast" ,"ComAddMastId");

					dataBase.UpdateDataForHO(comAddMastDS ,entry ,tran ,"ComAddMast" ,"ComAddMastId");


					// Only an update cascades the address to linked rows; insert and delete stop
					// after the main save.
					if (entry == Common.EntryEnum.Update )
					{
						DataRow row = comAddMastDS.Tables["ComAddMast"].Rows[0];

						string doorno = row["DoorNo"].ToString();
						string add1 = row["Add1"].ToString();
						string add2 = row["Add2"].ToString();
						string add3 = row["Add3"].ToString();
						string pincode = row["PinCode"].ToString();
						string post = row["Post"].ToString();

						// The same cleaned EDT value is stamped on every linked row in all four
						// tables.
						string edt = Common.Utility.CleanDate(row["EDT"].ToString());

						DataRow rowK = comAddMastDS.Tables["ComAddMastK"].Rows[0];

						string add1k = rowK["Add1K"].ToString();
						string add2k = rowK["Add2K"].ToString();
						string add3k = rowK["Add3K"].ToString();
						string postk = rowK["PostK"].ToString();

						//for Partymast and PartyMastK Table
						DataSet dsParMast = getPartyMastByComAddMastId(row["ComAddMastId"].ToString());
						// Linked rows are read on their own connection, outside the transaction;
						// only the write below goes through tran. The table is renamed so the loop
						// can look it up by name.
						dsParMast.Tables[0].TableName ="PartyMast";

						
						foreach(DataRow myRow in dsParMast.Tables["PartyMast"].Rows)
						{
							myRow["Doorno"] = doorno;
							myRow["add1"] = add1;
							myRow["add2"] = add2;
							myRow["add3"] = add3;
							myRow["Pincode"] = pincode;
							myRow["post"] = post;
							myRow["edt"] = edt;
							// A null, DBNull or empty PinMastId on the master is written as
							// DBNull; otherwise the id is copied, e.g. master pin 12 sets 12 on
							// each party row.
							if (row.IsNull("PinMastId") || row["PinMastId"] == System.DBNull.Value || row["PinMastId"].ToString() == String.Empty )
							{
								myRow["PinMastId"] = System.DBNull.Value;
							}
							else
							{
								myRow["PinMastId"] = row["PinMastId"];
							}
						}

						// Modified party rows are saved in the transaction, then mirrored for head
						// office under the PartyMast key.
						dataBase.updateDataSetDirect(dsParMast ,entry ,tran);
 
						//ho
						dataBase.UpdateDataForHO(dsParMast ,entry ,tran ,"Partymast" ,"PartymastId");


						// PartyMastK rows are found through their PartyMast parent, so they match
						// the party rows just changed.
						DataSet dsParMastK = getPartyMastKByComAddMastId(row["ComAddMastId"].ToString());
						dsParMastK.Tables[0].TableName ="PartyMastK";

						foreach(DataRow myRow in dsParMastK.Tables["PartyMastK"].Rows)
						{
							myRow["Add1k"] = add1k;
							myRow["add2k"] = add2k;
							myRow["add3K"] = add3k;
							myRow["PostK"] = postk;
							myRow["edt"] = edt;
						}

						dataBase.updateDataSetDirect(dsParMastK,entry ,tran);

						//ho
						
						dataBase.UpdateDataForHO(dsParMastK ,entry ,tran ,"PartymastK" ,"PartymastKId");




						//for Address and AddressK Table
						DataSet dsAdd = getAddressByComAddMastId(row["ComAddMastId"].ToString());
						dsAdd.Tables[0].TableName ="Address";

						// DataSet table lookup ignores case when only one table matches, so
						// "address" finds the table renamed Address.
						foreach(DataRow myRow in dsAdd.Tables["address"].Rows)
						{
							myRow["Doorno"] = doorno;
							myRow["add1"] = add1;
							myRow["add2"] = add2;
							myRow["add3"] = add3;
							myRow["Pincode"] = pincode;
							myRow["post"] = post;
							myRow["edt"] = edt;
							if (row.IsNull("PinMastId") || row["PinMastId"] == System.DBNull.Value || row["PinMastId"].ToString() == String.Empty )
							{
								myRow["PinMastId"] = System.DBNull.Value;
							}
							else
							{
								myRow["PinMastId"] = row["PinMastId"];
							}
						}

						dataBase.updateDataSetDirect(dsAdd ,entry ,tran);
 
						//ho
						dataBase.UpdateDataForHO(dsAdd ,entry ,tran ,"address" ,"addressid");




						// AddressK rows are matched through their Address parent, mirroring the
						// PartyMastK step.
						DataSet dsAddK = getAddressKByComAddMastId(row["ComAddMastId"].ToString());
						dsAddK.Tables[0].TableName ="AddressK";

						foreach(DataRow myRow in dsAddK.Tables["AddressK"].Rows)
						{
							myRow["Add1k"] = add1k;
							myRow["add2k"] = add2k;
							myRow["add3K"] = add3k;
							myRow["PostK"] = postk;
							myRow["edt"] = edt;
						}

						dataBase.updateDataSetDirect(dsAddK,entry ,tran);
 
						//ho
						
						dataBase.UpdateDataForHO(dsAddK ,entry ,tran ,"Addressk" ,"AddressKId");
					}

					// Commit happens only after all four cascades succeed; an exception anywhere
					// before it skips the commit.
					tran.Commit();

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
		
		public void fillByID(ComAddMastDS comAddMastDS ,string comAddMastId)
		{
			DataBase dataBase = new DataBase();
			IDbConnection connection = dataBase.GetConnection();
			try
			{
				dataBase.FillDatasetByID (comAddMastDS ,connection ,"ComAddMastId" ,comAddMastId );				
				
			}
			finally
			{
				if (connection != null) connection.Dispose();
			}

		}
		/// <summary>
		/// Returns false when another record already has this RefName: on insert any match fails,
		/// and on update a match fails unless it is the row itself. E.g. with RefName used by id A,
		/// editing A passes, while editing B or inserting fails. An empty RefName is never checked.
		/// </summary>
		private bool validateComAddMastREfName(DataRow myComAddMastRow, Common.EntryEnum entry, IDbTransaction tran, DataBase dataBase)
		{
			bool isValidated = true;

			if (myComAddMastRow["RefName"].ToString() != String.Empty)
			{
				string blockComAddMastID = getComAddMastIDByRefName(Common.Utility.CleanString(myComAddMastRow["RefName"].ToString()), tran, dataBase);

				if (blockComAddMastID != null && blockComAddMastID != String.Empty)
				{
					if (entry == Common.EntryEnum.Insert)
					{
						isValidated = false;
					}
					else 
					{
						if (blockComAddMastID != myComAddMastRow["ComAddMastId"].ToString())
						{
							isValidated = false;
						}
					}
				}
			}

			return isValidated;
		}

		/// <summary>
		/// Reads the id on the caller's transaction; the caller treats a null or empty result as no
		/// match.
		/// </summary>
		private string getComAddMastIDByRefName(string refname, IDbTransaction tran, DataBase dataBase)
		{
			string comAddMastId;
			string sqlCommand = "SELECT ComAddMastId FROM ComAddMast " + Common.Settings.dbNoLockString + " WHERE  RefName ='" + refname + "'";
			comAddMastId = (string)dataBase.ExecuteScalar (tran ,CommandType.Text, sqlCommand);

			return comAddMastId;
		}

		/// <summary>
		/// The filter is inserted as raw SQL, so callers quote their own values, as ComAddMast
		/// does.
		/// </summary>
		public DataSet getComAddMastList(string filterCondiString, string orderString)
		{
			// Lets callers write filters against ComAddMast, e.g. "ComAddMast.RefName='X'" becomes
			// "comaddAll.RefName='X'". The replacement is case-sensitive, rows must have T = 0,
			// and ORDER BY is added only for a non-empty orderString.
			filterCondiString = filterCondiString.Replace("ComAddMast.","comaddAll.");
			string strSql = "SELECT ComAddAll.* " +			
				"FROM ComAddAll " + Common.Settings.dbNoLockString +
				" WHERE T = 0 AND " + filterCondiString;

			if (orderString != null && orderString != String.Empty)
			{
				strSql += " ORDER BY " + orderString;
			}

			DataSet ds;
			DataBase db = new DataBase();
			using (IDbConnection connection = db.GetConnection())
			{
				ds = db.ExecuteDataset(connection, CommandType.Text, strSql );
			}
			return ds;
		}

		public DataSet getComAddMastALLList(string filterCondiString)
		{
			filterCondiString = filterCondiString.Replace("ComAddMast.","comaddAll.");
			// The left join keeps masters without a ComAddAllK row, with null K columns; a master
			// with several K rows appears once per K row. Results are sorted by RefName.
			string strSql = "SELECT ComAddAll.*, ComAddAllK.ComAddMastKID , ComAddAllK.RefNameK , ComAddAllK.Add1K, ComAddAllK.Add2K, ComAddAllK.Add3K , ComAddAllK.PostK, ComAddAllK.Lang"+
				" FROM ComAddAll LEFT OUTER JOIN  ComAddAllK ON ComAddAll.ComAddMastID = ComAddAllK.ComAddMastID " +
				" WHERE ComAddAll.T = 0 AND " + filterCondiString + " ORDER BY ComAddAll.RefName";


			DataSet ds;
			DataBase db = new DataBase();
			using (IDbConnection connection = db.GetConnection())
			{
				ds = db.ExecuteDataset(connection, CommandType.Text, strSql );

			}
			return ds;
			
		}

		#region for comaddast

		/// <summary>
		/// Fetches the party rows at this address on a fresh connection, for post to rewrite.
		/// </summary>
		private DataSet getPartyMastByComAddMastId(string strComAddMastId)
		{
			string strSql = "SELECT PartyMast.* from PartyMast WHERE ComAddMastId ='" + (strComAddMastId ?? String.Empty).Replace("'", "''") + "'";

			DataSet ds;
			DataBase db = new DataBase();
			using (IDbConnection connection = db.GetConnection())
			{
				ds = db.ExecuteDataset(connection, CommandType.Text, strSql );
			}
			return ds;

		}

		private DataSet getPartyMastKByComAddMastId(string strComAddMastId)
		{
			string strSql = "SELECT PartyMastk.* "+
				" FROM PartyMastK INNER JOIN PartyMast " +
				" ON PartyMastK.Partymastid = PartyMast.Partymastid " +
				" WHERE PartyMast.ComAddMastId = '" + (strComAddMastId ?? String.Empty).Replace("'", "''") + "'";

			DataSet ds;
			DataBase db = new DataBase();
			using (IDbConnection connection = db.GetConnection())
			{
				ds = db.ExecuteDataset(connection, CommandType.Text, strSql );
			}
			return ds;

		}

		/// <summary>
		/// Same as the party lookup, for Address rows sharing this ComAddMastId.
		/// </summary>
		private DataSet getAddressByComAddMastId(string strComAddMastId)
		{
			string strSql = "SELECT Address.* from Address WHERE ComAddMastId ='" + (strComAddMastId ?? String.Empty).Replace("'", "''") + "'";

			DataSet ds;
			DataBase db = new DataBase();
			using (IDbConnection connection = db.GetConnection())
			{
				ds = db.ExecuteDataset(connection, CommandType.Text, strSql );
			}
			return ds;

		}

		private DataSet getAddressKByComAddMastId(string strComAddMastId)
		{
			string strSql = "SELECT Addressk.* "+
				" FROM Addressk INNER JOIN Address " +
				" ON Addressk.AddressId = Address.AddressId " +
				" WHERE Address.ComAddMastId = '" + (strComAddMastId ?? String.Empty).Replace("'", "''") + "'";

			DataSet ds;
			DataBase db = new DataBase();
			using (IDbConnection connection = db.GetConnection())
			{
				ds = db.ExecuteDataset(connection, CommandType.Text, strSql );
			}
			return ds;

		}

		#endregion
	}
}
