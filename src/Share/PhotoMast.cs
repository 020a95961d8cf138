/*
 * Stores and looks up party photo and signature images through PhotoMastDB, with ImageCode 'P'
 * marking a photo and 'S' a signature. insert, update and delete post the PhotoMastDS without
 * validation, and errorData is never written. The existence checks build a filter condition and
 * test the row count from getPhotoMastList. The day-end method lists accounts for photo and
 * signature checking only when user configuration enables it.
 */
using System;
using System.Data;
using DataAccess;
using Common;
using BusinessRules;
using Share.DAL;
using Share.DS;

namespace Share
{
	/// <summary>
    /// Summary description for PhotoMast.
	/// </summary>
	public class PhotoMast
	{
		/// <param name="photoMastDS"></param>
		/// <param name="errorData"></param>
		/// <returns></returns>
		public bool insert(PhotoMastDS photoMastDS, ErrorData errorData)
		{			
			PhotoMastDB photoMastDB = new PhotoMastDB();			
			return photoMastDB.post(photoMastDS, EntryEnum.ADDNEW);
		}

		/// <param name="photoMastDS"></param>
		/// <param name="errorData"></param>
		/// <returns></returns>
		public bool update(PhotoMastDS photoMastDS, ErrorData errorData)
		{
			PhotoMastDB photoMastDB = new PhotoMastDB();			
			return photoMastDB.post(photoMastDS, EntryEnum.EDIT);
		}

		/// <param name="photoMastDS"></param>
		/// <param name="errorData"></param>
		/// <returns></returns>
		public bool delete(PhotoMastDS photoMastDS, ErrorData errorData)
		{			
			// Any exception while flagging or posting is turned into false.
			try
			{
				BusinessHelper.FillDeleteFlag(photoMastDS,"Photomast",	"PhotoMastId");

				PhotoMastDB photoMastDB = new PhotoMastDB();
				return photoMastDB.post(photoMastDS, EntryEnum.DELETE);
			}
			catch
			{
				return false;
			}

		}

		/// <param name="photoMastDS"></param>
		/// <param name="entry"></param>
		/// <returns></returns>
		public bool postAnyWay(PhotoMastDS photoMastDS, EntryEnum entry)
		{
			try
			{
				DataAccess.DataBase dataBase = new DataAccess.DataBase();
				dataBase.postanyway(photoMastDS, entry);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <param name="photoMastID"></param>
		/// <returns></returns>
		public DataSet getentityproperty(string photoMastID)
		{
			// Forwards the ID unchanged and returns whatever DataSet the data layer builds.
			PhotoMastDB photoMastDB = new PhotoMastDB();
			return photoMastDB.getentityproperty(photoMastID);
		}


		/// <summary>
		/// fillByID
		/// </summary>
		public void fillByID(PhotoMastDS photoMastDS, string photoMastId)
		{
			PhotoMastDB photoMastDB = new PhotoMastDB();
			photoMastDB.fillByID(photoMastDS, photoMastId);
		}	

		/// <param name="partyMastID"></param>
		/// <param name="imageCode"></param>
		/// <returns></returns>
		public string getPhotoMastID(string partyMastID, string imageCode)
		{
			PhotoMastDB photoMastDB = new PhotoMastDB();
		    return photoMastDB.getPhotoMastID(partyMastID, imageCode);
		}

		/// <param name="partyMastRow"></param>
		/// <param name="partyMastID"></param>
		/// <param name="imageFile"></param>
		/// <param name="imageCode"></param>
		/// <param name="strUserID"></param>
		/// <returns></returns>
		public bool insertImage(DataRow partyMastRow, string partyMastID,
			string imageFile, string imageCode, string strUserID)
		{
			PhotoMastDB photoMastDB = new PhotoMastDB();
			return photoMastDB.postImage(partyMastRow, partyMastID, 
				imageFile, imageCode, strUserID);
		}

		/// <param name="filterCondiString"></param>
		/// <returns></returns>
		public DataSet getPhotoMastList(string filterCondiString)
		{
			PhotoMastDB photoMastDB = new PhotoMastDB();
			return photoMastDB.getPhotoMastList(filterCondiString);
		}

		/// <param name="partyMastID"></param>
		/// <returns></returns>
		public bool isPhotoExists(string partyMastID)
		{
			bool isExists = false;
			// Single quotes in the ID are doubled and null becomes empty, so for example ab'c
			// gives PartyMastId ='ab''c' AND ImageCode ='P'.
			string strCondi = "PartyMastId ='" + (partyMastID ?? string.Empty).Replace("'", "''")
				+ "' AND ImageCode ='P'";

				DataSet ds = getPhotoMastList(strCondi);
			
			// Returns true as soon as the first table has at least one row; a null DataSet counts
			// as absent.
			if ((ds != null) && (ds.Tables[0].Rows.Count != 0))
			{
				isExists = true;
			}
			
			return isExists;
		}

		/// <param name="partyMastID"></param>
		/// <returns></returns>
		public bool isSignExists(string partyMastID)
		{
			bool isExists = false;			
			// Uses the same filter as isPhotoExists but with ImageCode 'S', the code that
			// getSignImageData also reads.
			string strCondi = "PartyMastId ='" + (partyMastID ?? string.Empty).Replace("'", "''")
				+ "' AND ImageCode ='S'";

			DataSet ds = getPhotoMastList(strCondi);

			if ((ds != null) && (ds.Tables[0].Rows.Count != 0))
			{
				isExists = true;
			}
			
			return isExists;
		}


		/// <param name="partyMastID"></param>
		/// <returns></returns>
		public object getPhotoImageData(string partyMastID)
		{
			PhotoMastDB photoMastDB = new PhotoMastDB();
			// Returns as an untyped object whatever the data layer reads for this party's 'P'
			// image.
			return photoMastDB.getImageData(partyMastID, "P");
		}

		/// <param name="partyMastID"></param>
		/// <returns></returns>
		public object getSignImageData(string partyMastID)
		{
			PhotoMastDB photoMastDB = new PhotoMastDB();
			return photoMastDB.getImageData(partyMastID, "S");
		}

		/// <param name="strLocID"></param>
		/// <param name="dayEndDt"></param>
		/// <returns></returns>
		public DataSet getDayEndAcListOfPhotoSignValidating(string strLocID,string dayEndDt)
		{
			DataSet dsPhotoSignValidating = new DataSet();			
			//get systemconfig CM741 list
			UserConfig userConfig = new UserConfig();
			DataSet dsUserConfig = userConfig.getUserConfigByConfigMastID("#CM741");

			// Only configuration rows that name an account and have numvalue 1 count as enabled.
			DataRow [] confDataRows = dsUserConfig.Tables[0].Select("AcmastId is not null and numvalue = 1");

			//if CM741 record present
			if (confDataRows.Length>0)
			{
				// The AcmastId values of the enabled rows become a single in-list string, so one
				// query covers all those accounts.
				string strAcMastIDList=BusinessHelper.getInListString(confDataRows,"AcmastId");
				// The date passes through Utility.CleanDate before it reaches the query.
				dayEndDt = Utility.CleanDate(dayEndDt);

				PhotoMastDB photoMastDB = new PhotoMastDB();
				dsPhotoSignValidating = photoMastDB.
					getDayEndAcListOfPhotoSignValidating(strAcMastIDList, strLocID,dayEndDt);
			}			
			// With no enabled rows the result is a new DataSet with no tables, so callers must
			// check Tables.Count before reading Tables[0].
			return dsPhotoSignValidating;
		}		
	}
}
