/*
 * Manages the full record of a share membership account, held as a typed dataset with the tables
 * AcMast, AcExtra, AcmastK, Nominee, AcOp, AcMem and PledgeSalary. The write methods follow one
 * path: setData fills derived columns and tidies child rows, validate runs every business check
 * and records messages in an ErrorData, and only when validation passes is the dataset handed to
 * DAL.ShareMastDB to post. Each method reads the first row of the tables it uses, so those tables
 * are expected to hold at least one row. setData and validate are virtual, so a subclass can
 * change preparation or checks without touching the posting flow. Most read methods further down
 * pass their arguments straight to DAL.ShareMastDB.
 */
using System;
using System.Data;

namespace Share
{
    public class ShareBase
    {
        /// <summary>
        /// Holds the result of the most recent insert, insertupdateEntryMode or update call on this
        /// instance and is overwritten by each of them, so one instance should not be shared across
        /// concurrent saves.
        /// </summary>
        bool isValidated = false;
        public ShareBase()
        {
        }
        /// <summary>
        /// Prepares the dataset for a new account, validates it and posts it with INSERT. It
        /// returns false when any check fails, and then nothing is posted.
        /// </summary>
        public bool insert(DS.ShareMastDS shareMastDS, Common.ErrorData errorData)
        {
            setData(shareMastDS, Common.EntryEnum.INSERT);
            isValidated = validate(shareMastDS, errorData, Common.EntryEnum.INSERT);
            if (isValidated)
            {
                DAL.ShareMastDB shareMastDB = new DAL.ShareMastDB();
                isValidated = shareMastDB.post(shareMastDS, Common.EntryEnum.INSERT);
            }
            return isValidated;
        }
        /// <summary>
        /// Same flow as insert, but the caller picks the entry mode, and billTypeSecurity is passed
        /// through to postEntryMode instead of using post.
        /// </summary>
        public bool insertupdateEntryMode(DS.ShareMastDS shareMastDS, Common.ErrorData errorData, Common.EntryEnum entry, int billTypeSecurity)
        {
            setData(shareMastDS, entry);
            isValidated = validate(shareMastDS, errorData, entry);
            if (isValidated)
            {
                DAL.ShareMastDB shareMastDB = new DAL.ShareMastDB();
                isValidated = shareMastDB.postEntryMode(shareMastDS, entry, billTypeSecurity);
            }
            return isValidated;
            
        }
        /// <summary>
        /// Convenience overload that calls the four-argument version with billTypeSecurity set to
        /// 1.
        /// </summary>
        public bool insertupdateEntryMode(DS.ShareMastDS shareMastDS, Common.ErrorData errorData, Common.EntryEnum entry)
        {
            return insertupdateEntryMode(shareMastDS, errorData, entry, 1);
        }
        /// <summary>
        /// Prepares, validates and posts the dataset as an UPDATE. The validation step receives
        /// UPDATE, so the insert-only checks in validate and validateNominee are skipped.
        /// </summary>
        public bool update(DS.ShareMastDS shareMastDS, Common.ErrorData errorData)
        {
            setData(shareMastDS, Common.EntryEnum.INSERT);
            isValidated = validate(shareMastDS, errorData, Common.EntryEnum.UPDATE);
            if (isValidated)
            {
                DAL.ShareMastDB shareMastDB = new DAL.ShareMastDB();
                isValidated = shareMastDB.post(shareMastDS, Common.EntryEnum.UPDATE);
            }
            return isValidated;
        }
        /// <summary>
        /// Skips setData and validate: it only flags the rows for deletion and posts them. Any
        /// exception from either step is swallowed and reported as false, so the caller cannot tell
        /// a database error from a rule failure.
        /// </summary>
        public bool delete(DS.ShareMastDS shareMastDS, Common.ErrorData errorData)
        {
            try
            {
                BusinessRules.BusinessHelper.FillDeleteFlag(shareMastDS, "Acmast", "AcMastId");
                DAL.ShareMastDB shareMastDB = new DAL.ShareMastDB();
                return shareMastDB.post(shareMastDS, Common.EntryEnum.DELETE);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// ////POST ANYWAY
        /// </summary>
        public bool postAnyWay(DS.ShareMastDS shareMastDS, Common.EntryEnum entry)
        {
            // Writes the dataset through DataAccess.DataBase with no setData or validate step. Any
            // exception becomes a false return.
            try
            {
                DataAccess.DataBase db = new DataAccess.DataBase();
                db.postanyway(shareMastDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Fills derived columns on the first AcMast row before validation: account type,
        /// number-series id, entry type, balance-sheet flags and the opening balance split. It also
        /// turns blank foreign keys into DBNull.
        /// </summary>
        protected virtual void setData(DS.ShareMastDS shareMastDS, Common.EntryEnum entry)
        {
            System.Data.DataRow myDR = shareMastDS.Tables["AcMast"].Rows[0];
            myDR["Type"] = 3;
            BusinessRules.Account myAccount = new BusinessRules.Account();
            // The number-series id is looked up from the parent account, location and section, so
            // all three must be set before saving.
            string nomastId = myAccount.getNomastid(myDR["AcParentId"].ToString(), myDR["LocId"].ToString(), myDR["SecId"].ToString());
            myDR["NomastId"] = nomastId;
            // DateTime.Parse throws when AcOpenDt is empty or cannot be parsed, and that exception
            // propagates out of insert or update.
            DateTime acOpenDate = System.DateTime.Parse(myDR["AcOpenDt"].ToString());
            BusinessRules.Nomast myNoMast = new BusinessRules.Nomast();
            Common.Model.Number myNo = myNoMast.getNoConfig(nomastId, acOpenDate);
            myDR["noEntryType"] = myNo.noEntryType;
            Common.Model.Account myAcProperties = myAccount.getAcProperties(shareMastDS.Tables["Acmast"].Rows[0]["AcParentId"].ToString());
            myDR["BalSheet"] = myAcProperties.balsheet;
            myDR["HasSubAc"] = myAcProperties.hassubac;
            myDR["LinkSub"] = myAcProperties.linksub;
            myDR["Inveffect"] = myAcProperties.inveffect;
           
            if (myDR["PartyMastId"] != null && myDR["PartyMastId"] != DBNull.Value)
            {
                BusinessRules.Party myParty = new BusinessRules.Party();
                myParty.updatePartySharedFieldList(shareMastDS, myDR["PartyMastId"].ToString());
            }

            DataRow myEentryExtraDR = shareMastDS.Tables["AcExtra"].Rows[0];
            // When DpAcParentId holds a non-null value whose text is empty, it is replaced with
            // DBNull so an empty string is not stored as a key. A real id or an existing DBNull is
            // left unchanged.
            if (!(myEentryExtraDR["DpAcParentId"] == DBNull.Value || (myEentryExtraDR["DpAcParentId"] != null && myEentryExtraDR["DpAcParentId"].ToString() != string.Empty)))
            {
                myEentryExtraDR["DpAcParentId"] = DBNull.Value;
            }
            if (!(myEentryExtraDR["DpAcmastId"] == DBNull.Value || (myEentryExtraDR["DpAcmastId"] != null && myEentryExtraDR["DpAcmastId"].ToString() != string.Empty)))
            {
                myEentryExtraDR["DpAcmastId"] = DBNull.Value;
            }
            // Stamps the language from the general settings on the first AcmastK row, which must
            // exist.
            shareMastDS.Tables["AcmastK"].Rows[0]["Lang"] = Common.Settings.generalSetting.lang;
            foreach (DataRow myNomineeDR in shareMastDS.Tables["Nominee"].Rows)
            {
                // Fields of a deleted DataRow cannot be read (ADO.NET throws), so rows already
                // removed from the grid are skipped.
                if (myNomineeDR.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                // A nominee PartyMastId that is blank or whitespace-only is set to DBNull, the
                // same way as the AcExtra keys above.
                if (!(myNomineeDR["PartyMastId"] == DBNull.Value || (myNomineeDR["PartyMastId"] != null && myNomineeDR["PartyMastId"].ToString().Trim() != string.Empty)))
                {
                    myNomineeDR["Partymastid"] = DBNull.Value;
                }
            }
            DataRow myOpenningDR = shareMastDS.Tables["AcOp"].Rows[0];
            // A DBNull opening amount counts as 0. The sign of the amount and whether the parent's
            // super id is #ACMASSHARECAPITAL together decide whether it goes to OpCr or OpDr.
            decimal openAmt = (myOpenningDR["OpAmt"] == DBNull.Value) ? 0 : decimal.Parse(myOpenningDR["OpAmt"].ToString());
            if (openAmt > 0)
            {
                // Under share capital, a positive balance is a credit. For example OpAmt 500 gives
                // OpCr 500 and OpDr 0, while any other parent gives OpCr 0 and OpDr 500.
                if (myAcProperties.acsuperid == "#ACMASSHARECAPITAL")
                {
                    myOpenningDR["OpCr"] = openAmt;
                    myOpenningDR["OpDr"] = 0;
                }
                else
                {
                    myOpenningDR["OpCr"] = 0;
                    myOpenningDR["OpDr"] = openAmt;
                }
            }
            else
            {
                // Zero or negative amounts go to the opposite side as an absolute value. For
                // example, -500 under share capital gives OpCr 0 and OpDr 500. An amount of 0
                // leaves both sides at 0.
                if (myAcProperties.acsuperid == "#ACMASSHARECAPITAL")
                {
                    myOpenningDR["OpCr"] = 0;
                    myOpenningDR["OpDr"] = Math.Abs(openAmt);
                }
                else
                {
                    myOpenningDR["OpCr"] = Math.Abs(openAmt);
                    myOpenningDR["OpDr"] = 0;
                }
            }
             
            
           
        }
        /// <summary>
        /// Runs every check and does not stop at the first failure. Each failing check calls
        /// logerror, which adds its message to errorData, and isValid is ANDed with what logerror
        /// returns, so the caller receives every message at once.
        /// </summary>
        protected virtual bool validate(DS.ShareMastDS shareMastDS, Common.ErrorData errorData, Common.EntryEnum entry)
        {
            bool isValid = true;
            DataRow myAcmastDR = shareMastDS.Tables["AcMast"].Rows[0];
            if (!(myAcmastDR["LocId"] != null && myAcmastDR["LocId"].ToString() != string.Empty))
            {
                isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Select Location ", errorData);
            }
            if (!(myAcmastDR["SecId"] != null && myAcmastDR["SecId"].ToString() != string.Empty))
            {
                isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Select Section", errorData);
            }
            // With no party selected, the duplicate-member check below cannot run, so only the
            // missing-party message is logged.
            if (!(myAcmastDR["PartyMastId"] != null && myAcmastDR["PartymastId"].ToString() != string.Empty))
            {
                isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Select/Enter Customer ID.Number", errorData);
            }
            else
            {
                BusinessRules.Account myAccount1 = new BusinessRules.Account();
                // The one-member-per-customer rule applies only under the #ACMASSHARECAPITAL
                // parent, and only when config #CM664 for that parent is 0. It looks up an
                // existing account for the same parent and party. If that account has a different
                // AcmastId, the customer is already a member, while the record being edited
                // matches itself and passes.
                if (myAccount1.getAcSuperIDByID(myAcmastDR["AcParentId"].ToString().Trim()) == "#ACMASSHARECAPITAL")
                {
                    BusinessRules.ConfigMast myConfig = new BusinessRules.ConfigMast();
                    if (myConfig.getAcConfigNByAcMastID("#CM664", myAcmastDR["AcParentId"].ToString()) == 0)
                    {
                        string acMastId = getAcMastIDByPartyMastID(myAcmastDR["AcParentId"].ToString(), myAcmastDR["PartyMastId"].ToString());
                        if (acMastId != null && acMastId != string.Empty)
                        {
                            if (acMastId != myAcmastDR["AcmastId"].ToString())
                            {
                                isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "This Customer already a Member, Verify this Customer Status", errorData);
                            }
                        }
                    }
                }
            }

            BusinessRules.SubAccount subAccount = new BusinessRules.SubAccount();
            string message = string.Empty;
            // isValidParty returns its reason through message, and that text is logged as given.
            if (!(subAccount.isValidParty(myAcmastDR["PartymastId"].ToString(), myAcmastDR, entry, out message)))
            {
                isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, message, errorData);
            }
            if (!(myAcmastDR["Name"].ToString() != string.Empty))
            {
                isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Name is Blank,Select/Enter proper Customer ID.Number", errorData);
            }
            // On insert, a row marked isFromCenter = "1" must have a location different from PhId.
            // If they are equal, the transfer from another center has not been reflected in the
            // location.
            if (entry == Common.EntryEnum.INSERT)
            {
                if (myAcmastDR["isFromCenter"].ToString() == "1")
                {
                    if (myAcmastDR["LocId"].Equals(myAcmastDR["PhId"]))
                    {
                        isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Get from Other Center is Selected,But Location not changed,Verify", errorData);
                    }
                }
            }
            BusinessRules.BusinessHelper myBusinessHelper = new BusinessRules.BusinessHelper();
            // Both date checks take the opening date as text. The back-date check also receives
            // the entry mode, so its result can differ between insert and update.
            if (!(myBusinessHelper.validateFutureDateMasterEntry(myAcmastDR["AcOpenDt"].ToString())))
            {
                isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Future Date Master entry is not allowed", errorData);
            }
            if (!(myBusinessHelper.validateBackDateMasterEntry(myAcmastDR["AcOpenDt"].ToString(), entry)))
            {
                isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Back Date Master entry is not allowed", errorData);
            } 
            DataRow myEntryExtraDR = shareMastDS.Tables["AcExtra"].Rows[0];

            // The meeting-resolution number is checked only when both its date and number are
            // filled in. If either is null, the check is skipped.
            if (!(myEntryExtraDR.IsNull("Bmrdt") || myEntryExtraDR.IsNull("BmrNo")))
            {
                if (!(validateBMRNumber(myEntryExtraDR["BmrDt"].ToString(), myEntryExtraDR["BmrNo"].ToString())))
                {
                    isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Invalid BMR.Number,Verify", errorData);
                }
            }
            // validateNominee also deletes nominee rows with no name, so it changes the dataset
            // before posting.
            if (!(validateNominee(myAcmastDR, shareMastDS.Tables["Nominee"], entry)))
            {
                isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Master Customer ID.No. And Nominee Customer ID.No. are same is not allowed Or Nominee Mandatory is enabled", errorData);
            }
            // Only deletes member rows with no PartyMastId. Its result is not used to decide
            // validity.
            validateAcMem(myAcmastDR, shareMastDS.Tables["AcMem"]);
            isValid &= validatePledgeSalary(shareMastDS.Tables["PledgeSalary"], myAcmastDR, errorData);
            isValid &= ValidateFingerImpressionRequired(shareMastDS.Tables["AcMast"].Rows[0]["PartyMastID"].ToString(), shareMastDS.Tables["AcMast"].Rows[0]["AcParentid"].ToString(), errorData);
            return isValid;
        }
        /// <summary>
        /// First deletes nominee rows whose Name is null or empty. It then fails if any remaining
        /// nominee shares the account holder's PartymastId. On insert only, it also applies the
        /// nominee-mandatory rule for the parent account.
        /// </summary>
        private bool validateNominee(DataRow myAcmastRow, DataTable myNomineeTable, Common.EntryEnum entry)
        {
            bool isValid = true;
            DataRow[] myDRArray = myNomineeTable.Select("Name IS NULL OR Name = ''");
            if (myDRArray.Length > 0)
            {
                foreach (DataRow myDR in myDRArray)
                {
                    myDR.Delete();
                }
            }
            // DataTable.Select returns only current rows by default, so the rows deleted just
            // above are not matched here.
            myDRArray = myNomineeTable.Select("PartymastId ='" + myAcmastRow["PartymastId"] + "'");
            if (myDRArray.Length > 0)
            {
                isValid = false;
            }
            if (isValid && entry == Common.EntryEnum.INSERT)
            {
                ShareHelper myHelper = new ShareHelper();
                isValid = myHelper.validateNomineeMandatory(myAcmastRow["AcParentId"].ToString(), myNomineeTable);
            }
            return isValid;
        }
        /// <summary>
        /// Deletes member rows that have no PartyMastId and always returns true.
        /// </summary>
        private bool validateAcMem(DataRow myAcmastRow, DataTable myAcMemTable)
        {
            DataRow[] myDRArray = myAcMemTable.Select("PartyMastId IS NULL OR PartyMastId = ''");
            if (myDRArray.Length > 0)
            {
                foreach (DataRow myDR in myDRArray)
                {
                    myDR.Delete();
                }
            }
            return true;
        }
        /// <summary>
        /// Looks up meetings held on bmrDate at the active PHID. If none are found, or the result
        /// is null, the number is treated as valid. If meetings are found, one of them must have a
        /// Resolno equal to bmrNumber. For example, meetings on that date with resolutions 12 and
        /// 13 accept "12" and reject "14".
        /// </summary>
        public bool validateBMRNumber(string bmrDate, string bmrNumber)
        {
            DataAccess.CompanyDB myCompany = new DataAccess.CompanyDB();
            string myCondition = "MeetingMast.Dt ='" + Common.Utility.CleanDate(bmrDate) + "'";
            myCondition += " AND MeetingMast.LOCID ='" + Common.Settings.companyInfo.ActivePHID + "'";
            DAL.MeetingMastDB myBMR = new DAL.MeetingMastDB();
            DataSet myBmrds = myBMR.getBMRNumberList(myCondition);
            bool isValid = true;
            if (!(myBmrds == null || myBmrds.Tables[0].Rows.Count == 0))
            {
                if (myBmrds.Tables[0].Select("Resolno ='" + Common.Utility.CleanString(bmrNumber) + "'").Length > 0)
                {

                }
                else
                {
                    isValid = false;
                }
            }
            return isValid;

        }
        /// <summary>
        /// Removes rows in which both the demand reference and the remark are empty, then checks
        /// only the first row of the table.
        /// </summary>
        private bool validatePledgeSalary(DataTable myPledgeSalaryTable, DataRow myAcmastRow, Common.ErrorData errorData)
        {
            string myCondition = "(PaySalDmdMastID IS NULL OR PaySalDmdMastID ='') AND (Remark IS NULL OR Remark = '')";
            DataRow[] myDRArray = myPledgeSalaryTable.Select(myCondition);
            if (myDRArray.Length > 0)
            {
                SmUtils.TableHelper.deleteRows(myDRArray);
            }
            bool isValid = true;
            if (myPledgeSalaryTable.Rows.Count > 0)
            {
                // If the first row was one of those just deleted, there is nothing to check and
                // the method returns true.
                if (myPledgeSalaryTable.Rows[0].RowState == DataRowState.Deleted)
                {
                    return isValid;
                }
                // A demand reference, when present, must belong to the account holder's party. A
                // row with only a remark passes.
                if (!(myPledgeSalaryTable.Rows[0]["PaySalDmdMastID"] == DBNull.Value))
                {
                    DAL.ShareMastDB myShare = new DAL.ShareMastDB();
                    if (!(myShare.isValidPaySalDMDIDforParty(myPledgeSalaryTable.Rows[0]["PaySalDmdMastID"].ToString(), myAcmastRow["PartyMastId"].ToString())))
                    {
                        isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, "Invalid Pay Demand.Ref,This customer Employee No.Ref Not mentioned in Organisation Master entry", errorData);
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Applies only when config #CM808 for the given account id is 1. In that case the party
        /// must already have a stored finger impression. Validate passes the AcParentid column
        /// here, not AcMastId.
        /// </summary>
        public bool ValidateFingerImpressionRequired(string partyMastID, string strAcMastID, Common.ErrorData errorData)
        {
            bool isValid = true;
            BusinessRules.ConfigMast myConfig = new BusinessRules.ConfigMast();
            if (myConfig.getAcConfigNByAcMastID("#CM808", strAcMastID) == 1)
            {
                FingerMast myFinger = new FingerMast();
                if (!(myFinger.isFingerExists(partyMastID))) //If no finger impression presnet
                    isValid &= BusinessRules.BusinessHelper.logerror(string.Empty, " Finger Impression Not found in Customer Master Details, Check Config ID #CM808 ", errorData);

            }
            return isValid;
        }
        #region GetFunctions
        /// <summary>
        /// Loads the account with the given id into the supplied typed dataset, in place.
        /// </summary>
        public void fillByID(DS.ShareMastDS shareMastDS, string acMastID)
        {
            DAL.ShareMastDB shareMastDB = new DAL.ShareMastDB();
            shareMastDB.fillByID(shareMastDS, acMastID);
        }
        /// <summary>
        /// The condition text is passed unchanged to the data layer.
        /// </summary>
        public DataSet shareListByCondi(string condistring)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.shareListByCondi(condistring);
        }
        public DataSet getPlaceByAcMastId(string acMastID)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getPlaceByAcMastId(acMastID);
        }
        public DataSet getEntityproperty(string acmastID)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getEntityproperty(acmastID);
        }
        /// <summary>
        /// Used by validate to detect an existing membership. A null or empty result means no
        /// account exists for that parent and party.
        /// </summary>
        public string getAcMastIDByPartyMastID(string acParentId, string partyMastID)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getAcMastIDByPartyMastID(acParentId, partyMastID);
        }
        public DataSet getNomineePartyNoByAcMastID(string acMastID)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getNomineePartyNoByAcMastID(acMastID);
        }
        public DataSet getAcMemPartyNoAndNameValuelistByAcMastID(string acmastID)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getAcMemPartyNoAndNameValuelistByAcMastID(acmastID);
        }
        public DataSet getAcMemByAcmastID(string acmastID)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getAcMemByAcmastID(acmastID);
        }
        public DataSet getAcMemListByAcmastID(string acmastID)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getAcMemListByAcmastID(acmastID);
        }
        /// <summary>
        /// isWithNominee is passed through to the data layer, which decides whether nominee details
        /// are included.
        /// </summary>
        public DataSet getShareMastAllDetail(string paraCondition, bool isWithNominee)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getShareMastAllDetail(paraCondition, isWithNominee);
        }
        /// <summary>
        /// Same query with isWithNominee set to false.
        /// </summary>
        public DataSet getShareMastAllDetail(string paraCondition)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getShareMastAllDetail(paraCondition, false);
        }
        public DataSet getNomineeList(string paraCondition)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getNomineeList(paraCondition);
        }
        /// <summary>
        /// Adds NomineeName, NomineeNamek and NomineeRelation columns to the first table of
        /// sourceds. It then copies the first nominee of acmastID onto every row of that table. If
        /// no nominee is found, the columns are left as created.
        /// </summary>
        public void fillNominee(DataSet sourceds, string acmastID)
        {
            BusinessRules.BusinessHelper.createColumn(sourceds, "NomineeName", "STRING");
            BusinessRules.BusinessHelper.createColumn(sourceds, "NomineeNamek", "STRING");
            BusinessRules.BusinessHelper.createColumn(sourceds, "NomineeRelation", "STRING");

            DataSet myNomineeDS;
            ShareMast myShare = new ShareMast();
            // Single quotes in acmastID are doubled before going into the filter, so "A'1" becomes
            // "A''1". A null id becomes an empty string.
            myNomineeDS = getNomineeList("AcmastId ='" + (acmastID ?? string.Empty).Replace("'", "''") + "'");
            if (!(myNomineeDS == null || myNomineeDS.Tables[0].Rows.Count == 0))
            {

                // Every source row receives the same nominee, the first row returned. Any further
                // nominees are ignored.
                foreach (DataRow sourceDr in sourceds.Tables[0].Rows)
                {
                    sourceDr["NomineeName"] = myNomineeDS.Tables[0].Rows[0]["Name"];
                    sourceDr["NomineeNameK"] = myNomineeDS.Tables[0].Rows[0]["NameK"];
                    sourceDr["NomineeRelation"] = myNomineeDS.Tables[0].Rows[0]["RelationName"];
                }
            }
        }
        public DataSet getAccountOperatorList(string paraCondition)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getAccountOperatorList(paraCondition);
        }
        /// <summary>
        /// Runs the given command text through the data layer as it is.
        /// </summary>
        public DataSet getBySqlCommdString(string cmdString)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getBySqlCommdString(cmdString);
        }
        public DataSet getMemNomineeListByPartyMastId(string partymastid)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getMemNomineeListByPartyMastId(partymastid);
        }
        /// <summary>
        /// Unlike the member version, this query also takes the parent account id.
        /// </summary>
        public DataSet getNonMemNomineeListByPartyMastId(string partymastid, string acparentId)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getNonMemNomineeListByPartyMastId(partymastid, acparentId);
        }
        public DataSet getNominee(string acmastID)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getNominee(acmastID);
        }
        /// <summary>
        /// Returns the member rows for the account with the given id from the data layer.
        /// </summary>
        public DataSet getAcMem(string acmastID)
        {
            DAL.ShareMastDB shareDB = new DAL.ShareMastDB();
            return shareDB.getAcMem(acmastID);
        }
        #endregion

    }
}
