/*
 * Inserts one row through the Adapter's insert command by copying each of 78 arguments into that
 * command's parameter collection at a fixed position, index 0 through 77, in argument order. Each
 * string argument is handled in one of two ways. Some must not be null and throw
 * ArgumentNullException if they are. Others turn null into DBNull.Value so the column is written
 * as NULL. Value-typed arguments are always copied, and the nullable BirthDt becomes DBNull when
 * it has no value. Once every parameter is set, the connection is opened only if needed, the
 * command runs once with ExecuteNonQuery, and the connection is closed again only if it was closed
 * on entry.
 */
namespace Share.DS.PartyHeadDSTableAdapters {
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class PartyMastTableAdapter : global::System.ComponentModel.Component {

#pragma warning disable 1591
        
        /// <summary>
        /// Marks Insert as the default insert method for components that discover data methods
        /// through DataObjectMethodAttribute. The method reads and writes no fields of its own, and
        /// all its state lives in the Adapter's InsertCommand. Parameter values stay on that shared
        /// command after the call returns, so two threads calling Insert on one instance can
        /// overwrite each other's values before either executes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string PartyMastId, int SlNo, string CasteId, string CategoryId, System.Nullable<System.DateTime> BirthDt, string MobileNo, string Email, string ResPhoneCode, string ResPhoneNo, string OfficePhoneCode, string OfficePhoneNo, string PartyNo, string OrgTypeId, string NoMastId, string Pfix, int Vcno, string Sfix, string Name, string Pname, string DoorNo, string Add1, string Add2, string Add3, string post, string PinCode, string VillageId, string AreaId, string ComAddressId, string OccupationId, string DesignationId, string uid, string Ucid, short R, short T, string Bid, string Tno, string UN, string Ap, string UC, string AId, System.DateTime EDt, int QuickAdd, System.DateTime CDt, string MemberNo, string mid, string LocId, string SecId, string Prelation, string salute, short NoEntryType, string sex, string Grade, string KindId, string PhId, System.DateTime Dt, int isFromCenter, string NoLocid, int IspmtAsPrst, string FaxNo, string PanNo, string GroupSupId, short IsExpired, string IntroPartyId, string IntroName, string MemId, string OrgSaluteId, string MemHdPfix, string MemNoPfix, int MemNoVcno, string MemNoSfix, string Pzero, string MemNoPzero, string MemHdId, string PinMastId, string GroupSexId, short Type, string ParentId, short AskMem) {
            // PartyMastId is checked first, so a null here throws before any parameter is touched.
            // A null in any later required argument throws after earlier parameters already hold
            // new values. In that case the command does not run, and the leftover values are
            // overwritten by the next successful call.
            if ((PartyMastId == null)) {
                throw new global::System.ArgumentNullException("PartyMastId");
            }
            else {
                // The position, not the argument name, binds the value, so index 0 must stay the
                // first parameter of InsertCommand. Reordering the command's parameters without
                // changing these indexes would write values into the wrong columns without any
                // error here.
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(PartyMastId));
            }
            // SlNo is an int and cannot be null, so it is always assigned, and a default of 0 is
            // sent as 0, not as NULL.
            this.Adapter.InsertCommand.Parameters[1].Value = ((int)(SlNo));
            if ((CasteId == null)) {
                // Optional string: a null CasteId is stored as DBNull.Value, so the column
                // receives NULL instead of an exception being thrown. Only null is tested, so an
                // empty string is sent unchanged, not converted to NULL.
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(CasteId));
            }
            if ((CategoryId == null)) {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((string)(CategoryId));
            }
            // The nullable date is the one argument whose absence is signalled by HasValue rather
            // than a null reference. For example, passing null stores DBNull in parameter 4, while
            // passing a date stores that DateTime as-is.
            if ((BirthDt.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((System.DateTime)(BirthDt.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            // Required string: a null MobileNo throws ArgumentNullException naming the argument,
            // and this happens before the connection is opened, so no database work has started.
            // Parameters 0 through 4 have already been overwritten at this point.
            if ((MobileNo == null)) {
                throw new global::System.ArgumentNullException("MobileNo");
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = ((string)(MobileNo));
            }
            if ((Email == null)) {
                throw new global::System.ArgumentNullException("Email");
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = ((string)(Email));
            }
            if ((ResPhoneCode == null)) {
                throw new global::System.ArgumentNullException("ResPhoneCode");
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = ((string)(ResPhoneCode));
            }
            if ((ResPhoneNo == null)) {
                throw new global::System.ArgumentNullException("ResPhoneNo");
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = ((string)(ResPhoneNo));
            }
            if ((OfficePhoneCode == null)) {
                throw new global::System.ArgumentNullException("OfficePhoneCode");
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = ((string)(OfficePhoneCode));
            }
            if ((OfficePhoneNo == null)) {
                throw new global::System.ArgumentNullException("OfficePhoneNo");
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = ((string)(OfficePhoneNo));
            }
            if ((PartyNo == null)) {
                throw new global::System.ArgumentNullException("PartyNo");
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = ((string)(PartyNo));
            }
            // OrgTypeId and NoMastId follow the optional pattern, with null mapped to DBNull in
            // parameters 12 and 13.
            if ((OrgTypeId == null)) {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = ((string)(OrgTypeId));
            }
            if ((NoMastId == null)) {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = ((string)(NoMastId));
            }
            // Pfix, Vcno and Sfix fill parameters 14, 15 and 16. Vcno is an int and always
            // assigned, while both strings are required.
            if ((Pfix == null)) {
                throw new global::System.ArgumentNullException("Pfix");
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = ((string)(Pfix));
            }
            this.Adapter.InsertCommand.Parameters[15].Value = ((int)(Vcno));
            if ((Sfix == null)) {
                throw new global::System.ArgumentNullException("Sfix");
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((string)(Sfix));
            }
            // From here through PinCode every string is required, and each null throws before its
            // own parameter is set, in argument order.
            if ((Name == null)) {
                throw new global::System.ArgumentNullException("Name");
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((string)(Name));
            }
            if ((Pname == null)) {
                throw new global::System.ArgumentNullException("Pname");
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = ((string)(Pname));
            }
            if ((DoorNo == null)) {
                throw new global::System.ArgumentNullException("DoorNo");
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = ((string)(DoorNo));
            }
            if ((Add1 == null)) {
                throw new global::System.ArgumentNullException("Add1");
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = ((string)(Add1));
            }
            if ((Add2 == null)) {
                throw new global::System.ArgumentNullException("Add2");
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = ((string)(Add2));
            }
            if ((Add3 == null)) {
                throw new global::System.ArgumentNullException("Add3");
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = ((string)(Add3));
            }
            if ((post == null)) {
                throw new global::System.ArgumentNullException("post");
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = ((string)(post));
            }
            if ((PinCode == null)) {
                throw new global::System.ArgumentNullException("PinCode");
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = ((string)(PinCode));
            }
            // VillageId through Ucid are all optional, each storing NULL when the argument is
            // null.
            if ((VillageId == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((string)(VillageId));
            }
            if ((AreaId == null)) {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = ((string)(AreaId));
            }
            if ((ComAddressId == null)) {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = ((string)(ComAddressId));
            }
            if ((OccupationId == null)) {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = ((string)(OccupationId));
            }
            if ((DesignationId == null)) {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = ((string)(DesignationId));
            }
            if ((uid == null)) {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = ((string)(uid));
            }
            if ((Ucid == null)) {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = ((string)(Ucid));
            }
            // R and T are shorts copied straight into parameters 32 and 33, so they can never be
            // NULL through this method.
            this.Adapter.InsertCommand.Parameters[32].Value = ((short)(R));
            this.Adapter.InsertCommand.Parameters[33].Value = ((short)(T));
            if ((Bid == null)) {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = ((string)(Bid));
            }
            // Tno, UN, Ap and UC are all required. A null in any of them stops the insert after
            // Bid has been written to parameter 34.
            if ((Tno == null)) {
                throw new global::System.ArgumentNullException("Tno");
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = ((string)(Tno));
            }
            if ((UN == null)) {
                throw new global::System.ArgumentNullException("UN");
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = ((string)(UN));
            }
            if ((Ap == null)) {
                throw new global::System.ArgumentNullException("Ap");
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = ((string)(Ap));
            }
            if ((UC == null)) {
                throw new global::System.ArgumentNullException("UC");
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = ((string)(UC));
            }
            if ((AId == null)) {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = ((string)(AId));
            }
            // EDt, QuickAdd and CDt are non-nullable value types. Their parameters therefore
            // always carry a concrete value, including DateTime's default if the caller passes
            // one.
            this.Adapter.InsertCommand.Parameters[40].Value = ((System.DateTime)(EDt));
            this.Adapter.InsertCommand.Parameters[41].Value = ((int)(QuickAdd));
            this.Adapter.InsertCommand.Parameters[42].Value = ((System.DateTime)(CDt));
            // MemberNo, mid and LocId are required, and SecId after them is optional.
            if ((MemberNo == null)) {
                throw new global::System.ArgumentNullException("MemberNo");
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = ((string)(MemberNo));
            }
            if ((mid == null)) {
                throw new global::System.ArgumentNullException("mid");
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = ((string)(mid));
            }
            if ((LocId == null)) {
                throw new global::System.ArgumentNullException("LocId");
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = ((string)(LocId));
            }
            if ((SecId == null)) {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = ((string)(SecId));
            }
            // Prelation and salute are required strings, and parameter 49 then receives
            // NoEntryType, a short that is always set.
            if ((Prelation == null)) {
                throw new global::System.ArgumentNullException("Prelation");
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = ((string)(Prelation));
            }
            if ((salute == null)) {
                throw new global::System.ArgumentNullException("salute");
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = ((string)(salute));
            }
            this.Adapter.InsertCommand.Parameters[49].Value = ((short)(NoEntryType));
            if ((sex == null)) {
                throw new global::System.ArgumentNullException("sex");
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = ((string)(sex));
            }
            if ((Grade == null)) {
                throw new global::System.ArgumentNullException("Grade");
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = ((string)(Grade));
            }
            // KindId is optional while PhId next to it is required, so these neighbouring
            // identifier arguments are not handled the same way.
            if ((KindId == null)) {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = ((string)(KindId));
            }
            if ((PhId == null)) {
                throw new global::System.ArgumentNullException("PhId");
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = ((string)(PhId));
            }
            // Dt and isFromCenter are value types copied unconditionally into parameters 54 and
            // 55.
            this.Adapter.InsertCommand.Parameters[54].Value = ((System.DateTime)(Dt));
            this.Adapter.InsertCommand.Parameters[55].Value = ((int)(isFromCenter));
            // NoLocid is optional, and IspmtAsPrst after it is an int that is always assigned to
            // parameter 57.
            if ((NoLocid == null)) {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = ((string)(NoLocid));
            }
            this.Adapter.InsertCommand.Parameters[57].Value = ((int)(IspmtAsPrst));
            // FaxNo and PanNo are both required, so a caller with no value must pass a non-null
            // string, such as an empty one.
            if ((FaxNo == null)) {
                throw new global::System.ArgumentNullException("FaxNo");
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = ((string)(FaxNo));
            }
            if ((PanNo == null)) {
                throw new global::System.ArgumentNullException("PanNo");
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = ((string)(PanNo));
            }
            if ((GroupSupId == null)) {
                this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = ((string)(GroupSupId));
            }
            // IsExpired is a short and is always written. The surrounding IntroPartyId is optional
            // and IntroName is required.
            this.Adapter.InsertCommand.Parameters[61].Value = ((short)(IsExpired));
            if ((IntroPartyId == null)) {
                this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = ((string)(IntroPartyId));
            }
            if ((IntroName == null)) {
                throw new global::System.ArgumentNullException("IntroName");
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = ((string)(IntroName));
            }
            if ((MemId == null)) {
                this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = ((string)(MemId));
            }
            if ((OrgSaluteId == null)) {
                this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = ((string)(OrgSaluteId));
            }
            // The three member-number strings MemHdPfix, MemNoPfix and MemNoSfix are required.
            // MemNoVcno between them is an int at parameter 68.
            if ((MemHdPfix == null)) {
                throw new global::System.ArgumentNullException("MemHdPfix");
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = ((string)(MemHdPfix));
            }
            if ((MemNoPfix == null)) {
                throw new global::System.ArgumentNullException("MemNoPfix");
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = ((string)(MemNoPfix));
            }
            this.Adapter.InsertCommand.Parameters[68].Value = ((int)(MemNoVcno));
            if ((MemNoSfix == null)) {
                throw new global::System.ArgumentNullException("MemNoSfix");
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = ((string)(MemNoSfix));
            }
            // Pzero and MemNoPzero are the last required strings. Any null after this point is
            // stored as NULL instead of throwing.
            if ((Pzero == null)) {
                throw new global::System.ArgumentNullException("Pzero");
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = ((string)(Pzero));
            }
            if ((MemNoPzero == null)) {
                throw new global::System.ArgumentNullException("MemNoPzero");
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = ((string)(MemNoPzero));
            }
            if ((MemHdId == null)) {
                this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = ((string)(MemHdId));
            }
            if ((PinMastId == null)) {
                this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = ((string)(PinMastId));
            }
            if ((GroupSexId == null)) {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = ((string)(GroupSexId));
            }
            // Type is a short written to parameter 75, between the optional GroupSexId and
            // ParentId.
            this.Adapter.InsertCommand.Parameters[75].Value = ((short)(Type));
            if ((ParentId == null)) {
                this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = ((string)(ParentId));
            }
            // AskMem fills parameter 77, the last of the 78 positions. An InsertCommand with fewer
            // parameters would make this indexing throw ArgumentOutOfRangeException.
            this.Adapter.InsertCommand.Parameters[77].Value = ((short)(AskMem));
            // The state is captured before anything is opened so the finally block can tell
            // whether this method or the caller owns the open connection.
            ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is tested with a mask rather than
            // equality. A connection that is already open, for example because the caller opened
            // it to run several commands together, is left as it is.
            if (((this.Adapter.InsertCommand.Connection.State & ConnectionState.Open) 
                        != ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            // returnValue is declared outside the try so it can be returned after the finally
            // block has run.
            int returnValue;
            try {
                // ExecuteNonQuery runs the insert and returns the row count reported by the
                // provider. Any database error propagates to the caller after the finally block
                // has run.
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                // Only a connection that was Closed on entry is closed again, so a connection the
                // caller opened stays open for them whether the command succeeds or throws. A
                // connection found in any other non-open state is opened above but not closed
                // here.
                if ((previousConnectionState == ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            // The count comes straight from ExecuteNonQuery, usually 1 for a single inserted row.
            // The method does not check it, so callers that need to confirm the insert must test
            // the value themselves.
            return returnValue;
        }
    }
}
#pragma warning restore 1591
