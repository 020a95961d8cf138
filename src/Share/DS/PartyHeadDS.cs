#pragma warning disable 1591

// The parts of the typed DataSet PartyHeadDS that PartyHeadDS.Designer.cs uses and does not hold:
// the DataSet and table constructors, the column fields, the row class and its change events. Beside
// the typed PartyMast table the DataSet holds the PartyExtra table (Share.DS.Schema), which
// PartyHead.setData fills.
namespace Share.DS {
    
    
    public partial class PartyHeadDS {
        
        /// <summary>
        /// Set once in the constructor; the PartyMast property hands out this same instance every
        /// time.
        /// </summary>
        private PartyMastDataTable tablePartyMast;
        
        public delegate void PartyMastRowChangeEventHandler(object sender, PartyMastRowChangeEvent e);
        
        /// <summary>
        /// Tables are added in this order, so Tables[0] is PartyMast and Tables[1] is the
        /// PartyExtra table. PartyExtra has no typed property and is reached through Tables.
        /// </summary>
        public PartyHeadDS() {
            this.BeginInit();
            this.DataSetName = "PartyHeadDS";
            this.tablePartyMast = new PartyMastDataTable();
            base.Tables.Add(this.tablePartyMast);
            base.Tables.Add(new Schema().partyExtra());
            this.EndInit();
        }
        
        public PartyMastDataTable PartyMast {
            get {
                return this.tablePartyMast;
            }
        }
        
        /// <summary>
        /// The schema is written to memory and read back as an XmlSchema. Position is reset to 0
        /// first, because a reader starting at the end of the stream would find nothing to read.
        /// </summary>
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        /// <summary>
        /// Each call builds a new PartyHeadDS and returns a sequence holding a single xs:any in
        /// that DataSet's namespace. The full schema is added to xs only when its target namespace
        /// is not there yet, so repeated calls add no duplicate.
        /// </summary>
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            PartyHeadDS ds = new PartyHeadDS();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (!xs.Contains(dsSchema.TargetNamespace)) {
                xs.Add(dsSchema);
            }
            return type;
        }
        
        public partial class PartyMastDataTable {
            
            private global::System.Data.DataColumn columnPartyMastId, columnSlNo, columnCasteId,
                columnCategoryId, columnBirthDt, columnMobileNo, columnEmail, columnResPhoneCode,
                columnResPhoneNo, columnOfficePhoneCode, columnOfficePhoneNo, columnPartyNo,
                columnOrgTypeId, columnNoMastId, columnPfix, columnVcno, columnSfix, columnName,
                columnPname, columnDoorNo, columnAdd1, columnAdd2, columnAdd3, columnpost,
                columnPinCode, columnVillageId, columnAreaId, columnComAddressId,
                columnOccupationId, columnDesignationId, columnuid, columnUcid, columnR, columnT,
                columnBid, columnTno, columnUN, columnAp, columnUC, columnAId, columnEDt,
                columnQuickAdd, columnCDt, columnMemberNo, columnmid, columnLocId, columnSecId,
                columnPrelation, columnsalute, columnNoEntryType, columnsex, columnGrade,
                columnKindId, columnPhId, columnDt, columnisFromCenter, columnNoLocid,
                columnIspmtAsPrst, columnFaxNo, columnPanNo, columnGroupSupId, columnIsExpired,
                columnIntroPartyId, columnIntroName, columnMemId, columnOrgSaluteId,
                columnMemHdPfix, columnMemNoPfix, columnMemNoVcno, columnMemNoSfix, columnPzero,
                columnMemNoPzero, columnMemHdId, columnPinMastId, columnGroupSexId, columnType,
                columnParentId, columnAskMem;
            
            /// <summary>
            /// TableName is set before BeginInit and InitClass run.
            /// </summary>
            public PartyMastDataTable() {
                this.TableName = "PartyMast";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public event PartyMastRowChangeEventHandler PartyMastRowChanging;
            
            public event PartyMastRowChangeEventHandler PartyMastRowChanged;
            
            public event PartyMastRowChangeEventHandler PartyMastRowDeleting;
            
            public event PartyMastRowChangeEventHandler PartyMastRowDeleted;
            
            /// <summary>
            /// Counts every row in Rows, including rows marked Deleted that have not yet been
            /// removed by AcceptChanges.
            /// </summary>
            public int Count {
                get {
                    return base.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at that position; an index outside 0..Count-1 throws from the row
            /// collection.
            /// </summary>
            public PartyMastRow this[int index] {
                get {
                    return ((PartyMastRow)(base.Rows[index]));
                }
            }
            
            /// <summary>
            /// Rows.Add throws an ArgumentException for a row that belongs to another table or is
            /// already in this one.
            /// </summary>
            public void AddPartyMastRow(PartyMastRow row) {
                base.Rows.Add(row);
            }
            
            /// <summary>
            /// DataTable.Clone and Copy create their table through this, so copies stay
            /// PartyMastDataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new PartyMastDataTable();
            }
        }
        
        public partial class PartyMastRow : global::System.Data.DataRow {
            
            private PartyMastDataTable tablePartyMast;
            
            /// <summary>
            /// Rows come from the table's DataRowBuilder, and the cast caches this row's owner as
            /// the typed table.
            /// </summary>
            internal PartyMastRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePartyMast = ((PartyMastDataTable)(this.Table));
            }
        }
        
        public class PartyMastRowChangeEvent : global::System.EventArgs {
            
            private PartyMastRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Row and action are fixed when the event is made and can only be read afterwards.
            /// </summary>
            public PartyMastRowChangeEvent(PartyMastRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public PartyMastRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
