/*
 * Business rules for shared address records. Insert and update normalise the dataset, validate it,
 * then post it through ComAddMastDB, which checks the reference name and on update copies the
 * address to linked rows. Delete and postAnyWay skip normalising and validation and turn any
 * failure into false. The list methods wrap ComAddMastDB queries.
 */
using System;
using System.Data;
using BusinessRules;
using Share.DAL;
using Share.DS;
using DataAccess;
namespace Share
{
	public class ComAddMast
	{
		/// <summary>
		/// Holds the outcome of the latest insert or update on this instance.
		/// </summary>
		private bool isValidated;

		public bool insert(ComAddMastDS comAddMastDS, Common.ErrorData errorData)
		{
			setData(comAddMastDS,Common.EntryEnum.Insert);
			// Exceptions from setData or post, such as the duplicate reference name error, are not
			// caught here and reach the caller.
			isValidated = validate(comAddMastDS ,errorData,Common.EntryEnum.Insert);
			if (isValidated)
			{
				ComAddMastDB comAddMastDB = new ComAddMastDB();
				isValidated = comAddMastDB.post(comAddMastDS ,Common.EntryEnum.Insert) ;
			}
			return isValidated;
		}

		public bool update(ComAddMastDS comAddMastDS,Common.ErrorData errorData)
		{
			setData(comAddMastDS,Common.EntryEnum.Insert);
			isValidated = validate(comAddMastDS ,errorData,Common.EntryEnum.Update);
			if (isValidated)
			{
				ComAddMastDB comAddMastDB = new ComAddMastDB();
				isValidated = comAddMastDB.post(comAddMastDS ,Common.EntryEnum.Update);      
			}
			return isValidated ;
		}

		
		
		public bool delete(ComAddMastDS  comAddMastDS,Common.ErrorData errorData)
		{
			try
			{
				BusinessHelper.FillDeleteFlag(comAddMastDS ,"ComAddMast" ,"ComAddMastId");
				ComAddMastDB comAddMastDB = new ComAddMastDB();
				return comAddMastDB.post(comAddMastDS ,Common.EntryEnum.Delete);
			}
			catch 
			{
				return false ;
			}
		}

		/// <summary>
		/// Posts through DataBase.postanyway directly, without setData, validation or the
		/// reference-name check in ComAddMastDB.
		/// </summary>
		public bool postAnyWay(ComAddMastDS comAddMastDS,Common.EntryEnum entry)
		{
			try
			{
				DataBase dataBase = new DataBase();
				dataBase.postanyway(comAddMastDS, entry);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Expects at least one row in both ComAddMast and ComAddMastK and touches only the first
		/// row of each. A blank HComAddMastID is stored as DBNull and Lang comes from general
		/// settings. PostK is copied from the PinMast record of the row's PinMastId, or left empty
		/// when there is none.
		/// </summary>
		protected virtual void setData(ComAddMastDS comAddMastDS, Common.EntryEnum entry)
		{
			DataRow myComAddMastRow = comAddMastDS.Tables["ComAddMast"].Rows[0];
		
			if (myComAddMastRow.IsNull("HComAddMastID") || myComAddMastRow["HComAddMastID"].ToString() == String.Empty )
			{
				myComAddMastRow["HComAddMastID"] = System.DBNull.Value;
			}

			//For ComAddMastK 
			DataRow myComAddMastKRow = comAddMastDS.Tables["ComAddMastK"].Rows[0];
			myComAddMastKRow["Lang"] = Common.Settings.generalSetting.lang;
			if(myComAddMastRow["PinMastId"] == System.DBNull.Value)
			{
				myComAddMastKRow["PostK"] = String.Empty;
			}
			else
			{
				PinMast myPinMast= new PinMast();
				DataSet dsPinMast = myPinMast.getByPinMastID(myComAddMastRow["PinMastId"].ToString());
				myComAddMastKRow["PostK"] = dsPinMast.Tables[0].Rows[0]["PostK"];		
			}
		}

		/// <summary>
		/// The base check accepts every entry; it is virtual so a derived class can add rules.
		/// </summary>
		protected virtual bool validate(ComAddMastDS comAddMastDS, Common.ErrorData errorData,Common.EntryEnum entry)
		{
			bool isValidated = true;
			return isValidated;
		}


		public void fillByID(ComAddMastDS  comAddMastDS ,string comAddMastID)
		{
			ComAddMastDB comAddMastDB = new ComAddMastDB();
			comAddMastDB.fillByID (comAddMastDS ,comAddMastID);
		}	

		public DataSet getComAddMastListByCondi(string filterCondiString)
		{
			ComAddMastDB comAddMastDB = new ComAddMastDB();
			return comAddMastDB.getComAddMastList(filterCondiString ,"TNO DESC");
		}
		
		public DataSet getEntityPropery(string comAddMastID)
		{
			ComAddMastDB comAddMastDB = new ComAddMastDB();
			return comAddMastDB.getComAddMastList("ComAddMastID ='" + (comAddMastID ?? String.Empty).Replace("'", "''") + "'",null);
		}

		public DataSet getComAddMastByComAddMastID(string comAddMastID)
		{
			ComAddMastDB comAddMastDB = new ComAddMastDB();

			return comAddMastDB.getComAddMastALLList("ComAddMast.ComAddMastID ='" + (comAddMastID ?? String.Empty).Replace("'", "''") + "'");
		}
		
	}
}
