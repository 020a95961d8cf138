/*
 * Business layer for a member master record, held in a typed DataSet with AcMast, AcmastK,
 * YashMast and YashMem tables. Insert and update first fill derived fields and tidy member rows
 * through setData. They then run validate and, only when it passes, hand the DataSet to
 * YashaswiniMastDB.post with the entry kind. Delete flags rows for removal before posting, and
 * postAnyWay skips preparation and posts through DataBase. Reads and reports pass straight through
 * to YashaswiniMastDB.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Common;
using Share.DS;
using DataAccess;
using BusinessRules;
using Share.DAL;
using Common.Model;

namespace Share
{
    public class YashaswiniMast
    {
        /// <summary>
        /// Holds the outcome of the latest insert or update on this instance; each call overwrites
        /// it before reading it.
        /// </summary>
        bool isValidated = false;
        public YashaswiniMast()
        {
        }

        /// <summary>
        /// Returns false without touching the database when validation fails, otherwise whatever
        /// post returns. Unlike delete it catches nothing, so a missing first row in AcMast,
        /// AcmastK or YashMast, or an unparsable AcOpenDt, throws to the caller.
        /// </summary>
        public bool insert(YashaswiniMastDS yashswiniMastDS, ErrorData errorData)
        {

            setData(yashswiniMastDS, EntryEnum.Add);

            isValidated = validate(yashswiniMastDS, errorData, EntryEnum.Add);

            if (isValidated)
            {
                YashaswiniMastDB yashswiniMastDB = new YashaswiniMastDB();

                isValidated = yashswiniMastDB.post(yashswiniMastDS, EntryEnum.Add);
            }
            return isValidated;
        }

        /// <summary>
        /// Same prepare, validate, post sequence as insert, but validation and posting use the Edit
        /// entry kind.
        /// </summary>
        public bool update(YashaswiniMastDS yashaswiniMastDS, ErrorData errorData)
        {
            setData(yashaswiniMastDS, EntryEnum.Add);
            isValidated = validate(yashaswiniMastDS, errorData, EntryEnum.Edit);
            if (isValidated)
            {
                YashaswiniMastDB db = new YashaswiniMastDB();
                isValidated = db.post(yashaswiniMastDS, EntryEnum.Edit);
            }
            return isValidated;
        }

        /// <summary>
        /// Any exception from flagging or posting is swallowed and reported as false, so the caller
        /// cannot tell the cause.
        /// </summary>
        public bool delete(YashaswiniMastDS yashswiniMastDS, ErrorData errorData)
        {
            try
            {
                BusinessHelper.FillDeleteFlag(yashswiniMastDS, "AcMast", "AcMastID");
                YashaswiniMastDB yashswiniMastDB = new YashaswiniMastDB();
                return yashswiniMastDB.post(yashswiniMastDS, EntryEnum.Delete);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Posts the DataSet as is, with no setData or validate, and turns any exception into
        /// false.
        /// </summary>
        public bool postAnyWay(YashaswiniMastDS yashaswiniMastDS, EntryEnum entry)
        {
            try
            {
                DataBase db = new DataBase();
                db.postanyway(yashaswiniMastDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Step order matters: NomastId must be resolved from parent, location and section before
        /// getNoConfig uses it with the opening date to pick noEntryType. Only row 0 of each table
        /// is touched here, apart from the member rows.
        /// </summary>
        private void setData(YashaswiniMastDS yashswiniMastDS, EntryEnum entry)
        {
            DataRow acmastdr = yashswiniMastDS.Tables["AcMast"].Rows[0];
            acmastdr["Type"] = 3;
            BusinessRules.Account ac = new BusinessRules.Account();
            string nomastid = ac.getNomastid(acmastdr["AcParentId"].ToString(), acmastdr["LocId"].ToString(), acmastdr["SecId"].ToString());

            acmastdr["NomastId"] = nomastid;
            // AcOpenDt must hold text DateTime.Parse accepts, or a FormatException stops the whole
            // save.
            DateTime dt = DateTime.Parse(acmastdr["AcOpenDt"].ToString());
            Nomast no = new Nomast();
            Number number = no.getNoConfig(nomastid, dt);

            acmastdr["noEntryType"] = number.noEntryType;
            // Copies classification flags from the parent account named by AcParentId onto this
            // account row.
            Common.Model.Account ap = ac.getAcProperties(yashswiniMastDS.Tables["Acmast"].Rows[0]["AcParentId"].ToString());
            acmastdr["AcActId"] = ap.acactid;
            acmastdr["AcSuperId"] = ap.acsuperid;
            acmastdr["BalSheet"] = ap.balsheet;
            acmastdr["HasSubAc"] = ap.hassubac;
            acmastdr["LinkSub"] = ap.linksub;
            acmastdr["Inveffect"] = ap.inveffect;
            // Shared party fields are refreshed only when a party is linked.
            if(acmastdr["PartyMastId"] != null && acmastdr["PartyMastId"] != DBNull.Value)
            {
                Party party = new Party();
                party.updatePartySharedFieldList(yashswiniMastDS, acmastdr["PartyMastId"].ToString());
            }
            // The language comes from the general settings, not from the caller's data.
            yashswiniMastDS.Tables["AcmastK"].Rows[0]["Lang"] = Common.Settings.generalSetting.lang;

            DataRow yashmastdr = yashswiniMastDS.Tables["YashMast"].Rows[0];
            yashmastdr["SecId"] = acmastdr["SecId"];
            // Select() returns an array snapshot, so marking rows deleted inside the loop does not
            // disturb the enumeration; already deleted rows are skipped because reading their
            // values would throw.
            foreach (DataRow nomineeDataRow in yashswiniMastDS.Tables["YashMem"].Select())
            {
                if (nomineeDataRow.RowState == DataRowState.Deleted)
                    continue;
                // A member row with a blank name, such as an empty grid line, is marked deleted
                // rather than saved.
                if (nomineeDataRow["Name"] == null || nomineeDataRow["name"].ToString() == string.Empty)
                {
                    nomineeDataRow.Delete();
                    continue;
                }
                // Links each member to the YashMast row and copies its own YashMemId into BaseId.
                nomineeDataRow["YashMastID"] = yashmastdr["YAshMastID"];
                nomineeDataRow["BaseId"] = nomineeDataRow["YashMemId"];
                // Missing values are replaced with empty text, or 0 for age and isnew, so post
                // receives no DBNull in these columns.
                if (nomineeDataRow["Prelation"] == null || nomineeDataRow["Prelation"] == DBNull.Value)
                {
                    nomineeDataRow["Prelation"] = string.Empty;
                }
                if (nomineeDataRow["Salute"] == null || nomineeDataRow["Salute"] == DBNull.Value)
                {
                    nomineeDataRow["Salute"] = string.Empty;
                }
                if (nomineeDataRow["pname"] == null || nomineeDataRow["pname"] == DBNull.Value)
                {
                    nomineeDataRow["pname"] = string.Empty;
                }
                if (nomineeDataRow["DoorNo"] == null || nomineeDataRow["DoorNo"] == DBNull.Value)
                {
                    nomineeDataRow["DoorNo"] = string.Empty;
                }
                if (nomineeDataRow["Add1"] == null || nomineeDataRow["Add1"] == DBNull.Value)
                {
                    nomineeDataRow["Add1"] = string.Empty;
                }
                if (nomineeDataRow["Add2"] == null || nomineeDataRow["Add2"] == DBNull.Value)
                {
                    nomineeDataRow["Add2"] = string.Empty;
                }
                if (nomineeDataRow["Add3"] == null || nomineeDataRow["Add3"] == DBNull.Value)
                {
                    nomineeDataRow["Add3"] = string.Empty;
                }
                if (nomineeDataRow["pincode"] == null || nomineeDataRow["pincode"] == DBNull.Value)
                {
                    nomineeDataRow["pincode"] = string.Empty;
                }
                if (nomineeDataRow["sex"] == null || nomineeDataRow["Sex"] == DBNull.Value)
                {
                    nomineeDataRow["sex"] = string.Empty;
                }
                if (nomineeDataRow["age"] == null || nomineeDataRow["age"] == DBNull.Value)
                {
                    nomineeDataRow["age"] = 0;
                }
                if (nomineeDataRow["isnew"] == null || nomineeDataRow["IsNew"] == DBNull.Value)
                {
                    nomineeDataRow["isnew"] = 0;
                }
                if (nomineeDataRow["post"] == null || nomineeDataRow["post"] == DBNull.Value)
                {
                    nomineeDataRow["post"] = string.Empty;
                }
            }
        }

        private bool validate(YashaswiniMastDS yashswiniMastDS, ErrorData errorData, EntryEnum entry)
        {
            bool isValidated = true;
            return isValidated;
        }

        /// <summary>
        /// Loads the record for the given AcMastID into the DataSet the caller passes in.
        /// </summary>
        public void fillByID(YashaswiniMastDS yashaswiniMastDS, string AcMastID)
        {
            YashaswiniMastDB yashswiniMastDB = new YashaswiniMastDB();
            yashswiniMastDB.fillByID(yashaswiniMastDS, AcMastID);
        }

        public DataSet getentityproperty(string acmastID)
        {
            YashaswiniMastDB ytlmast = new YashaswiniMastDB();
            return ytlmast.getentityproperty(acmastID);
        }

        /// <summary>
        /// strCondi is passed unchanged to the data layer as the filter.
        /// </summary>
        public DataSet getYashaswniniInsuranceList(string strCondi)
        {
            YashaswiniMastDB yashaswniniMastdb = new YashaswiniMastDB();
            return yashaswniniMastdb.getYashaswniniInsuranceList(strCondi);
        }

        public DataSet getYashaswniniReport(string strCondi)
        {
            YashaswiniMastDB yashaswniniMastdb = new YashaswiniMastDB();
            return yashaswniniMastdb.getYashaswniniReport(strCondi);
        }
    }
}
