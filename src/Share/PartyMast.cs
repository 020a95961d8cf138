/*
 * Saves and reads party (customer) master records held in a PartyMastDS with PartyMast,
 * PartyExtra, PartyMastK, Address, AddressK and PartyMem tables. The save paths (insert, update,
 * insertupdateEntryMode and the two VPN wrappers) first run setData, which fills and normalizes
 * fields in place from the first PartyMast row. They then run validate, which collects error
 * messages into an ErrorData, and they post through PartyMastDB only when validation passes.
 * delete and postAnyWay skip both steps. Most of the remaining methods create a fresh PartyMastDB
 * per call and pass a query through, some of them after building a filter string with its single
 * quotes doubled.
 */
using System;
using Share.DAL ;
using System.Data;
using Share.DS;
using DataAccess;
using Common;
using Common.Model;
using BusinessRules;

namespace Share
{
    public class PartyMast
    {
        /// <summary>
        /// Result of the most recent validation or post in insert, update or insertupdateEntryMode.
        /// Each of these calls overwrites it before reading it, so a value left from an earlier
        /// call never changes a result.
        /// </summary>
        private bool isValidated;
        public PartyMast()
        {
           
        }

        /// <summary>
        /// setData changes the DataSet before validate runs, so derived fields such as NomastId,
        /// member codes and localized rows are already written into partyMastDS even when
        /// validation fails and nothing is posted. Returns false on a failed validation, otherwise
        /// the result of PartyMastDB.post in New mode.
        /// </summary>
        public bool insert(PartyMastDS partyMastDS, ErrorData errorData)
        {
            setData(partyMastDS, Common.EntryEnum.New);
            isValidated = validate(partyMastDS, errorData, Common.EntryEnum.New);
            if (isValidated)
            {
                PartyMastDB mypartyMastDB;
                mypartyMastDB = new PartyMastDB();
                isValidated = mypartyMastDB.post(partyMastDS, Common.EntryEnum.New);
            }
            return isValidated;
        }

        /// <summary>
        /// Uses the caller's entry mode for validation and posting, and always passes 1 as the
        /// third postEntryMode argument. The post result is returned directly, so isValidated keeps
        /// only the validation outcome here.
        /// </summary>
        public bool insertupdateEntryMode(PartyMastDS partyMastDS, ErrorData errorData, Common.EntryEnum entry, string strLocId)
        {
            setData(partyMastDS, entry);
            isValidated = validate(partyMastDS, errorData, entry);
            if (isValidated)
            {
                PartyMastDB mypartyMastDB;
                mypartyMastDB = new PartyMastDB();
                return mypartyMastDB.postEntryMode(partyMastDS, entry, 1);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Validation runs in Modify mode. In that mode the New-only "get from other center" check
        /// is skipped, and the SHG membership lookup leaves out this party's own PartyMastId. A
        /// passing record is posted with EntryEnum.Modify.
        /// </summary>
        public bool update(PartyMastDS partyMastDS, ErrorData errorData)
        {
            setData(partyMastDS, Common.EntryEnum.New);
            isValidated = validate(partyMastDS, errorData, Common.EntryEnum.Modify);
            if (isValidated)
            {
                PartyMastDB mypartyMastDB;
                mypartyMastDB = new PartyMastDB();
                isValidated = mypartyMastDB.post(partyMastDS, Common.EntryEnum.Modify);
            }
            return isValidated;
        }

        /// <summary>
        /// Does no setData or validate. Rows are flagged for deletion by FillDeleteFlag on the
        /// Partymast table keyed by PartyMastId and then posted. Any exception from flagging or
        /// posting is swallowed and reported as false, and errorData is never written.
        /// </summary>
        public bool delete(PartyMastDS partyMastDS, ErrorData errorData)
        {
            PartyMastDB mypartyMastDB;
            try
            {
                BusinessHelper.FillDeleteFlag(partyMastDS, "Partymast", "PartyMastId");
                mypartyMastDB = new PartyMastDB();
                return mypartyMastDB.post(partyMastDS, Common.EntryEnum.Delete);
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Posts the DataSet through DataBase.postanyway without deriving or validating any field.
        /// Any exception becomes a false return, and true means only that no exception was thrown.
        /// </summary>
        public bool postAnyWay(PartyMastDS partyMastDS, EntryEnum entry)
        {
            try
            {
                DataBase myPostHelper = new DataBase();
                myPostHelper.postanyway(partyMastDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Preconditions: PartyMast, PartyExtra and PartyMastK each hold at least one row, Address
        /// holds a row with AddcategoryId '#PA', and Dt parses as a date. If any of these is
        /// missing, an indexing or parse exception escapes to the caller before validation is
        /// reached.
        /// </summary>
        private void setData(Share.DS.PartyMastDS partyMastDS, Common.EntryEnum entry)
        {

            Allmast mymast = new Allmast();

            DataRow myPartyMastRow;
            PLCodeMast myPLCodeMast;
            DataRow myPartyMastKRow;
            DataRow myPartyExtraRow;
            String expression;
            DataRow[] rowtoFind;
            DataRow[] rowtoFindK;
            object mobjMax;            
            int mintMax = 0;

            myPartyMastRow = partyMastDS.Tables["PartyMast"].Rows[0];
            Party myParty=new Party();
            // The party head found by ParentId supplies the number-series id stored on the row,
            // plus the head id and noGenCode that choose the branches below.
            PartyHead myPartyHead = myParty.getPartyHeadProperties(myPartyMastRow["ParentId"].ToString());
            myPartyMastRow["NomastId"] = myPartyHead.noMastId;
            // DateTime.Parse uses the current culture. The parsed date picks the numbering
            // configuration, whose noEntryType is copied onto the master row.
            DateTime dt = DateTime.Parse(myPartyMastRow["Dt"].ToString());

            Nomast myNomast = new Nomast();
            Number myNumber = myNomast.getNoConfig(myPartyHead.noMastId, dt);
            
            myPartyMastRow["noEntryType"] = myNumber.noEntryType;
            // Only for head "#C" together with organisation type "#SHG" is AskMem forced to 0.
            // Other combinations keep whatever value the row already has.
            if (myPartyHead.partyHeadId == "#C" && myPartyMastRow["OrgTypeId"].ToString() == "#SHG")
            {
                myPartyMastRow["AskMem"] = 0;
            }

            // A blank ComAddMastID is turned into DBNull, so the column is saved as null rather
            // than as an empty string.
            if (myPartyMastRow.IsNull("ComAddMastID") || myPartyMastRow["ComAddMastID"].ToString() == string.Empty)
            {
                myPartyMastRow["ComAddMastID"] = System.DBNull.Value;
            }

            myPartyExtraRow = partyMastDS.Tables["PartyExtra"].Rows[0];
            // IsMemGrp is derived from the organisation type. A non-SHG party has its SHG circle
            // and promoter cleared, so only SHG parties are ever saved with them.
            if (myPartyMastRow["OrgTypeId"].ToString() == "#SHG")
            {
                myPartyExtraRow["IsMemGrp"] = 1;
            }
            else
            {
                myPartyExtraRow["IsMemGrp"] = 0;
                myPartyExtraRow["ShgCircleID"] = System.DBNull.Value;
                myPartyExtraRow["ShgPromoterID"] = System.DBNull.Value;
            }
            // SHG district and taluk survive only when the head's noGenCode is "DT". This also
            // means validate's SHG district and taluk checks can fire only for such heads in the
            // save paths.
            if (myPartyHead.noGenCode != "DT")
            {
                myPartyExtraRow["ShgDistrictId"] = System.DBNull.Value;
                myPartyExtraRow["ShgTalukId"] = System.DBNull.Value;
            }
            
            myPLCodeMast = new PLCodeMast();
            myPartyMastKRow = partyMastDS.Tables["PartyMastK"].Rows[0];
            myPartyMastKRow["Lang"] = Settings.generalSetting.lang;
            // A null Salute is copied as null into SaluteK. Otherwise the localized name is looked
            // up in the "#SALUTE" code group.
            if (myPartyMastRow["Salute"] == System.DBNull.Value)
            {
                myPartyMastKRow["SaluteK"] = myPartyMastRow["Salute"];
            }
            else
                myPartyMastKRow["SaluteK"] = myPLCodeMast.getNameK(myPartyMastRow["Salute"].ToString(), "#SALUTE");

            // PostK comes from the first row returned for the pin master id. A PinMastId with no
            // matching row throws on Rows[0].
            if (myPartyMastRow["PinMastId"] == System.DBNull.Value)
            {
                myPartyMastKRow["PostK"] = string.Empty;
            }
            else
            {
                PinMast mypincode = new  PinMast();
                DataSet tbl = mypincode.getByPinMastID(myPartyMastRow["PinMastId"].ToString());
                myPartyMastKRow["PostK"] = tbl.Tables[0].Rows[0]["PostK"];
            }

            // The permanent address row ('#PA') must exist, because rowtoFind[0] is read without a
            // length check. setAddressData overwrites its name, address, phone and pin fields with
            // the master's values, so that row always mirrors PartyMast.
            expression = "AddcategoryId ='#PA'";
            rowtoFind = partyMastDS.Tables["Address"].Select(expression);  
            setAddressData(myPartyMastRow, rowtoFind[0]);

            // The AddressK row for the permanent address is optional. When it is present, it
            // receives the localized name and address fields from PartyMastK.
            expression = "AddressId ='" + rowtoFind[0]["AddressId"] + "'";
            rowtoFindK = partyMastDS.Tables["AddressK"].Select(expression);
            if (rowtoFindK.Length > 0)
            {
                setAddressKData(myPartyMastKRow, rowtoFindK[0]);
            }
            
            // After the permanent address is handled, the communication address's localized row
            // gets PostK and SaluteK, and then every live AddressK row is stamped with the current
            // language.
            setCommunicationAddKData(partyMastDS);
            setAddressKData(partyMastDS.Tables["AddressK"] );

            // New member codes continue from the largest existing CODE. Compute yields DBNull on
            // an empty table, which leaves the counter at 0. A non-numeric maximum makes int.Parse
            // throw.
            mobjMax = partyMastDS.Tables["PartyMem"].Compute("MAX(CODE)", "1=1");
            mintMax = 0;
            if (mobjMax != null && mobjMax != System.DBNull.Value && mobjMax.ToString() != string.Empty)
            {
                mintMax = int.Parse(mobjMax.ToString());
            }
            // Deleted member rows are skipped because writing to a deleted DataRow throws
            // DeletedRowInaccessibleException.
            foreach (DataRow myPartyMemRow in partyMastDS.Tables["PartyMem"].Rows)
            {
                if (myPartyMemRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                // Every live member's JOINDT is overwritten with the master's DT on each save, not
                // only for new members.
                myPartyMemRow["JOINDT"] = myPartyMastRow["DT"];

                // Only blank codes are assigned, in row order, and zero-padded to two digits below
                // 10. For example, with a maximum existing code of 8, three blank rows get "09",
                // "10" and "11".
                if (myPartyMemRow.IsNull("Code") || myPartyMemRow["code"].ToString() == string.Empty)
                {
                    mintMax = mintMax + 1;
                    if (mintMax.ToString().Length >= 2)
                    {
                        myPartyMemRow["Code"] = mintMax.ToString().Trim();
                    }
                    else
                    {
                        myPartyMemRow["Code"] = "0" + mintMax.ToString().Trim();
                    }
                
                }
                

                // Null text fields on member rows are replaced with empty strings, so these
                // columns are saved as "" rather than as null.
                if (myPartyMemRow["Prelation"] == null || myPartyMemRow["Prelation"] == System.DBNull.Value)
                {
                    myPartyMemRow["Prelation"] = string.Empty;
                }

                if (myPartyMemRow["Salute"] == null || myPartyMemRow["Salute"] == System.DBNull.Value)
                {
                    myPartyMemRow["Salute"] = string.Empty;
                }

                if (myPartyMemRow["pname"] == null || myPartyMemRow["pname"] == System.DBNull.Value)
                {
                    myPartyMemRow["pname"] = string.Empty;
                }

                if (myPartyMemRow["DoorNo"] == null || myPartyMemRow["DoorNo"] == System.DBNull.Value)
                {
                    myPartyMemRow["DoorNo"] = string.Empty;
                }

                if (myPartyMemRow["Add1"] == null || myPartyMemRow["Add1"] == System.DBNull.Value)
                {
                    myPartyMemRow["Add1"] = string.Empty;
                }

                if (myPartyMemRow["Add2"] == null || myPartyMemRow["Add2"] == System.DBNull.Value)
                {
                    myPartyMemRow["Add2"] = string.Empty;
                }

                if (myPartyMemRow["Add3"] == null || myPartyMemRow["Add3"] == System.DBNull.Value)
                {
                    myPartyMemRow["Add3"] = string.Empty;
                }

                if (myPartyMemRow["pincode"] == null || myPartyMemRow["pincode"] == System.DBNull.Value)
                {
                    myPartyMemRow["pincode"] = string.Empty;
                }

                if (myPartyMemRow["sex"] == null || myPartyMemRow["Sex"] == System.DBNull.Value)
                {
                    myPartyMemRow["sex"] = string.Empty;
                }

                if (myPartyMemRow["post"] == null || myPartyMemRow["post"] == System.DBNull.Value)
                {
                    myPartyMemRow["post"] = string.Empty;
                }
            }

        }

        /// <summary>
        /// Copies the master's identity, address, village, pin and phone data into the given
        /// address row. The master's residence phone code and number land in the address's
        /// ComPhonecode and ComPhoneNo.
        /// </summary>
        private void setAddressData(DataRow myPartyMastRow, DataRow myAddressRow)
        {
            myAddressRow["Salute"] = myPartyMastRow["Salute"];
            myAddressRow["Name"] = myPartyMastRow["Name"];
            myAddressRow["Prelation"] = myPartyMastRow["Prelation"];
            myAddressRow["Pname"] = myPartyMastRow["Pname"];
            myAddressRow["DoorNo"] = myPartyMastRow["DoorNo"];
            myAddressRow["Add1"] = myPartyMastRow["Add1"];
            myAddressRow["Add2"] = myPartyMastRow["Add2"];
            myAddressRow["Add3"] = myPartyMastRow["Add3"];
            myAddressRow["PinMastId"] = myPartyMastRow["PinMastId"];
            myAddressRow["PinCode"] = myPartyMastRow["Pincode"];
            myAddressRow["post"] = myPartyMastRow["Post"];
            myAddressRow["VillageId"] = myPartyMastRow["VillageId"];
            
            myAddressRow["ComPhonecode"] = myPartyMastRow["ResPhoneCode"];
            myAddressRow["ComPhoneNo"] = myPartyMastRow["ResPhoneNo"];
            myAddressRow["MobileNo"] = myPartyMastRow["MobileNo"];
            myAddressRow["OrgSaluteId"] = myPartyMastRow["OrgSaluteId"];

            myAddressRow["ComAddMastId"] = myPartyMastRow["ComAddMastId"];
        }
        /// <summary>
        /// Copies the eight localized name and address fields from the PartyMastK row into the
        /// matching AddressK row, overwriting what was there.
        /// </summary>
        private void setAddressKData(DataRow myPartyMastKRow, DataRow myAddressKRow)
        {
            myAddressKRow["NameK"] = myPartyMastKRow["NameK"];
            myAddressKRow["PnameK"] = myPartyMastKRow["PnameK"];
            myAddressKRow["DoorNoK"] = myPartyMastKRow["DoorNoK"];
            myAddressKRow["Add1K"] = myPartyMastKRow["Add1K"];
            myAddressKRow["Add2K"] = myPartyMastKRow["Add2K"];
            myAddressKRow["Add3K"] = myPartyMastKRow["Add3K"];
            myAddressKRow["PostK"] = myPartyMastKRow["PostK"];
            myAddressKRow["SaluteK"] = myPartyMastKRow["SaluteK"];
        }

        /// <summary>
        /// Fills PostK and SaluteK on the communication address's ('#CA') localized row. It uses
        /// that address row's own PinMastId and Salute, not the master's. It does nothing when
        /// there is no '#CA' address or no AddressK row with the same AddressId.
        /// </summary>
        private void setCommunicationAddKData( DataSet partyMastDs)
        {
            String expression;
            DataRow[] rowtoFind;
            string strAddressId;
            DataRow[] CommAddressKRows;           
            expression = "AddcategoryId ='#CA'";
            rowtoFind = partyMastDs.Tables["Address"].Select(expression);

            if (rowtoFind.Length > 0)
            {
                strAddressId = rowtoFind[0]["AddressId"].ToString();
                CommAddressKRows = partyMastDs.Tables["AddressK"].Select("AddressId ='"+strAddressId+"'");
                if (CommAddressKRows.Length > 0)
                { 
                    // As for the master row, a null pin gives an empty PostK, and a pin id with no
                    // matching pin row throws on Rows[0].
                    if (rowtoFind[0]["PinMastId"] == DBNull.Value)
                    {
                        CommAddressKRows[0]["PostK"] = string.Empty;
                    }
                    else
                    {
                        PinMast mypincode = new PinMast();
                        DataSet tbl = mypincode.getByPinMastID(rowtoFind[0]["PinMastId"].ToString());
                        
                        CommAddressKRows[0]["PostK"] = tbl.Tables[0].Rows[0]["PostK"];
                       
                    }
                   
                    if (rowtoFind[0]["Salute"] == DBNull.Value)
                    {
                        CommAddressKRows[0]["SaluteK"] = rowtoFind[0]["Salute"];
                    }
                    else
                    {
                        PLCodeMast myPLCodeMast=new PLCodeMast();
                        CommAddressKRows[0]["SaluteK"] = myPLCodeMast .getNameK ( rowtoFind [0]["Salute"].ToString(),"#SALUTE");
                    }
                }
            }
        
        
        }

         /// <summary>
         /// Stamps the configured language on each live AddressK row. Rows marked deleted are
         /// skipped because assigning to them throws.
         /// </summary>
         private void setAddressKData(DataTable addressKTbl)
        {
            foreach (DataRow PartyMastKRow in addressKTbl.Rows)
            {
                if (PartyMastKRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                PartyMastKRow["Lang"] = Settings.generalSetting.lang;
            
            }
        }
        /// <summary>
        /// Each failed check logs a message through BusinessHelper.logerror and ANDs the returned
        /// value into mblnValid. The non-short-circuit &amp; keeps every later check running, so
        /// all messages are collected in one pass. The method returns true only if no logerror call
        /// returned false.
        /// </summary>
        private bool validate(Share.DS.PartyMastDS partyMastDS, ErrorData errorData, Common.EntryEnum entry)
        {
            bool mblnValid = true;

            DataRow myPartyMastRow;

            myPartyMastRow = partyMastDS.Tables["PartyMast"].Rows[0];

            if (myPartyMastRow["LocId"] == null || myPartyMastRow["LocId"].ToString() == string.Empty)
            {
                mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Select Location", errorData);
            }

            if (myPartyMastRow["SecId"] == null || myPartyMastRow["SecId"].ToString() == string.Empty)
            {
                mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Select Section", errorData);
            }

            // DBNull.ToString() is empty, so a null Name fails this check just as an empty one
            // does.
            if (!(myPartyMastRow["Name"].ToString() != string.Empty))
            {
                mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Enter Customer Name", errorData);
            }

            // When the communication reference is "#CA", the '#CA' address row must exist (it is
            // indexed without a length check) and must carry a name.
            if (myPartyMastRow["ComAddressId"] == null || myPartyMastRow["ComAddressId"].ToString() == string.Empty)
            {
                mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Select Communication Address Reference", errorData);
            }
            else if (myPartyMastRow["ComAddressId"].ToString() == "#CA")
            {
             
                DataRow[] rowToFind = partyMastDS.Tables["Address"].Select("AddcategoryId ='#CA'");
                if (rowToFind[0]["Name"] == null || rowToFind[0]["Name"].ToString() == string.Empty)
                {
                  
                    mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Present/Communication Address should not be blank", errorData);
                }
                

                
                
            }

            // New entries only: choosing "get from other center" (isFromCenter "1") while LocId
            // still equals PhId is reported. Object.Equals compares the boxed column values.
            if (entry == Common.EntryEnum.New)
            {
              
                if (myPartyMastRow["isFromCenter"].ToString() == "1" && myPartyMastRow["LocId"].Equals(myPartyMastRow["PhId"]))
                {
                    
                    mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Get from Other Center is Selected,But Location is not changed,Verify", errorData);
                }

            }

            // The district check runs only when both pin and village are given, and only when both
            // lookups return a non-empty district. For example, a pin whose district is "D1" with
            // a village in "D2" fails, while a village with no district on file passes.
            String PinMastId = myPartyMastRow["PinMastId"] == System.DBNull.Value ? string.Empty : myPartyMastRow["PinMastID"].ToString();
            String VillageId = myPartyMastRow["VillageId"] == System.DBNull.Value ? string.Empty : myPartyMastRow["VillageId"].ToString();
            if (!(string.IsNullOrEmpty(PinMastId) || string.IsNullOrEmpty(VillageId)))
            {
                PinMast objPinMast = new PinMast();
                string PinMastDistrictID = objPinMast.getDistrictIDByPinMastID(PinMastId).Trim();
                PlaceMast objPlaceMast = new PlaceMast();
                string PlaceMastDistrictID = objPlaceMast.getDistictIDByPlaceMastID(VillageId).Trim();
                if (!string.IsNullOrEmpty(PinMastDistrictID) && !string.IsNullOrEmpty(PlaceMastDistrictID))
                {
                    if (!PinMastDistrictID.Equals(PlaceMastDistrictID))
                    {
                        mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Village/City-District And Post-District Should be Same,Verify the Post-District And Village-District", errorData);
                    }
                }
            }

            // Both date rules get the same Dt. The back-date rule also gets the entry mode, so New
            // and Modify may be judged differently. Neither rule runs when Dt is null.
            if (!myPartyMastRow.IsNull("Dt"))
            {
                BusinessHelper objBusinessHelper = new BusinessHelper();
                if (!objBusinessHelper.validateFutureDateMasterEntry(myPartyMastRow["Dt"].ToString()))
                {
                    mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Future Date Master entry is not allowed", errorData);
                }                
                if (!objBusinessHelper.validateBackDateMasterEntry(myPartyMastRow["Dt"].ToString(), entry))
                {
                    mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Back Date Master entry is not allowed", errorData);
                }
            }
            // The SHG district and taluk must match the customer village's district and taluk, and
            // the check applies only when VillageId is set. Each comparison is exact string
            // equality of the ids returned by the lookups.
            DataRow myPartyExtraRow = partyMastDS.Tables["PartyExtra"].Rows[0];
            PlaceMast myPlaceMast = new PlaceMast();
            if (!myPartyMastRow.IsNull("VillageId"))
            {
                if (!myPartyExtraRow.IsNull("ShgDistrictId"))
                {
                    SHGDistrict mySHGDistrict = new SHGDistrict();
                    string SelectedSHGDistrictID = mySHGDistrict.getDistrictID(myPartyExtraRow["ShgDistrictId"].ToString());
                    string SelectedCustomerAddressDistrictID = myPlaceMast.getDistictIDByPlaceMastID(myPartyMastRow["VillageId"].ToString());
                    
                    if (!SelectedSHGDistrictID.Equals(SelectedCustomerAddressDistrictID))
                    {
                        mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Selected SHG District And Customer Address District is not Equal( It Should be equal )", errorData);
                    }
                }
                if (!myPartyExtraRow.IsNull("ShgTalukId"))
                {
                    SHGTaluk mySHGTaluk = new SHGTaluk();
                    string SelectedSHGTalukID = mySHGTaluk.getTalukId(myPartyExtraRow["ShgTalukId"].ToString());
                    string SelectedCustomerAddressTalukID = myPlaceMast.getTalukIDByPlaceMastID(myPartyMastRow["VillageId"].ToString());
                    
                    if (!SelectedSHGTalukID.Equals(SelectedCustomerAddressTalukID))
                    {
                        mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Selected SHG Taluk And Customer Address Taluk is not Equal( It Should be equal )", errorData);
                    }
                }
            }

            // When config #CM414 is 1 and organisation, branch and a non-empty account number are
            // all present, existing parties with the same triple are searched. Values are
            // quote-escaped before being placed in the filter.
            ConfigMast objConfigMast = new ConfigMast();
            int intChkDuplicateBankAcNoForSingleCustomer = objConfigMast.getConfigNByID("#CM414");
            
            if (intChkDuplicateBankAcNoForSingleCustomer == 1 && !myPartyExtraRow.IsNull("OrgMastId") && !myPartyExtraRow.IsNull("OrgBrMastID") && !myPartyExtraRow.IsNull("OrgAcNo") && myPartyExtraRow["OrgAcNo"].ToString()!=string.Empty )
            {
                PartyMastDB mypartyMastDB = new PartyMastDB();
                string strExpr = " PartyExtra.OrgMastID = '" + escapeSqlText(myPartyExtraRow["OrgMastID"].ToString()) + "' and PartyExtra.OrgBrMastId = '" + escapeSqlText(myPartyExtraRow["OrgBrMastID"].ToString()) + "' and PartyExtra.OrgAcNo = '" + escapeSqlText(myPartyExtraRow["OrgAcNo"].ToString()) + "' ";
                DataSet myDs = mypartyMastDB.getPartyByCondi(strExpr);
                // Only the first matching row is compared. If its PartyMastID differs from this
                // party's, the error names that row's PartyNo. For example, editing party P while
                // party Q holds the same account reports Q's PartyNo.
                if (myDs.Tables[0].Rows.Count > 0)
                {
                    if (myPartyMastRow["PartyMastID"].ToString() != myDs.Tables[0].Rows[0]["PartyMastID"].ToString())
                    {
                        mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Maintained Bank A/c No allready Found in  PartyNo :" + myDs.Tables[0].Rows[0]["PartyNo"].ToString(), errorData);
                    }
                }
            }

            // With #CM700 set to 1, each live member of an SHG party is checked for membership in
            // another SHG. In Modify mode this party's own id is excluded. The loop stops at the
            // first conflict, so at most one such message is logged.
            if (myPartyMastRow["OrgTypeId"].ToString() == "#SHG"
                && objConfigMast.getConfigNByID("#CM700") == 1)
            {
                string ConditionString = null;
                PartyMem mysh=new PartyMem();
                Party myParty = new Party();
                foreach (DataRow myPartyMemRow in partyMastDS.Tables["PartyMem"].Rows)
                {
                    if (myPartyMemRow.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    string PartyMemName = string.Empty;

                    ConditionString = "PartyMem.PartyChildID ='" + escapeSqlText(myPartyMemRow["PartyChildID"].ToString()) + "'";

                    if (entry == EntryEnum.Modify)
                    {
                        ConditionString = ConditionString + " AND PartyMast.PartymastId NOT IN('" + escapeSqlText(myPartyMastRow["PartyMastId"].ToString()) + "')";
                    }
                    if (mysh.isSHGPartyMem(ConditionString, ref PartyMemName))
                    {
                        mblnValid = mblnValid & BusinessHelper.logerror(string.Empty, "Customer Mem : " + myParty.getPartyNoByID(myPartyMemRow["PartyChildId"].ToString()).Tables[0].Rows[0]["PartyNo"]+ " Is already a SHG Member in Customer ID of : " + PartyMemName+",Verify", errorData);
                        break;
                    }
                }

            }

            return mblnValid;

        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal. For example, O'Neil becomes
        /// O''Neil, and null is returned as null.
        /// </summary>
        private static string escapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// To Fill the Data to entered DataSet based on the PKID
        /// </summary>
        /// <param name="partyMastDS">DataSet to be filled</param>
        /// <param name="partyMastID">Value to be searched for</param>
        public void fillByID(DS.PartyMastDS partyMastDS, string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            myPartyMastDB.fillByID(partyMastDS, partyMastID);
        }

        /// <summary>
        /// Rows are fetched by status date, location and the #CM395 setting. Every returned row
        /// gets Minor set to 0 before the whole set is saved. The first table is renamed so it can
        /// be reached as "PartyExtra".
        /// </summary>
        public bool updateMinorToMajor(string locID, string statusDate)
        {
            PartyMastDB myPartyMastDb = new PartyMastDB();
            ConfigMast myConfigMast=new ConfigMast ();

            int ChkminorAsPrimaryAccountHolder = myConfigMast.getConfigNByID("#CM395");

            DataSet partyExtraDs = myPartyMastDb.getPartyExtraMinorToMejorRowsByDt(statusDate, ChkminorAsPrimaryAccountHolder, locID);
            partyExtraDs.Tables[0].TableName = "PartyExtra";
            foreach (DataRow myPartyExtraRow in partyExtraDs.Tables["PartyExtra"].Rows)
            {
                myPartyExtraRow["Minor"] = 0;
            }

            return myPartyMastDb.updateMinorToMajor(partyExtraDs);
        }

        /// <summary>
        /// Dates are normalized first, and one entry timestamp is shared by both updates. The age
        /// on PartyExtra is written only if the PartyMast birth-date update reports success. The
        /// two updates are issued as separate calls, and the result of the last one attempted is
        /// returned.
        /// </summary>
        public bool updateDOB(string partymastid, string birthDt, int ageOnOpDt)
        {
            string Edt = Utility.CleanDateTime(BusinessHelper.getEntryDt().ToString());
            birthDt = Utility.CleanDate(birthDt);
            PartyMastDB myPartyMastDb = new PartyMastDB();

            DataSet partyMastDs = getPartyMastByPartyMastId(partymastid);
            partyMastDs.Tables[0].TableName = "PartyMast";
            // Assumes the party exists. An unknown id leaves the first table empty and Rows[0]
            // throws.
            DataRow myPartyMastRow = partyMastDs.Tables["PartyMast"].Rows[0];

            myPartyMastRow["birthDt"] = birthDt;
            myPartyMastRow["Edt"] = Edt;

            bool chk = myPartyMastDb.updateDOB(partyMastDs);

            if (chk)
            {
                DataSet partyExtraDs = getPartyExtraByPartyMastId(partymastid);
                partyExtraDs.Tables[0].TableName = "PartyExtra";

                DataRow myPartyExtraRow = partyExtraDs.Tables["PartyExtra"].Rows[0];

                myPartyExtraRow ["ageOnOpDt"]= ageOnOpDt;
                myPartyExtraRow["Edt"] = Edt;

                chk = myPartyMastDb.updateAgeOnOpDt(partyExtraDs);
            }
            return chk;
        }

        public DataSet partyListByCondi(string condistring, string orderString)
        {
            PartyMastDB myPartyMastDB;
            myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.partyListByCondi(condistring, orderString);
        }

        /// <summary>
        /// Same listing as the two-argument overload, sorted newest first by Tno.
        /// </summary>
        public DataSet partyListByCondi(string condistring)
        {
            return partyListByCondi(condistring, "Tno DESC");
        }

        public DataSet getPartyMastListByCondi(string condistring)
        {
            PartyMastDB myPartyMastDB;
            myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getPartyMastListByCondi(condistring);
        }

        public DataSet getPlaceByPartyMastId(string partyMastID)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            return myPartyMastDB.getPlaceByPartyMastId(partyMastID);
        }
        public DataSet getAddressPlaceByPartyMastId(string partyMastID)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            return myPartyMastDB.getAddressPlaceByPartyMastId(partyMastID);
        }

        public DataSet getPartyNoAndNameValuelistByPartyMastID(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getPartyNoAndNameValuelistByPartyMastID(partyMastID);
        }

        public DataSet getPartyNoList(string partyMastIDList)
        {
            PartyMastDB mypartyMastdb = new PartyMastDB();
            return mypartyMastdb.getPartyNoList(partyMastIDList);
        }

        public void fillPartyList(DataSet tempds, string filterCondiSTring)
        {
            PartyMastDB mypartyMastdb = new PartyMastDB();
            mypartyMastdb.fillPartyList(tempds, filterCondiSTring);
        }

        public string getLastPartyMastID()
        {
            PartyMastDB mypartyMastdb = new PartyMastDB();
            return mypartyMastdb.getLastPartyMastID();
        }

        public string getMemberNo(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getMemberNo(partyMastID);
        }

        public DataSet getBankList()
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getBankList();
        }

        public DataSet getBankBranchListByCondi(string filterCondiString)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            return myPartyMastDB.getBankBranchListByCondi(filterCondiString);
        }

        /// <summary>
        /// The id is quote-escaped and wrapped in an equality filter on PartyLandAll.PartyMastId
        /// before being passed down.
        /// </summary>
        public DataSet getPartyLandList(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return  myPartyMastDB.getPartyLandList("PartyLandAll.PartyMastId ='"+ escapeSqlText(partyMastID)+"'");
        }

        public DataSet getPartyLand(string partyMastID)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            return myPartyMastDB.getPartyLand(partyMastID);
        }

        public DataSet getPartyLandListByPartyLandId(string partyLandId)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            return myPartyMastDB.getPartyLandListByPartyLandId(partyLandId);
        }

        public DataSet getPartyMachine(string partyMastID)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            // The id is quote-escaped into an equality filter on PartyMachineALL.PartyMastId.
            return myPartyMastDB.getPartyMachine("PartyMachineALL.PartyMastId ='"+ escapeSqlText(partyMastID)+"'");
        }

        public DataSet getPartyHouse(string partyMastID)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            // The id is quote-escaped into an equality filter on PartyHouse.PartyMastId.
            return myPartyMastDB.getPartyHouse("PartyHouse.PartyMastId ='"+ escapeSqlText(partyMastID)+"'");
        }
        

        public int isMinor(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.isMinor(partyMastID);
        }

       public string getGuardianPartyMastId(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getGuardianPartyMastId(partyMastID);
        }

        /// <summary>
        /// " AND Minor = 1" is appended, so filterCondi must already be a complete condition; an
        /// empty string leaves a leading AND. Results are ordered by location and then by prefix,
        /// number and suffix.
        /// </summary>
        public DataSet getMinorPartyList(string filterCondi,string statusDt )
        {
            filterCondi += " AND Minor = 1";
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getMinorPartyList(filterCondi, statusDt,"PartyAll.LocId,PartyAll.Pfix,PartyAll.Vcno,PartyAll.Sfix" );
        }

        public string getPartyNameByPartyMastID(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getPartyNameByPartyMastID(partyMastID);
        }

        public int getDOBProofType(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getDOBProofType(partyMastID);
        }

        public object getBirthDt(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getBirthDt(partyMastID);
        }

        public string getMemId(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getMemId(partyMastID);
        }
        public DataSet getPartyMastListByExtPhoto()
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getPartyMastListByExtPhoto();
        }

        public void updateExtPhoto(string partyMastID)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            myPartyMastDB.updateExtPhoto(partyMastID);
        }

        /// <summary>
        /// Unlike the wrapper methods above, the expression is passed down as given, so callers
        /// must escape any values they embed in it.
        /// </summary>
        public DataSet getPartyByCondi(string filterExpr)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            return myPartyMastDB.getPartyByCondi(filterExpr);
        }

        public string getOrgTypeId(string partyMastID)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            return myPartyMastDB.getOrgTypeId(partyMastID);
        }

        public DataSet getPartyAddressListByCondi(string condiString, string orderString,string addCatergory)
        {
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getPartyAddressListByCondi(condiString, orderString, addCatergory);
        }
        

        /// <summary>
        /// The incoming untyped DataSets are merged into typed copies with constraints disabled, so
        /// rows are accepted even if they break keys or relations. Errors logged during insert go
        /// into the local errordata copy, and the caller's errorData DataSet is not changed.
        /// </summary>
        public bool insertViaVPN(DataSet ds, DataSet  errorData)
        {
            PartyMastDS partyFrmHOffice = new PartyMastDS();
            partyFrmHOffice.EnforceConstraints = false;
            partyFrmHOffice.Merge(ds);

            ErrorData errordata=new ErrorData ();
            errordata.EnforceConstraints= false;
            errordata.Merge(errorData);

            return insert(partyFrmHOffice, errordata);
        }

        public bool updateViaVPN(DataSet ds, DataSet errorData)
        {
            PartyMastDS partyFrmHOffice = new PartyMastDS();
            partyFrmHOffice.EnforceConstraints = false;
            partyFrmHOffice.Merge(ds);

             ErrorData errordata=new ErrorData ();
            errordata.EnforceConstraints= false;
            errordata.Merge(errorData);

            // Sets UpdateDatasetOverwrite to true whether or not the merged DataSet already
            // carried it. Hashtable.Add alone would throw on a duplicate key.
            if (!partyFrmHOffice.ExtendedProperties.ContainsKey("UpdateDatasetOverwrite"))
            {
                partyFrmHOffice.ExtendedProperties.Add("UpdateDatasetOverwrite", true);
            }
            else
            {
                partyFrmHOffice.ExtendedProperties["UpdateDatasetOverwrite"] = true;
            }


            return update(partyFrmHOffice, errordata);
        }


        /// <summary>
        /// Merges imported master data through DataBase.MergeMasterData. It is used here by
        /// getPartyFromHeadOffice for head-office records.
        /// </summary>
        public void MergeMasterData(DataSet importDataDs)
        {
            DataBase db=new DataBase ();
            db.MergeMasterData(importDataDs);
        }


        /// <summary>
        /// Runs an incremental pull. The last sync date under "#PARTYMAST" (or 01/01/1950 if none,
        /// parsed with the current culture) selects PartyMast ids with R and T equal to 0 and Edt
        /// on or after that date. Those ids are handed to a server-side preparer named by type and
        /// method strings.
        /// </summary>
        public void getPartyFromHeadOffice()
        {
            VPN_Helper vpnHelper = new VPN_Helper();
            
            DateTime lastdate;
            string strlastdt = vpnHelper.getLastDateById("#PARTYMAST");
            if ((strlastdt == null) || strlastdt == string.Empty)
            {
                lastdate = DateTime.Parse("01/01/1950");
            }
            else
            {
                lastdate = DateTime.Parse(strlastdt);
            }

            DataSet partyMastDs = new DataSet();
             string filterCondition= " SELECT PartyMast.PartyMastId FROM PartyMast WHERE PartyMast.R = 0 AND PartyMast.T = 0 and PartyMast.Edt>='" + Utility.CleanDate(lastdate.ToString()) + "'";
             object[] parameterValues = { partyMastDs, filterCondition  };

            // When the VPN is unavailable, nothing is fetched and the sync date is not advanced,
            // so the next run covers the same range again.
            bool chk = VPN_Helper.isVpnAvailable();
            if (chk)
            {
                vpnHelper.fillServerData
                ("dbprocessUI.ExportImportHelper", "prepareCustomerMasterWithChildDataDs", ref parameterValues);
                // The callee passes the filled DataSet back through slot 0 of the by-ref argument
                // array. The date is advanced to the head-office server date only after the merge
                // returns without throwing.
                partyMastDs = (DataSet)parameterValues[0];
                PartyMast myPartyMast = new PartyMast();
                myPartyMast.MergeMasterData(partyMastDs);

                vpnHelper.updateLastDateById("#PARTYMAST", vpnHelper.getHOServerDt());
            }

        }

        public DataSet getPartyMastByPartyMastId(string strPartyMastId)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            return myPartyMastDB.getPartyMastByPartyMastId(strPartyMastId);
        }

        public DataSet getPartyExtraByPartyMastId(string strPartyMastId)
        {
            DAL.PartyMastDB myPartyMastDB = new DAL.PartyMastDB();
            return myPartyMastDB.getPartyExtraByPartyMastId(strPartyMastId);
        }

        public bool updatePartyRefancefromOldtoNew(string stroldPartyMastID, string strNewPartyMastId, bool isupdteTDSParty, bool isUPdateForm15GH)
        {
            PartyMastDB myPartyMastDB;
            myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.updatePartyRefancefromOldtoNew(stroldPartyMastID, strNewPartyMastId, isupdteTDSParty, isUPdateForm15GH);
        }

        public DataSet getPartyTDSProperty(string partymastid)
        {
            PartyMastDB myPartyMastDB;
            myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getPartyTDSProperty(partymastid);
        }

        public int getAgeOnOpDt(string partymastid)
        {
            PartyMastDB myPartyMastDB;
            myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getAgeOnOpDt(partymastid);
        }

        public string getCurFinFormTypeName(string partymastid,string fysdt,string fyedt)
        {
            PartyMastDB myPartyMastDB;
            myPartyMastDB = new PartyMastDB();
            // Maps the stored form type code to its name: 1 gives "15G", 2 gives "15H", 3 gives
            // "80G", and any other value gives an empty string.
            int issuedfrmType= myPartyMastDB.getCurFinFormType(partymastid, fysdt, fyedt);

            if (issuedfrmType == 1)
            {
                return ("15G");
            }
            else if (issuedfrmType == 2)
            {
                return ("15H");
            }            
            else if (issuedfrmType == 3)
            {
                return ("80G");
            }
            else
            {
                return String.Empty;
            }

        }

         public DataSet getAddressListByPartyMastID(string strPartyMastID)
        {
            PartyMastDB myPartyMastDB;
            myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getAddressListByPartyMastID(strPartyMastID);
        }

        public string getPartyVcNoByPartyMastID(string partyMastID)
        {
          
            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getPartyVcNoByPartyMastID(partyMastID);
            
        }

        public DataSet getKYCpartyListByCondi(string condistring, string orderString)
        {
            PartyMastDB myPartyMastDB;
            myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getKYCpartyListByCondi(condistring, orderString);
        }

        /// <summary>
        /// filterstring is inserted into the query as raw SQL, while dt and yrstartdt are
        /// quote-escaped. baltype 2 keeps parties with an active type-3 account, 3 adds ISCLOSED =
        /// 0, and 4 requires a nonzero SubAcClBal as of dt from yrstartdt. Any other baltype
        /// applies no account filter.
        /// </summary>
        public DataSet getKYCCheckDataList(string filterstring, string dt, string yrstartdt, int baltype)
        {

            string SqlQry = "SELECT PARTYALL.* FROM PARTYALL "+Settings.dbNoLockString+" WHERE PartyAll.T = 0 AND " + filterstring;
            if (baltype == 2)

                SqlQry = SqlQry + " AND PartyAll.Partymastid IN(SELECT DISTINCT PARTYMASTID FROM ACMAST " + Settings.dbNoLockString + " WHERE R = 0 AND T = 0 AND TYPE = 3)";
            else if (baltype == 3)

                SqlQry = SqlQry + " AND PartyAll.Partymastid IN(SELECT DISTINCT PARTYMASTID FROM ACMAST " + Settings.dbNoLockString + " WHERE R = 0 AND T = 0 AND ISCLOSED = 0 AND TYPE = 3)";

            else if (baltype == 4)

                SqlQry = SqlQry + " AND PartyAll.Partymastid IN(SELECT DISTINCT PARTYMASTID FROM ACMAST " + Settings.dbNoLockString + " WHERE R = 0 AND T = 0 AND TYPE = 3  AND "+Settings.dbFuncPfix+"SubAcClBal(ACMAST.ACMASTID,ACMAST.ACPARENTID,'" + escapeSqlText(dt) + "','" + escapeSqlText(yrstartdt) + "','#ALL','#ALL')<>0)";

            // Results are always sorted by prefix, number and suffix, whichever account filter was
            // applied.
            SqlQry = SqlQry + " ORDER BY PARTYALL.PFIX,PARTYALL.VCNO,PARTYALL.SFIX";

            PartyMastDB myPartyMastDB = new PartyMastDB();
            return myPartyMastDB.getKYCCheckDataList(SqlQry);

        }
    }
}
