/*
 * Builds the account-side tables that the Share DataSets hold beside their own (Share.DS.Schema
 * builds those). Each method returns a new, empty DataTable named as the database table, with the
 * shared columns, its own columns and a one-column text key, like Share.DS.Schema.
 */
using System;
using System.Data;

namespace Common
{
    /// <summary>
    /// The class holds no state and each call builds a fresh table, so a table is never shared: a
    /// DataTable can belong to only one DataSet at a time.
    /// </summary>
    public class Schema
    {
        public DataTable acmast()
        {
            // The master table of an account: the AcMastID column in the other tables here is the
            // link that Utility.FillLink fills from this table's row when the key is still blank.
            DataTable DT = table("AcMast", "AcMastID");
            column(DT, "Type", "System.Int16", 0);
            column(DT, "AcParentId", "System.String", null);
            column(DT, "NomastId", "System.String", null);
            column(DT, "noEntryType", "System.Int16", 0);
            column(DT, "AcOpenDt", "System.DateTime", null);
            column(DT, "AcActId", "System.String", null);
            column(DT, "AcSuperId", "System.String", null);
            column(DT, "BalSheet", "System.Int16", 0);
            column(DT, "HasSubAc", "System.Int16", 0);
            column(DT, "LinkSub", "System.Int16", 0);
            column(DT, "Inveffect", "System.Int16", 0);
            column(DT, "PartyMastId", "System.String", null);
            column(DT, "isFromCenter", "System.Int16", 0);
            // Text columns default to an empty string rather than DBNull, so ToString() on a new
            // row's value gives "" and the blank checks elsewhere, such as FillLink's, treat an
            // unset value as empty.
            column(DT, "salute", "System.String", string.Empty);
            column(DT, "Name", "System.String", string.Empty);
            column(DT, "Prelation", "System.String", string.Empty);
            column(DT, "PName", "System.String", string.Empty);
            column(DT, "DoorNo", "System.String", string.Empty);
            column(DT, "Add1", "System.String", string.Empty);
            column(DT, "Add2", "System.String", string.Empty);
            column(DT, "Add3", "System.String", string.Empty);
            column(DT, "Post", "System.String", string.Empty);
            column(DT, "PinCode", "System.String", string.Empty);
            column(DT, "Account", "System.String", string.Empty);
            column(DT, "AccountK", "System.String", string.Empty);
            column(DT, "Pfix", "System.String", string.Empty);
            column(DT, "Pzero", "System.String", string.Empty);
            column(DT, "VcNo", "System.Int32", 0);
            column(DT, "Sfix", "System.String", string.Empty);
            column(DT, "IsClosed", "System.Int16", 0);
            return DT;
        }

        public DataTable acmastK()
        {
            DataTable DT = table("AcmastK", "AcmastKID");
            // One row per language, in the language that Settings.generalSetting.lang names,
            // linked back to AcMast through AcMastID.
            column(DT, "AcMastID", "System.String", null);
            column(DT, "Lang", "System.String", string.Empty);
            column(DT, "SaluteK", "System.String", string.Empty);
            column(DT, "NameK", "System.String", string.Empty);
            column(DT, "PNameK", "System.String", string.Empty);
            return DT;
        }

        public DataTable acMem()
        {
            DataTable DT = table("AcMem", "AcMemID");
            column(DT, "AcMastID", "System.String", null);
            column(DT, "PartyMastId", "System.String", null);
            column(DT, "DesignationId", "System.String", null);
            // The int 0 is converted to Decimal when DataColumn takes it as the default value.
            column(DT, "ShareRate", "System.Decimal", 0);
            return DT;
        }

        public DataTable acExtra()
        {
            DataTable DT = table("AcExtra", "AcExtraID");
            column(DT, "AcMastID", "System.String", null);
            column(DT, "DpAcParentId", "System.String", null);
            column(DT, "DpAcmastId", "System.String", null);
            column(DT, "BmrNo", "System.String", string.Empty);
            column(DT, "BmrDt", "System.DateTime", null);
            column(DT, "AcSubBaseId", "System.String", null);
            column(DT, "IgnorePay", "System.Int16", 0);
            column(DT, "PartyMemId", "System.String", null);
            return DT;
        }

        public DataTable acOp()
        {
            DataTable DT = table("AcOp", "AcOpID");
            column(DT, "AcMastID", "System.String", null);
            // AccountDB.getTotAcBalance adds OpCr - OpDr over the AcOp rows with R = 0 to get the
            // opening part of a balance.
            column(DT, "OpAmt", "System.Decimal", 0);
            column(DT, "OpCr", "System.Decimal", 0);
            column(DT, "OpDr", "System.Decimal", 0);
            column(DT, "OpProduct", "System.Decimal", 0);
            column(DT, "BookBeginDT", "System.DateTime", null);
            return DT;
        }

        public DataTable acNote()
        {
            DataTable DT = table("AcNote", "AcNoteID");
            column(DT, "AcMastID", "System.String", null);
            column(DT, "Note", "System.String", string.Empty);
            return DT;
        }

        public DataTable nominee()
        {
            DataTable DT = table("Nominee", "NomineeID");
            column(DT, "AcMastID", "System.String", null);
            column(DT, "PartyMastId", "System.String", null);
            column(DT, "Name", "System.String", string.Empty);
            column(DT, "NameK", "System.String", string.Empty);
            column(DT, "RelationID", "System.String", null);
            column(DT, "Add1", "System.String", string.Empty);
            column(DT, "BirthDt", "System.DateTime", null);
            column(DT, "GuarName", "System.String", string.Empty);
            column(DT, "GuarAdd1", "System.String", string.Empty);
            column(DT, "Minor", "System.Int16", 0);
            column(DT, "Dt", "System.DateTime", null);
            return DT;
        }

        public DataTable pledgeSalary()
        {
            DataTable DT = table("PledgeSalary", "PledgeSalaryID");
            column(DT, "AcMastID", "System.String", null);
            column(DT, "PaySalDmdMastID", "System.String", null);
            column(DT, "Remark", "System.String", string.Empty);
            return DT;
        }

        /// <summary>The log of saves: one row a save, written by DataBase.TrackUpdate.</summary>
        public DataTable logmast()
        {
            // DataBase.TrackUpdate fills one row per save: the key from
            // BusinessHelper.NewPrimaryID, the master's table name and id, the EntryEnum value, a
            // text description, EDt and UN.
            DataTable DT = table("logmast", "LogMastID");
            column(DT, "TableName", "System.String", string.Empty);
            column(DT, "KeyID", "System.String", string.Empty);
            column(DT, "EntryType", "System.Int16", 0);
            column(DT, "logdesc", "System.String", string.Empty);
            return DT;
        }

        // A table with its key and the columns that every table shares.
        private static DataTable table(string name, string key)
        {
            DataTable DT = new DataTable(name);
            // The key is text, so ids from BusinessHelper.NewPrimaryID and FillLink fit it;
            // AllowDBNull false makes adding a row with no key fail at once.
            DataColumn DC = column(DT, key, "System.String", null);
            DC.AllowDBNull = false;
            // A string longer than 40 characters is rejected when it is set, before any database
            // call.
            DC.MaxLength = 40;
            // DataBase.saveTable and DataBase.postanyway take the key name from PrimaryKey[0];
            // without it saveTable falls back to TableName + "Id".
            DT.PrimaryKey = new DataColumn[] { DC };
            // R marks a row as removed: saveTable sets R = 1 for deleted rows instead of deleting
            // them, and FillDatasetByID reads only the rows with R = 0.
            column(DT, "R", "System.Int16", 0);
            // Utility.fillEntryModeFlag writes the bill type security into T on every row that is
            // not deleted.
            column(DT, "T", "System.Int16", 0);
            column(DT, "SlNo", "System.Int32", 0);
            column(DT, "LocID", "System.String", null);
            column(DT, "SecID", "System.String", null);
            // Utility.FillLink stamps EDt with the save time on every added or modified row.
            column(DT, "EDt", "System.DateTime", null);
            // prepareDsForUpdation fills a blank PhID with Settings.companyInfo.ActivePHID.
            column(DT, "PhID", "System.String", null);
            column(DT, "MID", "System.String", null);
            // UN is set on added rows and UC on modified rows, both from
            // Settings.userInfo.userName.
            column(DT, "UN", "System.String", string.Empty);
            column(DT, "UC", "System.String", string.Empty);
            column(DT, "AP", "System.String", string.Empty);
            column(DT, "TNo", "System.String", string.Empty);
            return DT;
        }

        private static DataColumn column(DataTable DT, string name, string type, object defaultValue)
        {
            DataColumn DC = new DataColumn(name);
            // Type.GetType finds only types in the calling assembly or the core library, so type
            // names must be full names of core types, for example "System.Int16".
            DC.DataType = System.Type.GetType(type);
            // With a null default, DefaultValue stays DBNull, so new rows hold DBNull in that
            // column. For example, an unset AcParentId is saved as a NULL parameter.
            if (defaultValue != null)
            {
                DC.DefaultValue = defaultValue;
            }
            DT.Columns.Add(DC);
            return DC;
        }
    }
}
