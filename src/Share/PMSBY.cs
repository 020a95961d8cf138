/*
 * Handles saving, deleting and listing the insurance account records held in a PMSBYDS, whose
 * AcMast row holds the account master data. insert and update first fill derived fields on the
 * first AcMast row through setData, then run validate, and post through PMSBYDB only when
 * validation passes. The outcome is kept in the isValidated field and returned. delete and
 * postAnyWay skip both steps and turn any exception into false. The other methods pass reads and
 * list queries to PMSBYDB, and getPMJJExportList also rewrites each row's bank IFSC.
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
    /// Summary description for PMSBY.
	/// </summary>
	public class PMSBY
	{
		/// <summary>
		/// Holds the result of the latest insert or update on this instance; each call overwrites
		/// it before returning it.
		/// </summary>
		private bool isValidated = false;

		public PMSBY()
		{
		}

		/// <summary>
		/// PMSBY Insert
		/// </summary>
		/// <param name="pMSBYDS"></param>
		/// <param name="errorData"></param>
		/// <returns></returns>
		public bool insert(PMSBYDS pMSBYDS,ErrorData errorData)
		{
			setData(pMSBYDS, EntryEnum.ADDNEW);

			// Validation runs after setData, so it sees the row with its derived fields already
			// filled; a false result stops the post, and the messages are logged into errorData.
			isValidated = validate(pMSBYDS,errorData,EntryEnum.ADDNEW);
			if (isValidated)
			{
				PMSBYDB pMSBYDB = new PMSBYDB();
                // The post result replaces the validation result, so true means both validation
                // and the database write succeeded.
                isValidated = pMSBYDB.post(pMSBYDS, EntryEnum.ADDNEW);                 
				
			}

			return isValidated;

		}

		/// <summary>
		/// PMSBY Update
		/// </summary>
		/// <param name="pMSBYDS"></param>
		/// <param name="errorData"></param>
		/// <returns></returns>
		public bool update(PMSBYDS pMSBYDS,ErrorData errorData)
		{
			setData(pMSBYDS, EntryEnum.ADDNEW);

			// EDIT validation still accepts an existing account for the same party when that
			// account's ID equals this row's AcmastId, so re-saving the same record passes.
			isValidated = validate(pMSBYDS,errorData,EntryEnum.EDIT);
			if (isValidated)
			{
				PMSBYDB pMSBYDB = new PMSBYDB();
                isValidated = pMSBYDB.post(pMSBYDS, EntryEnum.EDIT);                                 
			}
			return isValidated;

		}

		/// <summary>
		/// PMSBY Delete
		/// </summary>
		/// <param name="pMSBYDS"></param>
		/// <param name="errorData"></param>
		/// <returns></returns>
		public bool delete(PMSBYDS pMSBYDS,ErrorData errorData)
		{
			// Any exception from flagging or posting is swallowed and reported as false, with
			// nothing written to errorData.
			try
			{

				// Fill the delete flag for all the tables

				BusinessHelper.FillDeleteFlag(pMSBYDS,"AcMast",	"AcMastID");

				PMSBYDB pMSBYDB = new PMSBYDB();
				return pMSBYDB.post(pMSBYDS, EntryEnum.DELETE);
			}
			catch
			{
				return false;
			}

		}

		/// <summary>
		/// PMSBYpostAnyWay
		/// </summary>
		/// <param name="pMSBYDS"></param>
		/// <param name="entry"></param>
		/// <returns></returns>
		public bool postAnyWay(PMSBYDS pMSBYDS, EntryEnum entry)
		{
			try
			{
				// Writes through the generic DataBase.postanyway in the caller's entry mode,
				// without setData or validate.
				DataAccess.DataBase dataBase = new DataAccess.DataBase();
				dataBase.postanyway(pMSBYDS, entry);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// sets data
		/// </summary>
		/// <param name="pMSBYDS"></param>
		/// <param name="entry"></param>
		private void setData(PMSBYDS pMSBYDS,EntryEnum entry)
		{
			#region Acmast
			// Only the first row of AcMast and of AcmastK is touched, so an empty table throws
			// here. Names spelled in a different case still reach the same table and column,
			// because DataSet and DataRow lookups fall back to case-insensitive matching.
			DataRow drAcMast = pMSBYDS.Tables["AcMast"].Rows[0];

			// Fill Type
			drAcMast["Type"] = 3;

			// Fill NomastId from AcParentId
			BusinessRules.Account acRule = new BusinessRules.Account();
			string strNomastId = acRule.getNomastid(drAcMast["AcParentId"].ToString(), 
				drAcMast["LocId"].ToString(),
				drAcMast["SecId"].ToString());


			drAcMast["NomastId"] = strNomastId;

			//get number entry type
			DateTime AcOpenDt = DateTime.Parse(drAcMast["AcOpenDt"].ToString());
			BusinessRules.Nomast nomastRule =new BusinessRules.Nomast();
			// The number configuration depends on both the resolved NomastId and the opening date;
			// an empty or unparsable AcOpenDt makes DateTime.Parse throw, and insert and update do
			// not catch it.
			Common.Model.Number numberConfig =nomastRule.getNoConfig(strNomastId,AcOpenDt);

			drAcMast["noEntryType"] = numberConfig.noEntryType;


			//fill Parentacmast properties

			Common.Model.Account acModel = acRule.getAcProperties(
				pMSBYDS.Tables["Acmast"].Rows[0]["AcParentId"].ToString());


			// These six values are copied from the parent account named by AcParentId, so the new
			// account takes on its classification.
			drAcMast["AcActId"] = acModel.acactid;


			drAcMast["AcSuperId"] = acModel.acsuperid;


			drAcMast["BalSheet"] = acModel.balsheet;


			drAcMast["HasSubAc"] = acModel.hassubac;


			drAcMast["LinkSub"] = acModel.linksub;


			drAcMast["Inveffect"] = acModel.inveffect;

			//Fill PartyCommon if exists.

			if (drAcMast["PartyMastId"] != null && 
				drAcMast["PartyMastId"] != System.DBNull.Value)			
			{
				BusinessRules.Party partyRules = new BusinessRules.Party();
				partyRules.updatePartySharedFieldList(pMSBYDS, 
					drAcMast["PartyMastId"].ToString());			
			}
			pMSBYDS.Tables["AcmastK"].Rows[0]["Lang"] = Settings.generalSetting.lang;
			#endregion

			
		}

		/// <summary>
		/// validates
		/// </summary>
		/// <param name="pMSBYDS"></param>
		/// <param name="errorData"></param>
		/// <param name="entry"></param>
		/// <returns></returns>
		private bool validate(PMSBYDS pMSBYDS,ErrorData errorData,EntryEnum entry)
		{
			bool isValid = true;
			DataRow drAcMast = pMSBYDS.Tables["ACMast"].Rows[0];
			BusinessRules.SubAccount subAcRule = new BusinessRules.SubAccount();
			// Finds the party that owns the connected deposit account named in AcExtra's first
			// row, to compare it with the party on the account row.
			string strDpAcMastId =subAcRule.getPartyMastID(pMSBYDS.Tables["AcExtra"].Rows[0]["DpAcmastId"].ToString());

			if (strDpAcMastId != pMSBYDS.Tables["AcMast"].Rows[0]["PartyMastID"].ToString())
			{
				isValid &= BusinessHelper.logerror("MISMATCH", "Main Party  and Connected Deposit Party should be equal. (check the PartyMastID in Connected Deposit Master) ",errorData);
			} 
			// A DBNull PartyMastId gives an empty string from ToString, so the empty check catches
			// it.
			if (drAcMast["PartyMastId"] == null || drAcMast["PartymastId"].ToString() == string.Empty)
			{
				isValid &= BusinessHelper.logerror(string.Empty,"Select/Enter Customer ID.Number",errorData);
			}
			else
			{
				
				BusinessRules.Account accountRule = new BusinessRules.Account();
				BusinessRules.ConfigMast configMastRule = new BusinessRules.ConfigMast();
				ShareBase shareBaseRule = new ShareBase();

				//check if party has active deposit accoount already
				string strExistingAccount = shareBaseRule.getAcMastIDByPartyMastID(drAcMast["AcParentId"].ToString(), drAcMast["PartyMastId"].ToString());

				if (strExistingAccount!=null && strExistingAccount!=string.Empty)
				{
					// Example: if the lookup for this parent and party returns account A and the
					// row being saved is A, no error is logged; if the row is B or new, the
					// duplicate-holder error is logged.
					if (strExistingAccount!=drAcMast["AcmastId"].ToString())
					{
						isValid &= BusinessHelper.logerror(string.Empty,"This Customer already a Insurance Holder, verify ",errorData);

					}
				}
			}
			return isValid;
		}

		/// <summary>
		/// fillByID
		/// </summary>
		public void fillByID(PMSBYDS pMSBYDS, string AcMastID)
		{
			PMSBYDB pMSBYDB = new PMSBYDB();
			pMSBYDB.fillByID(pMSBYDS, AcMastID);
		}
		
		/// <param name="acmastID"></param>
		/// <returns></returns>
		public DataSet getentityproperty(string acmastID)
		{
			PMSBYDB pmsbyDB = new PMSBYDB();
			return pmsbyDB.getentityproperty(acmastID);
		}

		/// <param name="strCondi"></param>
		/// <returns></returns>
		public DataSet getPMSBYInsuranceList(string strCondi)
		{
            PMSBYDB pmsbyDB = new PMSBYDB();
			return pmsbyDB.getPMSBYInsuranceList(strCondi);
		}

		/// <param name="condistring"></param>
		/// <param name="strBankCode"></param>
		/// <param name="strIFSCCode"></param>
		/// <returns></returns>
		public DataSet getPMSBYIExportList(string condistring, string strBankCode, 
			string strIFSCCode)
		{
			PMSBYDB pMSBYDB = new PMSBYDB();
			return pMSBYDB.getPMSBYIExportList(condistring,strBankCode,strIFSCCode);
		}

		/// <param name="condistring"></param>
		/// <returns></returns>
		public DataSet getValidatePMSBYIExportList(string condistring)
		{
			PMSBYDB pMSBYDB = new PMSBYDB();
			return pMSBYDB.getValidatePMSBYIExportList(condistring);
		}

		/// <param name="condistring"></param>
		/// <param name="strIFSCCode"></param>
		/// <returns></returns>
		public DataSet getPMJJExportList(string condistring, string strIFSCCode)
		{
			PMSBYDB pMSBYDB = new PMSBYDB();
			DataSet ds = pMSBYDB.getPMJJExportList(condistring, strIFSCCode);
			BusinessRules.ConfigMast configMast = new BusinessRules.ConfigMast();
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				// Each row's BankIFSC is replaced by configuration #CM675 for that row's LocID,
				// whatever strIFSCCode was passed. The first table must have BankIFSC and LocID
				// columns.
				dr["BankIFSC"] = configMast.getConfigSByID("#CM675", dr["LocID"].ToString());
			}
			return ds;
		}
	}
}
