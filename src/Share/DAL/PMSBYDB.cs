/*
 * Saves and reads account master (Acmast) records for PMSBY entries, and builds the PMSBY and PMJJ
 * export and validation datasets. post saves one account inside a single ReadCommitted
 * transaction. It gives new entries an account number, rejects duplicate numbers, fills the link
 * fields, then runs the tracking, main-table and head-office updates before committing. Each read
 * method opens its own connection, runs one SQL text query through DataBase.ExecuteDataset and
 * returns the result. Single values are quoted through EscapeSql, while caller-supplied condition
 * strings are appended as they are after the fixed WHERE terms.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;
using DS = Share.DS;
using Common;
using BusinessRules;

namespace Share.DAL 
{
	/// <summary>
	/// Summary description for PMSBYDB.
	/// </summary>
	public class PMSBYDB
	{
		/// <summary>
		/// Holds no state; every method creates its own DataBase and connection, so one instance
		/// can serve any number of calls.
		/// </summary>
		public PMSBYDB()
		{
		}

		/// <summary>
		/// Posts the dataset by calling different overloads of utility functions
		/// </summary>
		public bool post(DS.PMSBYDS pMSBYDS, EntryEnum entry)
		{
			DataBase db = new DataBase();
			// Declared outside the try so the finally block can dispose it; it stays null if the
			// failure happens before BeginTransaction.
			IDbTransaction trans = null;

			try
			{
				AccountDB accDB = new AccountDB();
				NomastDB noDB = new NomastDB();
                // Only the first Acmast row is posted; an empty table throws here, before any
                // connection is opened.
                DataRow newRow = pMSBYDS.Tables["Acmast"].Rows[0];

                using (IDbConnection conn = db.GetConnection())
				{					
					// The transaction starts before numbering, so number generation, the duplicate
					// check and all three updates share it, and none is committed unless every
					// step succeeds.
					trans = conn.BeginTransaction(IsolationLevel.ReadCommitted);

                    if (entry == EntryEnum.New)
                    {
                        // Writes the generated number into newRow before the duplicate check, so
                        // the check sees the new number rather than the one the caller typed.
                        noDB.createNewAccountNumber(newRow, trans, db);
                    }
                    
                    // A false result means the number is already taken; the exception leaves the
                    // transaction uncommitted, and the finally block disposes it.
                    if (noDB.validateDuplicateAccountNumber(newRow, entry, trans, db) == false)
                    {
                        throw new Exception("DUPLICATE  NUMBER: "
                                            + newRow["Account"].ToString());
                    }

                    
                    string strPartyMastID = null;

                    #region Update
                    if (entry == EntryEnum.Modify)
                    {

                        #region get PartyMastId
                        // Modifications look up the party linked to the account through its
                        // AcmastID.
                        PartyDB partyDB = new PartyDB();
                        strPartyMastID = partyDB.getPartyMastIDbyAcmastID(newRow["AcmastID"].ToString());
                        #endregion
                    }
                    #endregion
                    
                    // Fills the link columns of the Acmast rows, keyed on AcmastId, using the
                    // server entry date from db.GetEntrydt.
                    Utility.FillLink(pMSBYDS, "Acmast", "AcmastId", db.GetEntrydt());

                    //Preparing the dataset for updation.
                    db.prepareDsForUpdation(pMSBYDS, "Acmast", entry);                    
					//Updation
					db.TrackUpdate(pMSBYDS, entry,
						trans, "Acmast", "AcMastId"); 

					// Runs after TrackUpdate and before UpdateDataForHO; all three use the same
					// trans and the same key column.
					db.UpdateDataset(pMSBYDS, entry,
						trans, "AcMast", "AcMastId");
					
					db.UpdateDataForHO(pMSBYDS, entry,
						trans, "AcMast" , "AcMastId");
    		
					// Commit happens only after all updates succeed; an exception in any of them
					// skips it.
					trans.Commit();

					return true;
				}				
			}
			catch(Exception error)
			{
				// Rethrows to the caller after the finally block runs, so a failed post never
				// returns false.
				throw error;
			}
			finally
			{
				if (trans != null)
				{
					trans.Dispose();
				}
			}
		}

		/// <summary>
		/// Fills the typed dataset from the datatbase based on the filled value in dataset.
		/// </summary>
		public void fillByID(DS.PMSBYDS pMSBYDS, string strAcMastId)
		{
			DataBase db = new DataBase();
			using(IDbConnection conn = db.GetConnection())
			{
				// Loads the typed dataset by matching the AcMastID key column to the given value.
				db.FillDatasetByID(pMSBYDS, conn, "AcMastID", strAcMastId);
			}
		}

        /// <summary>
        /// return a dataset of the given acmastid
        /// </summary>
        public DataSet getentityproperty(string acmastID)
        {
            // EscapeSql doubles single quotes, so an id A'1 is sent as 'A''1'; a null id becomes
            // an empty literal, because C# concatenates null as an empty string.
            string spString = "SELECT * FROM AcMAst " + Settings.dbNoLockString
                              + " WHERE AcMAst.acmastid='" + EscapeSql(acmastID) + "'";

            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                return db.ExecuteDataset(conn, CommandType.Text, spString);
            }
        }

		/// <summary>
		/// This function returns DataSet containing all Temp PMSBY list.
		/// </summary>
		public DataSet getPMSBYInsuranceList(string condistring)
		{
			// Reads from AcSubAll and sorts newest first by TNO; condistring must be a complete
			// SQL condition, because it follows WHERE directly.
			string spString = "SELECT AcMastId,Account,AcOpenDt,salute,Name,Prelation,Pname,DoorNo,Add1,  Pfix, Vcno, Sfix, Add2, Add3, Post, PinCode, LocId, SecId,MobileCode, MobileNo,  ResPhoneCode, ResPhoneNo, sex, OfficePhoneCode, OfficePhoneNo, AreaName, OccupationName,  DesignationName, BirthDt, CategoryName,PartyMastId,IsClosed, T" 
								+ "  FROM AcSubAll "						
								+ Settings.dbNoLockString
								+ " WHERE "
								+ condistring + " ORDER BY TNO DESC";
			 
			DataSet dataSet = new DataSet();
			DataBase db = new DataBase();			
						
			using(IDbConnection conn = db.GetConnection())
			{
				dataSet = db.ExecuteDataset(conn, CommandType.Text, spString);
			}			
		 
			return dataSet;	
		}
		/// <summary>
		/// This function returns DataSet containing the PMSBY export list.
		/// </summary>
        public DataSet getPMSBYIExportList(string condistring, string strBankCode, string strIFSCCode)
        {
            // Moves an account-opening-date filter onto the bill date so the export is chosen by
            // transaction date; Replace is case-sensitive, so only the exact uppercase text
            // ACMAST.ACOPENDT is rewritten.
            condistring = condistring.Replace("ACMAST.ACOPENDT","BILLMAST.DT");

            // RefNumber is 'NIA' plus the IFSC code plus the linked savings account (SB, found
            // through AcExtra.DpAcmastId); IFSC X1 and account 100 give NIAX1100. Dates use style
            // 103 (dd/mm/yyyy). Premium and TotalPremium are both the voucher credit, tax and cess
            // are fixed at zero, and DGHFlag is N when IgnorePay is 0, otherwise Y. With inner
            // joins, an account without a live voucher, bill or savings link is left out, and an
            // account with several vouchers gives one row per voucher.
            string spString = "SELECT '" + EscapeSql(strBankCode) + "' as BankCode, '000' as BrCode," +
                                "'NIA" + EscapeSql(strIFSCCode) + "'+ SB.Account as RefNumber, "+
                               "PartyMast.PartyNo as CustomerID, SB.Account as AcNumber," +
                               "'SBA' as SchemeType,PartyMast.Name as AcName,PartyMast.PanNo, PartyExtra.AADharIDNo as AadharNo, CONVERT(varchar(11),PartyMast.BirthDt,103)" + 
                               "  as DOB, PartyMast.Sex as Gender,PartyMast.MobileNo as Mobile, PartyMast.Email," +
                                "PartyMast.Add1, PartyMast.Add2, "+ 
	                           "PartyMast.Add3 as City,'KARNATAKA' as State,PartyMast.PinCode,'IN' as CountryCode, voucher.cr as Premium, 0.00 as ServiceTax," +
                               "0.00 as Cess, voucher.Cr as TotalPremium, billmast.billno as TranID, CONVERT(varchar(11),billmast.dt,103) " +
                                " as TranDate, CASE WHEN (AcExtra.IgnorePay = 0) THEN 'N' ELSE 'Y' END AS " +
                                " DGHFlag, " +
                                " 0 as VendorCode from  AcMAst inner join PartyMast on AcMAst.PartyMastID = PArtyMAst.PartyMastID  " +
                                "inner join PartyExtra on PartyMast.PartyMastID = PartyExtra.PartyMastID  " +
                                "inner join  AcExtra on AcMast.AcMastid = AcExtra.AcMastId " +
                                " inner  join AcMAst as Sb on sb.acmastid = acExtra.DpAcmastId " +
                                " inner join voucher on acmast.acmastid = voucher.AcSubId " +
                                "inner join billmast on voucher.BillMastId = billmast.BillmastId "+
                                " WHERE  ACMAST.R = 0 AND ACMAST.T = 0 AND PARTYMAST.R = 0  AND PARTYMAST.T = 0 AND PartyExtra.R = 0 and PartyExtra.T = 0" +
                                " and AcExtra.R = 0 and AcExtra.T = 0 and voucher.r = 0 and voucher.t = 0 and " +
                                condistring + " Order by Acmast.Account ";

			DataSet dataSet = new DataSet();
			DataBase db = new DataBase();			
						
			using(IDbConnection conn = db.GetConnection())
			{
				dataSet = db.ExecuteDataset(conn, CommandType.Text, spString);
			}			
		 
			return dataSet;	
		}
        /// <summary>
        /// Returns only accounts that match more than one joined row under the same filter, which
        /// is one way to find accounts that would appear twice in an export. An account with two
        /// live vouchers gives COUNT 2 and is listed.
        /// </summary>
        public DataSet getValidatePMSBYIExportList(string condistring)
        {


            string spString = "SELECT ACMAST.ACMASTID, ACMAST.Account,aCMAST.Name, COUNT(ACMAST.ACMASTID) from  AcMAst inner join PartyMast on AcMAst.PartyMastID = PArtyMAst.PartyMastID  " +
                                "inner join PartyExtra on PartyMast.PartyMastID = PartyExtra.PartyMastID  " +
                                "inner join  AcExtra on AcMast.AcMastid = AcExtra.AcMastId " +
                                " left  join AcMAst as Sb on sb.acmastid = acExtra.DpAcmastId " +
                                " left join voucher on acmast.acmastid = voucher.AcSubId " +
                                "left join billmast on voucher.BillMastId = billmast.BillmastId " +
                                " WHERE  ACMAST.R = 0 AND ACMAST.T = 0 AND PARTYMAST.R = 0  AND PARTYMAST.T = 0 AND PartyExtra.R = 0 and PartyExtra.T = 0" +
                                " and AcExtra.R = 0 and voucher.r = 0 and voucher.t = 0 and  AcExtra.T = 0 and " +
                                condistring + " GROUP BY  ACMAST.ACMASTID, ACMAST.Account,aCMAST.Name  HAVING COUNT(ACMAST.ACMASTID) >1 ";
            DataSet dataSet = new DataSet();
            DataBase db = new DataBase();

            using (IDbConnection conn = db.GetConnection())
            {
                dataSet = db.ExecuteDataset(conn, CommandType.Text, spString);
            }

            return dataSet;
        }


        /// <summary>
        /// Dates use style 112 (yyyymmdd). DOA is the savings account opening date and DOJ is the
        /// insurance account's. RelationID values in the CASE map to fixed numeric codes, and any
        /// other value, or no nominee, gives 99. The nominee join is a left join, so accounts
        /// without a live nominee still appear with a null name, while an account with several live
        /// nominees yields one row per nominee.
        /// </summary>
        public DataSet getPMJJExportList(string condistring, string strIFSCCode)
        {
            string spString = " Select '" + EscapeSql(strIFSCCode) + "' as BankIFSC,'' as RuralUrban," +
                               " PartyMast.Name As AccountHolderName,PartyMast.Sex as Gender, convert(varchar(8), PartyMast.BirthDt, 112) as DOB, SB.Account As BankAccountNo, " +
                               "PartyMast.PartyNo as BankCustomerID, PartyExtra.AadharIdNo as AadharNo,PartyMast.PanNo as PanCardNo," +
                               "PartyMast.PinCode, PartyMast.MobileNo as MobileNo,PartyMast.Email as EmailID, " +
                               " convert(varchar(8), Sb.AcOpenDt, 112) as DOA,convert(varchar(8), AcMAst.AcopenDt, 112) as DOJ, Nominee.Name as NomineeName,  " +
                               "CASE RelationID WHEN '#WIFE' THEN 2 " +
                               "WHEN '#FATHER' THEN 3 " +
                               " WHEN '#MOTHER' THEN 4  " +
                               " WHEN '#SON' THEN 5 " +
                               "WHEN '#DAUGHTER' THEN 6 " +
                               " WHEN '#BROTHER' THEN 7 " +
                               " WHEN '#SISTER' THEN 8 " +
                               " WHEN '#AQ395' THEN 9 " +
                               " WHEN '#AQ396' THEN 10 " +
                               "WHEN '#GRANDSON' THEN 11" +
                               " WHEN '#GRANDDAUGHTER' THEN 12 " +
                               " WHEN '#GRANDFATHER' THEN 13 " +
                               " WHEN '#GRANDMOTHER' THEN 14 " +
                               " WHEN '#HUSBAND' THEN 17" +
                               " ELSE 99 END AS NomineeRelation, " +
                                " 0 as NomineeAge,  Nominee.GuarName as AppointeeName,SB.Locid " +
                                " from AcMast inner join PartyMast on acmast.PartyMastId= PartyMAst.PartyMastID " +
                                "inner join PartyExtra on PartyMast.PartyMastID = partyExtra.PartyMastID " +
                                " inner join  AcExtra on AcMast.AcMastid = AcExtra.AcMastId " +
                                "inner join voucher on acmast.acmastid = voucher.AcSubId  "+
                                "inner join billmast on voucher.BillMastId = billmast.BillmastId "+
                                " INNER  join AcMAst as Sb on sb.acmastid = acExtra.DpAcmastId " +
                                " left join nominee on AcMAst.AcMastid = nominee.AcMAstid and nominee.r = 0 and nominee.t = 0 " +
                                " WHERE  ACMAST.R = 0 AND ACMAST.T = 0 AND PARTYMAST.R = 0  AND PARTYMAST.T = 0 AND PartyExtra.R = 0 and PartyExtra.T = 0" +
                                " and AcExtra.R = 0 and AcExtra.T = 0 and voucher.r = 0 and voucher.t = 0 AND " +
                                condistring + " order by Acmast.Account";

			DataSet dataSet = new DataSet();
			DataBase db = new DataBase();			
						
			using(IDbConnection conn = db.GetConnection())
			{
				dataSet = db.ExecuteDataset(conn, CommandType.Text, spString);
			}			
		 
			return dataSet;	
		}

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; null stays
        /// null.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
	}
}
