namespace Share.DS.PartyHeadDSTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class PartyMastTableAdapter : global::System.ComponentModel.Component {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.SqlClient.SqlConnection();
            this._connection.ConnectionString = global::Share.Properties.Settings.Default.acConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SqlClient.SqlCommand[1];
            this._commandCollection[0] = new global::System.Data.SqlClient.SqlCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT PartyMastId, SlNo, CasteId, CategoryId, BirthDt, MobileNo, Email, ResPho" +
                "neCode, ResPhoneNo, OfficePhoneCode, OfficePhoneNo, PartyNo, OrgTypeId, NoMastId" +
                ", Pfix, Vcno, Sfix, Name, Pname, DoorNo, Add1, Add2, Add3, post, PinCode, Village" +
                "Id, AreaId, ComAddressId, OccupationId, DesignationId, uid, Ucid, R, T, Bid, Tno" +
                ", UN, Ap, UC, AId, EDt, QuickAdd, CDt, MemberNo, mid, LocId, SecId, Prelation, s" +
                "alute, NoEntryType, sex, Grade, KindId, PhId, Dt, isFromCenter, NoLocid, IspmtAs" +
                "Prst, FaxNo, PanNo, GroupSupId, IsExpired, IntroPartyId, IntroName, MemId, OrgSa" +
                "luteId, MemHdPfix, MemNoPfix, MemNoVcno, MemNoSfix, Pzero, MemNoPzero, MemHdId, P" +
                "inMastId, GroupSexId, Type, ParentId, AskMem FROM dbo.PartyMast";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(PartyHeadDS.PartyMastDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual PartyHeadDS.PartyMastDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            PartyHeadDS.PartyMastDataTable dataTable = new PartyHeadDS.PartyMastDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(PartyHeadDS.PartyMastDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(PartyHeadDS dataSet) {
            return this.Adapter.Update(dataSet, "PartyMast");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(string Original_PartyMastId, int Original_SlNo, string Original_CasteId, string Original_CategoryId, global::System.Nullable<global::System.DateTime> Original_BirthDt, string Original_MobileNo, string Original_Email, string Original_ResPhoneCode, string Original_ResPhoneNo, string Original_OfficePhoneCode, string Original_OfficePhoneNo, string Original_PartyNo, string Original_OrgTypeId, string Original_NoMastId, string Original_Pfix, int Original_Vcno, string Original_Sfix, string Original_Name, string Original_Pname, string Original_DoorNo, string Original_Add1, string Original_Add2, string Original_Add3, string Original_post, string Original_PinCode, string Original_VillageId, string Original_AreaId, string Original_ComAddressId, string Original_OccupationId, string Original_DesignationId, string Original_uid, string Original_Ucid, short Original_R, short Original_T, string Original_Bid, string Original_Tno, string Original_UN, string Original_Ap, string Original_UC, string Original_AId, global::System.DateTime Original_EDt, int Original_QuickAdd, global::System.DateTime Original_CDt, string Original_MemberNo, string Original_mid, string Original_LocId, string Original_SecId, string Original_Prelation, string Original_salute, short Original_NoEntryType, string Original_sex, string Original_Grade, string Original_KindId, string Original_PhId, global::System.DateTime Original_Dt, int Original_isFromCenter, string Original_NoLocid, int Original_IspmtAsPrst, string Original_FaxNo, string Original_PanNo, string Original_GroupSupId, short Original_IsExpired, string Original_IntroPartyId, string Original_IntroName, string Original_MemId, string Original_OrgSaluteId, string Original_MemHdPfix, string Original_MemNoPfix, int Original_MemNoVcno, string Original_MemNoSfix, string Original_Pzero, string Original_MemNoPzero, string Original_MemHdId, string Original_PinMastId, string Original_GroupSexId, short Original_Type, string Original_ParentId, short Original_AskMem) {
            if ((Original_PartyMastId == null)) {
                throw new global::System.ArgumentNullException("Original_PartyMastId");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[0].Value = ((string)(Original_PartyMastId));
            }
            this.Adapter.DeleteCommand.Parameters[1].Value = ((int)(Original_SlNo));
            if ((Original_CasteId == null)) {
                this.Adapter.DeleteCommand.Parameters[2].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[2].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[3].Value = ((string)(Original_CasteId));
            }
            if ((Original_CategoryId == null)) {
                this.Adapter.DeleteCommand.Parameters[4].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[4].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[5].Value = ((string)(Original_CategoryId));
            }
            if ((Original_BirthDt.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[6].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[7].Value = ((System.DateTime)(Original_BirthDt.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[6].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((Original_MobileNo == null)) {
                throw new global::System.ArgumentNullException("Original_MobileNo");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[8].Value = ((string)(Original_MobileNo));
            }
            if ((Original_Email == null)) {
                throw new global::System.ArgumentNullException("Original_Email");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[9].Value = ((string)(Original_Email));
            }
            if ((Original_ResPhoneCode == null)) {
                throw new global::System.ArgumentNullException("Original_ResPhoneCode");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[10].Value = ((string)(Original_ResPhoneCode));
            }
            if ((Original_ResPhoneNo == null)) {
                throw new global::System.ArgumentNullException("Original_ResPhoneNo");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[11].Value = ((string)(Original_ResPhoneNo));
            }
            if ((Original_OfficePhoneCode == null)) {
                throw new global::System.ArgumentNullException("Original_OfficePhoneCode");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[12].Value = ((string)(Original_OfficePhoneCode));
            }
            if ((Original_OfficePhoneNo == null)) {
                throw new global::System.ArgumentNullException("Original_OfficePhoneNo");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[13].Value = ((string)(Original_OfficePhoneNo));
            }
            if ((Original_PartyNo == null)) {
                throw new global::System.ArgumentNullException("Original_PartyNo");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[14].Value = ((string)(Original_PartyNo));
            }
            if ((Original_OrgTypeId == null)) {
                this.Adapter.DeleteCommand.Parameters[15].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[15].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[16].Value = ((string)(Original_OrgTypeId));
            }
            if ((Original_NoMastId == null)) {
                this.Adapter.DeleteCommand.Parameters[17].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[17].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[18].Value = ((string)(Original_NoMastId));
            }
            if ((Original_Pfix == null)) {
                throw new global::System.ArgumentNullException("Original_Pfix");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[19].Value = ((string)(Original_Pfix));
            }
            this.Adapter.DeleteCommand.Parameters[20].Value = ((int)(Original_Vcno));
            if ((Original_Sfix == null)) {
                throw new global::System.ArgumentNullException("Original_Sfix");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[21].Value = ((string)(Original_Sfix));
            }
            if ((Original_Name == null)) {
                throw new global::System.ArgumentNullException("Original_Name");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[22].Value = ((string)(Original_Name));
            }
            if ((Original_Pname == null)) {
                throw new global::System.ArgumentNullException("Original_Pname");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[23].Value = ((string)(Original_Pname));
            }
            if ((Original_DoorNo == null)) {
                throw new global::System.ArgumentNullException("Original_DoorNo");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[24].Value = ((string)(Original_DoorNo));
            }
            if ((Original_Add1 == null)) {
                throw new global::System.ArgumentNullException("Original_Add1");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[25].Value = ((string)(Original_Add1));
            }
            if ((Original_Add2 == null)) {
                throw new global::System.ArgumentNullException("Original_Add2");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[26].Value = ((string)(Original_Add2));
            }
            if ((Original_Add3 == null)) {
                throw new global::System.ArgumentNullException("Original_Add3");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[27].Value = ((string)(Original_Add3));
            }
            if ((Original_post == null)) {
                throw new global::System.ArgumentNullException("Original_post");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[28].Value = ((string)(Original_post));
            }
            if ((Original_PinCode == null)) {
                throw new global::System.ArgumentNullException("Original_PinCode");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[29].Value = ((string)(Original_PinCode));
            }
            if ((Original_VillageId == null)) {
                this.Adapter.DeleteCommand.Parameters[30].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[30].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[31].Value = ((string)(Original_VillageId));
            }
            if ((Original_AreaId == null)) {
                this.Adapter.DeleteCommand.Parameters[32].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[32].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[33].Value = ((string)(Original_AreaId));
            }
            if ((Original_ComAddressId == null)) {
                this.Adapter.DeleteCommand.Parameters[34].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[34].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[35].Value = ((string)(Original_ComAddressId));
            }
            if ((Original_OccupationId == null)) {
                this.Adapter.DeleteCommand.Parameters[36].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[36].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[37].Value = ((string)(Original_OccupationId));
            }
            if ((Original_DesignationId == null)) {
                this.Adapter.DeleteCommand.Parameters[38].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[38].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[39].Value = ((string)(Original_DesignationId));
            }
            if ((Original_uid == null)) {
                this.Adapter.DeleteCommand.Parameters[40].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[40].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[41].Value = ((string)(Original_uid));
            }
            if ((Original_Ucid == null)) {
                this.Adapter.DeleteCommand.Parameters[42].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[42].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[43].Value = ((string)(Original_Ucid));
            }
            this.Adapter.DeleteCommand.Parameters[44].Value = ((short)(Original_R));
            this.Adapter.DeleteCommand.Parameters[45].Value = ((short)(Original_T));
            if ((Original_Bid == null)) {
                this.Adapter.DeleteCommand.Parameters[46].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[46].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[47].Value = ((string)(Original_Bid));
            }
            if ((Original_Tno == null)) {
                throw new global::System.ArgumentNullException("Original_Tno");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[48].Value = ((string)(Original_Tno));
            }
            if ((Original_UN == null)) {
                throw new global::System.ArgumentNullException("Original_UN");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[49].Value = ((string)(Original_UN));
            }
            if ((Original_Ap == null)) {
                throw new global::System.ArgumentNullException("Original_Ap");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[50].Value = ((string)(Original_Ap));
            }
            if ((Original_UC == null)) {
                throw new global::System.ArgumentNullException("Original_UC");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[51].Value = ((string)(Original_UC));
            }
            if ((Original_AId == null)) {
                this.Adapter.DeleteCommand.Parameters[52].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[52].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[53].Value = ((string)(Original_AId));
            }
            this.Adapter.DeleteCommand.Parameters[54].Value = ((System.DateTime)(Original_EDt));
            this.Adapter.DeleteCommand.Parameters[55].Value = ((int)(Original_QuickAdd));
            this.Adapter.DeleteCommand.Parameters[56].Value = ((System.DateTime)(Original_CDt));
            if ((Original_MemberNo == null)) {
                throw new global::System.ArgumentNullException("Original_MemberNo");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[57].Value = ((string)(Original_MemberNo));
            }
            if ((Original_mid == null)) {
                throw new global::System.ArgumentNullException("Original_mid");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[58].Value = ((string)(Original_mid));
            }
            if ((Original_LocId == null)) {
                throw new global::System.ArgumentNullException("Original_LocId");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[59].Value = ((string)(Original_LocId));
            }
            if ((Original_SecId == null)) {
                this.Adapter.DeleteCommand.Parameters[60].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[60].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[61].Value = ((string)(Original_SecId));
            }
            if ((Original_Prelation == null)) {
                throw new global::System.ArgumentNullException("Original_Prelation");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[62].Value = ((string)(Original_Prelation));
            }
            if ((Original_salute == null)) {
                throw new global::System.ArgumentNullException("Original_salute");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[63].Value = ((string)(Original_salute));
            }
            this.Adapter.DeleteCommand.Parameters[64].Value = ((short)(Original_NoEntryType));
            if ((Original_sex == null)) {
                throw new global::System.ArgumentNullException("Original_sex");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[65].Value = ((string)(Original_sex));
            }
            if ((Original_Grade == null)) {
                throw new global::System.ArgumentNullException("Original_Grade");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[66].Value = ((string)(Original_Grade));
            }
            if ((Original_KindId == null)) {
                this.Adapter.DeleteCommand.Parameters[67].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[67].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[68].Value = ((string)(Original_KindId));
            }
            if ((Original_PhId == null)) {
                throw new global::System.ArgumentNullException("Original_PhId");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[69].Value = ((string)(Original_PhId));
            }
            this.Adapter.DeleteCommand.Parameters[70].Value = ((System.DateTime)(Original_Dt));
            this.Adapter.DeleteCommand.Parameters[71].Value = ((int)(Original_isFromCenter));
            if ((Original_NoLocid == null)) {
                this.Adapter.DeleteCommand.Parameters[72].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[72].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[73].Value = ((string)(Original_NoLocid));
            }
            this.Adapter.DeleteCommand.Parameters[74].Value = ((int)(Original_IspmtAsPrst));
            if ((Original_FaxNo == null)) {
                throw new global::System.ArgumentNullException("Original_FaxNo");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[75].Value = ((string)(Original_FaxNo));
            }
            if ((Original_PanNo == null)) {
                throw new global::System.ArgumentNullException("Original_PanNo");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[76].Value = ((string)(Original_PanNo));
            }
            if ((Original_GroupSupId == null)) {
                this.Adapter.DeleteCommand.Parameters[77].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[77].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[78].Value = ((string)(Original_GroupSupId));
            }
            this.Adapter.DeleteCommand.Parameters[79].Value = ((short)(Original_IsExpired));
            if ((Original_IntroPartyId == null)) {
                this.Adapter.DeleteCommand.Parameters[80].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[80].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[81].Value = ((string)(Original_IntroPartyId));
            }
            if ((Original_IntroName == null)) {
                throw new global::System.ArgumentNullException("Original_IntroName");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[82].Value = ((string)(Original_IntroName));
            }
            if ((Original_MemId == null)) {
                this.Adapter.DeleteCommand.Parameters[83].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[83].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[84].Value = ((string)(Original_MemId));
            }
            if ((Original_OrgSaluteId == null)) {
                this.Adapter.DeleteCommand.Parameters[85].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[85].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[86].Value = ((string)(Original_OrgSaluteId));
            }
            if ((Original_MemHdPfix == null)) {
                throw new global::System.ArgumentNullException("Original_MemHdPfix");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[87].Value = ((string)(Original_MemHdPfix));
            }
            if ((Original_MemNoPfix == null)) {
                throw new global::System.ArgumentNullException("Original_MemNoPfix");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[88].Value = ((string)(Original_MemNoPfix));
            }
            this.Adapter.DeleteCommand.Parameters[89].Value = ((int)(Original_MemNoVcno));
            if ((Original_MemNoSfix == null)) {
                throw new global::System.ArgumentNullException("Original_MemNoSfix");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[90].Value = ((string)(Original_MemNoSfix));
            }
            if ((Original_Pzero == null)) {
                throw new global::System.ArgumentNullException("Original_Pzero");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[91].Value = ((string)(Original_Pzero));
            }
            if ((Original_MemNoPzero == null)) {
                throw new global::System.ArgumentNullException("Original_MemNoPzero");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[92].Value = ((string)(Original_MemNoPzero));
            }
            if ((Original_MemHdId == null)) {
                this.Adapter.DeleteCommand.Parameters[93].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[93].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[94].Value = ((string)(Original_MemHdId));
            }
            if ((Original_PinMastId == null)) {
                this.Adapter.DeleteCommand.Parameters[95].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[95].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[96].Value = ((string)(Original_PinMastId));
            }
            if ((Original_GroupSexId == null)) {
                this.Adapter.DeleteCommand.Parameters[97].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[97].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[98].Value = ((string)(Original_GroupSexId));
            }
            this.Adapter.DeleteCommand.Parameters[99].Value = ((short)(Original_Type));
            if ((Original_ParentId == null)) {
                this.Adapter.DeleteCommand.Parameters[100].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[100].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[101].Value = ((string)(Original_ParentId));
            }
            this.Adapter.DeleteCommand.Parameters[102].Value = ((short)(Original_AskMem));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
    }
}
