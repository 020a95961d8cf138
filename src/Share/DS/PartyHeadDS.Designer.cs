#pragma warning disable 1591

namespace Share.DS {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("PartyHeadDS")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class PartyHeadDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PartyMastDataTable : global::System.Data.TypedTableBase<PartyMastRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnPartyMastId = base.Columns["PartyMastId"];
                this.columnSlNo = base.Columns["SlNo"];
                this.columnCasteId = base.Columns["CasteId"];
                this.columnCategoryId = base.Columns["CategoryId"];
                this.columnBirthDt = base.Columns["BirthDt"];
                this.columnMobileNo = base.Columns["MobileNo"];
                this.columnEmail = base.Columns["Email"];
                this.columnResPhoneCode = base.Columns["ResPhoneCode"];
                this.columnResPhoneNo = base.Columns["ResPhoneNo"];
                this.columnOfficePhoneCode = base.Columns["OfficePhoneCode"];
                this.columnOfficePhoneNo = base.Columns["OfficePhoneNo"];
                this.columnPartyNo = base.Columns["PartyNo"];
                this.columnOrgTypeId = base.Columns["OrgTypeId"];
                this.columnNoMastId = base.Columns["NoMastId"];
                this.columnPfix = base.Columns["Pfix"];
                this.columnVcno = base.Columns["Vcno"];
                this.columnSfix = base.Columns["Sfix"];
                this.columnName = base.Columns["Name"];
                this.columnPname = base.Columns["Pname"];
                this.columnDoorNo = base.Columns["DoorNo"];
                this.columnAdd1 = base.Columns["Add1"];
                this.columnAdd2 = base.Columns["Add2"];
                this.columnAdd3 = base.Columns["Add3"];
                this.columnpost = base.Columns["post"];
                this.columnPinCode = base.Columns["PinCode"];
                this.columnVillageId = base.Columns["VillageId"];
                this.columnAreaId = base.Columns["AreaId"];
                this.columnComAddressId = base.Columns["ComAddressId"];
                this.columnOccupationId = base.Columns["OccupationId"];
                this.columnDesignationId = base.Columns["DesignationId"];
                this.columnuid = base.Columns["uid"];
                this.columnUcid = base.Columns["Ucid"];
                this.columnR = base.Columns["R"];
                this.columnT = base.Columns["T"];
                this.columnBid = base.Columns["Bid"];
                this.columnTno = base.Columns["Tno"];
                this.columnUN = base.Columns["UN"];
                this.columnAp = base.Columns["Ap"];
                this.columnUC = base.Columns["UC"];
                this.columnAId = base.Columns["AId"];
                this.columnEDt = base.Columns["EDt"];
                this.columnQuickAdd = base.Columns["QuickAdd"];
                this.columnCDt = base.Columns["CDt"];
                this.columnMemberNo = base.Columns["MemberNo"];
                this.columnmid = base.Columns["mid"];
                this.columnLocId = base.Columns["LocId"];
                this.columnSecId = base.Columns["SecId"];
                this.columnPrelation = base.Columns["Prelation"];
                this.columnsalute = base.Columns["salute"];
                this.columnNoEntryType = base.Columns["NoEntryType"];
                this.columnsex = base.Columns["sex"];
                this.columnGrade = base.Columns["Grade"];
                this.columnKindId = base.Columns["KindId"];
                this.columnPhId = base.Columns["PhId"];
                this.columnDt = base.Columns["Dt"];
                this.columnisFromCenter = base.Columns["isFromCenter"];
                this.columnNoLocid = base.Columns["NoLocid"];
                this.columnIspmtAsPrst = base.Columns["IspmtAsPrst"];
                this.columnFaxNo = base.Columns["FaxNo"];
                this.columnPanNo = base.Columns["PanNo"];
                this.columnGroupSupId = base.Columns["GroupSupId"];
                this.columnIsExpired = base.Columns["IsExpired"];
                this.columnIntroPartyId = base.Columns["IntroPartyId"];
                this.columnIntroName = base.Columns["IntroName"];
                this.columnMemId = base.Columns["MemId"];
                this.columnOrgSaluteId = base.Columns["OrgSaluteId"];
                this.columnMemHdPfix = base.Columns["MemHdPfix"];
                this.columnMemNoPfix = base.Columns["MemNoPfix"];
                this.columnMemNoVcno = base.Columns["MemNoVcno"];
                this.columnMemNoSfix = base.Columns["MemNoSfix"];
                this.columnPzero = base.Columns["Pzero"];
                this.columnMemNoPzero = base.Columns["MemNoPzero"];
                this.columnMemHdId = base.Columns["MemHdId"];
                this.columnPinMastId = base.Columns["PinMastId"];
                this.columnGroupSexId = base.Columns["GroupSexId"];
                this.columnType = base.Columns["Type"];
                this.columnParentId = base.Columns["ParentId"];
                this.columnAskMem = base.Columns["AskMem"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnPartyMastId = new global::System.Data.DataColumn("PartyMastId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartyMastId);
                this.columnSlNo = new global::System.Data.DataColumn("SlNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSlNo);
                this.columnCasteId = new global::System.Data.DataColumn("CasteId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCasteId);
                this.columnCategoryId = new global::System.Data.DataColumn("CategoryId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategoryId);
                this.columnBirthDt = new global::System.Data.DataColumn("BirthDt", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBirthDt);
                this.columnMobileNo = new global::System.Data.DataColumn("MobileNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMobileNo);
                this.columnEmail = new global::System.Data.DataColumn("Email", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmail);
                this.columnResPhoneCode = new global::System.Data.DataColumn("ResPhoneCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResPhoneCode);
                this.columnResPhoneNo = new global::System.Data.DataColumn("ResPhoneNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResPhoneNo);
                this.columnOfficePhoneCode = new global::System.Data.DataColumn("OfficePhoneCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOfficePhoneCode);
                this.columnOfficePhoneNo = new global::System.Data.DataColumn("OfficePhoneNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOfficePhoneNo);
                this.columnPartyNo = new global::System.Data.DataColumn("PartyNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartyNo);
                this.columnOrgTypeId = new global::System.Data.DataColumn("OrgTypeId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrgTypeId);
                this.columnNoMastId = new global::System.Data.DataColumn("NoMastId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoMastId);
                this.columnPfix = new global::System.Data.DataColumn("Pfix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPfix);
                this.columnVcno = new global::System.Data.DataColumn("Vcno", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVcno);
                this.columnSfix = new global::System.Data.DataColumn("Sfix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSfix);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnPname = new global::System.Data.DataColumn("Pname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPname);
                this.columnDoorNo = new global::System.Data.DataColumn("DoorNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDoorNo);
                this.columnAdd1 = new global::System.Data.DataColumn("Add1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdd1);
                this.columnAdd2 = new global::System.Data.DataColumn("Add2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdd2);
                this.columnAdd3 = new global::System.Data.DataColumn("Add3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdd3);
                this.columnpost = new global::System.Data.DataColumn("post", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpost);
                this.columnPinCode = new global::System.Data.DataColumn("PinCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPinCode);
                this.columnVillageId = new global::System.Data.DataColumn("VillageId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVillageId);
                this.columnAreaId = new global::System.Data.DataColumn("AreaId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaId);
                this.columnComAddressId = new global::System.Data.DataColumn("ComAddressId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComAddressId);
                this.columnOccupationId = new global::System.Data.DataColumn("OccupationId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOccupationId);
                this.columnDesignationId = new global::System.Data.DataColumn("DesignationId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignationId);
                this.columnuid = new global::System.Data.DataColumn("uid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnuid);
                this.columnUcid = new global::System.Data.DataColumn("Ucid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUcid);
                this.columnR = new global::System.Data.DataColumn("R", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnR);
                this.columnT = new global::System.Data.DataColumn("T", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnT);
                this.columnBid = new global::System.Data.DataColumn("Bid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBid);
                this.columnTno = new global::System.Data.DataColumn("Tno", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTno);
                this.columnUN = new global::System.Data.DataColumn("UN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUN);
                this.columnAp = new global::System.Data.DataColumn("Ap", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAp);
                this.columnUC = new global::System.Data.DataColumn("UC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUC);
                this.columnAId = new global::System.Data.DataColumn("AId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAId);
                this.columnEDt = new global::System.Data.DataColumn("EDt", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEDt);
                this.columnQuickAdd = new global::System.Data.DataColumn("QuickAdd", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuickAdd);
                this.columnCDt = new global::System.Data.DataColumn("CDt", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCDt);
                this.columnMemberNo = new global::System.Data.DataColumn("MemberNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemberNo);
                this.columnmid = new global::System.Data.DataColumn("mid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmid);
                this.columnLocId = new global::System.Data.DataColumn("LocId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocId);
                this.columnSecId = new global::System.Data.DataColumn("SecId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSecId);
                this.columnPrelation = new global::System.Data.DataColumn("Prelation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrelation);
                this.columnsalute = new global::System.Data.DataColumn("salute", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsalute);
                this.columnNoEntryType = new global::System.Data.DataColumn("NoEntryType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoEntryType);
                this.columnsex = new global::System.Data.DataColumn("sex", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsex);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnKindId = new global::System.Data.DataColumn("KindId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKindId);
                this.columnPhId = new global::System.Data.DataColumn("PhId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhId);
                this.columnDt = new global::System.Data.DataColumn("Dt", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDt);
                this.columnisFromCenter = new global::System.Data.DataColumn("isFromCenter", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisFromCenter);
                this.columnNoLocid = new global::System.Data.DataColumn("NoLocid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoLocid);
                this.columnIspmtAsPrst = new global::System.Data.DataColumn("IspmtAsPrst", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIspmtAsPrst);
                this.columnFaxNo = new global::System.Data.DataColumn("FaxNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFaxNo);
                this.columnPanNo = new global::System.Data.DataColumn("PanNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPanNo);
                this.columnGroupSupId = new global::System.Data.DataColumn("GroupSupId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupSupId);
                this.columnIsExpired = new global::System.Data.DataColumn("IsExpired", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsExpired);
                this.columnIntroPartyId = new global::System.Data.DataColumn("IntroPartyId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntroPartyId);
                this.columnIntroName = new global::System.Data.DataColumn("IntroName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntroName);
                this.columnMemId = new global::System.Data.DataColumn("MemId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemId);
                this.columnOrgSaluteId = new global::System.Data.DataColumn("OrgSaluteId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrgSaluteId);
                this.columnMemHdPfix = new global::System.Data.DataColumn("MemHdPfix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemHdPfix);
                this.columnMemNoPfix = new global::System.Data.DataColumn("MemNoPfix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemNoPfix);
                this.columnMemNoVcno = new global::System.Data.DataColumn("MemNoVcno", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemNoVcno);
                this.columnMemNoSfix = new global::System.Data.DataColumn("MemNoSfix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemNoSfix);
                this.columnPzero = new global::System.Data.DataColumn("Pzero", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPzero);
                this.columnMemNoPzero = new global::System.Data.DataColumn("MemNoPzero", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemNoPzero);
                this.columnMemHdId = new global::System.Data.DataColumn("MemHdId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemHdId);
                this.columnPinMastId = new global::System.Data.DataColumn("PinMastId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPinMastId);
                this.columnGroupSexId = new global::System.Data.DataColumn("GroupSexId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupSexId);
                this.columnType = new global::System.Data.DataColumn("Type", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnType);
                this.columnParentId = new global::System.Data.DataColumn("ParentId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentId);
                this.columnAskMem = new global::System.Data.DataColumn("AskMem", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAskMem);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPartyMastId}, true));
                this.columnPartyMastId.AllowDBNull = false;
                this.columnPartyMastId.Unique = true;
                this.columnPartyMastId.MaxLength = 40;
                this.columnSlNo.AllowDBNull = false;
                this.columnCasteId.MaxLength = 40;
                this.columnCategoryId.MaxLength = 40;
                this.columnMobileNo.AllowDBNull = false;
                this.columnMobileNo.MaxLength = 50;
                this.columnEmail.AllowDBNull = false;
                this.columnEmail.MaxLength = 50;
                this.columnResPhoneCode.AllowDBNull = false;
                this.columnResPhoneCode.MaxLength = 15;
                this.columnResPhoneNo.AllowDBNull = false;
                this.columnResPhoneNo.MaxLength = 50;
                this.columnOfficePhoneCode.AllowDBNull = false;
                this.columnOfficePhoneCode.MaxLength = 15;
                this.columnOfficePhoneNo.AllowDBNull = false;
                this.columnOfficePhoneNo.MaxLength = 50;
                this.columnPartyNo.AllowDBNull = false;
                this.columnPartyNo.MaxLength = 50;
                this.columnOrgTypeId.MaxLength = 40;
                this.columnNoMastId.MaxLength = 40;
                this.columnPfix.AllowDBNull = false;
                this.columnPfix.MaxLength = 15;
                this.columnVcno.AllowDBNull = false;
                this.columnSfix.AllowDBNull = false;
                this.columnSfix.MaxLength = 15;
                this.columnName.AllowDBNull = false;
                this.columnName.MaxLength = 50;
                this.columnPname.AllowDBNull = false;
                this.columnPname.MaxLength = 50;
                this.columnDoorNo.AllowDBNull = false;
                this.columnDoorNo.MaxLength = 50;
                this.columnAdd1.AllowDBNull = false;
                this.columnAdd1.MaxLength = 40;
                this.columnAdd2.AllowDBNull = false;
                this.columnAdd2.MaxLength = 40;
                this.columnAdd3.AllowDBNull = false;
                this.columnAdd3.MaxLength = 40;
                this.columnpost.AllowDBNull = false;
                this.columnpost.MaxLength = 50;
                this.columnPinCode.AllowDBNull = false;
                this.columnPinCode.MaxLength = 40;
                this.columnVillageId.MaxLength = 40;
                this.columnAreaId.MaxLength = 40;
                this.columnComAddressId.MaxLength = 40;
                this.columnOccupationId.MaxLength = 40;
                this.columnDesignationId.MaxLength = 40;
                this.columnuid.MaxLength = 40;
                this.columnUcid.MaxLength = 40;
                this.columnR.AllowDBNull = false;
                this.columnT.AllowDBNull = false;
                this.columnBid.MaxLength = 40;
                this.columnTno.AllowDBNull = false;
                this.columnTno.MaxLength = 30;
                this.columnUN.AllowDBNull = false;
                this.columnUN.MaxLength = 20;
                this.columnAp.AllowDBNull = false;
                this.columnAp.MaxLength = 20;
                this.columnUC.AllowDBNull = false;
                this.columnUC.MaxLength = 20;
                this.columnAId.MaxLength = 40;
                this.columnEDt.AllowDBNull = false;
                this.columnQuickAdd.AllowDBNull = false;
                this.columnCDt.AllowDBNull = false;
                this.columnMemberNo.AllowDBNull = false;
                this.columnMemberNo.MaxLength = 50;
                this.columnmid.AllowDBNull = false;
                this.columnmid.MaxLength = 40;
                this.columnLocId.AllowDBNull = false;
                this.columnLocId.MaxLength = 40;
                this.columnSecId.MaxLength = 40;
                this.columnPrelation.AllowDBNull = false;
                this.columnPrelation.MaxLength = 10;
                this.columnsalute.AllowDBNull = false;
                this.columnsalute.MaxLength = 10;
                this.columnNoEntryType.AllowDBNull = false;
                this.columnsex.AllowDBNull = false;
                this.columnsex.MaxLength = 10;
                this.columnGrade.AllowDBNull = false;
                this.columnGrade.MaxLength = 10;
                this.columnKindId.MaxLength = 40;
                this.columnPhId.AllowDBNull = false;
                this.columnPhId.MaxLength = 40;
                this.columnDt.AllowDBNull = false;
                this.columnisFromCenter.AllowDBNull = false;
                this.columnNoLocid.MaxLength = 40;
                this.columnIspmtAsPrst.AllowDBNull = false;
                this.columnFaxNo.AllowDBNull = false;
                this.columnFaxNo.MaxLength = 30;
                this.columnPanNo.AllowDBNull = false;
                this.columnPanNo.MaxLength = 30;
                this.columnGroupSupId.MaxLength = 40;
                this.columnIsExpired.AllowDBNull = false;
                this.columnIntroPartyId.MaxLength = 40;
                this.columnIntroName.AllowDBNull = false;
                this.columnIntroName.MaxLength = 50;
                this.columnMemId.MaxLength = 40;
                this.columnOrgSaluteId.MaxLength = 40;
                this.columnMemHdPfix.AllowDBNull = false;
                this.columnMemHdPfix.MaxLength = 15;
                this.columnMemNoPfix.AllowDBNull = false;
                this.columnMemNoPfix.MaxLength = 15;
                this.columnMemNoVcno.AllowDBNull = false;
                this.columnMemNoSfix.AllowDBNull = false;
                this.columnMemNoSfix.MaxLength = 15;
                this.columnPzero.AllowDBNull = false;
                this.columnPzero.MaxLength = 10;
                this.columnMemNoPzero.AllowDBNull = false;
                this.columnMemNoPzero.MaxLength = 10;
                this.columnMemHdId.MaxLength = 40;
                this.columnPinMastId.MaxLength = 40;
                this.columnGroupSexId.MaxLength = 40;
                this.columnType.AllowDBNull = false;
                this.columnParentId.MaxLength = 40;
                this.columnAskMem.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PartyMastRow NewPartyMastRow() {
                return ((PartyMastRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PartyMastRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PartyMastRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PartyMastRowChanged != null)) {
                    this.PartyMastRowChanged(this, new PartyMastRowChangeEvent(((PartyMastRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PartyMastRowChanging != null)) {
                    this.PartyMastRowChanging(this, new PartyMastRowChangeEvent(((PartyMastRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PartyMastRowDeleted != null)) {
                    this.PartyMastRowDeleted(this, new PartyMastRowChangeEvent(((PartyMastRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PartyMastRowDeleting != null)) {
                    this.PartyMastRowDeleting(this, new PartyMastRowChangeEvent(((PartyMastRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemovePartyMastRow(PartyMastRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                PartyHeadDS ds = new PartyHeadDS();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "PartyMastDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}

#pragma warning restore 1591
