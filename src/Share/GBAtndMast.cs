/*
 * Validates and saves GBAtndMastDS datasets through GBAtndMastDB, and exposes read queries that
 * pass straight to it. insert and update run setData, then validate, and post only when validation
 * passes, storing the outcome in the instance field isValidated. validate both cleans the detail
 * table and checks the meeting date against the given financial-year bounds, so it changes the
 * dataset as well as judging it. delete flags rows and posts, and postAnyWay writes through
 * DataAccess.DataBase directly.
 */
using System.Data;
using Common;
using Share.DAL;
using Share.DS;
using BusinessRules;
using SmUtils;

namespace Share
{
    public class GBAtndMast
    {
        public GBAtndMast()
        {

        }

        #region Public Methods

        /// <summary>
        /// Shared by insert and update and overwritten on each call, so it reflects only the most
        /// recent one.
        /// </summary>
        bool isValidated = false;
		
        public bool insert(GBAtndMastDS gBAtndMastDS, Common.ErrorData errorData, string yrStartDt, string yrEndDt)
        {
            setData(gBAtndMastDS, Common.EntryEnum.Insert);
            isValidated = validate(gBAtndMastDS, errorData,Common.EntryEnum.Insert, yrStartDt, yrEndDt);
            if (isValidated)
            {
                GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
                // post's result replaces the validation result, so false at this point means the
                // write returned false rather than validation failing.
                isValidated = gBAtndMastDB.post(gBAtndMastDS, Common.EntryEnum.Insert);
            }
            return isValidated;
        }

        public bool update(GBAtndMastDS gBAtndMastDS, Common.ErrorData errorData, string yrStartDt, string yrEndDt)
        {
            // setData has an empty body, so the entry value passed to it has no effect.
            setData(gBAtndMastDS, Common.EntryEnum.Insert);
            isValidated = validate(gBAtndMastDS, errorData,Common.EntryEnum.Update, yrStartDt, yrEndDt);
            if (isValidated)
            {
                GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
                isValidated = gBAtndMastDB.post(gBAtndMastDS, Common.EntryEnum.Update);
            }
            return isValidated;
        }

        public bool delete(GBAtndMastDS gBAtndMastDS, Common.ErrorData errorData)
        {
            try
            {
                // Flags rows of GBAtndMast keyed by GBAtndMastId; any exception in flagging or
                // posting returns false.
                BusinessHelper.FillDeleteFlag(gBAtndMastDS, "GBAtndMast", "GBAtndMastId");
                GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
                return gBAtndMastDB.post(gBAtndMastDS, Common.EntryEnum.Delete);
            }
            catch 
            {
                return false;
            }
        }
        public bool postAnyWay(GBAtndMastDS gBAtndMastDS, Common.EntryEnum entry)
        {
            try
            {
                DataAccess.DataBase db = new DataAccess.DataBase();
                db.postanyway(gBAtndMastDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private void setData(GBAtndMastDS gGBAtndMastDS, Common.EntryEnum entry)
        {
        }

        private bool validate(GBAtndMastDS gBAtndMastDS, Common.ErrorData errorData, Common.EntryEnum entry, string yrStartDt, string yrEndDt)
        {
            bool valid = true;

            // Detail rows with no AcmastId are removed before posting; this happens even when the
            // date check below fails, so the caller's dataset is already changed.
            DataRow[] rows = gBAtndMastDS.Tables["GBAtndDet"].Select("AcmastId IS NULL");


            if (rows.Length > 0)
            {
                TableHelper.deleteRows(rows);
            }

            // Reads GbDt from the first GBAtndMast row, so an empty table throws; the cleaned date
            // string and the year bounds are judged by GBAtndMastDB.
            bool isValidDt = isValidGBmeetingDt(Utility.CleanDate(gBAtndMastDS.Tables["GBAtndMast"].Rows[0]["GbDt"].ToString()), yrStartDt, yrEndDt);
            if (!isValidDt)
                valid &= BusinessHelper.logerror(string.Empty, "GB Meeting date is not valid for this financial period,Verify", errorData);

            return valid;
        }

        public void fillByID(GBAtndMastDS gBAtndMastDS, string gBAtndMastId)
        {
            GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
            gBAtndMastDB.fillByID(gBAtndMastDS, gBAtndMastId);
        }

        public DataSet getentityproperty(string gBAtndMastId)
        {
            GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
            return gBAtndMastDB.getentityproperty(gBAtndMastId);    
        }

        public DataSet getGBAtndMastListByCondi(string filterCondiString)
        {
            GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
            return gBAtndMastDB.getGBAtndMastListByCondi(filterCondiString);       
        }

        public DataSet getNoAndNameListByGBAtndMastID(string gBAtndMastId)
        {
            GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
            return gBAtndMastDB.getNoAndNameListByGBAtndMastID(gBAtndMastId);    
        }

        public bool isValidGBmeetingDt(string gbdt, string yrStartDt, string yrEndDt)
        {
            GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
            return gBAtndMastDB.isValidGBmeetingDt(gbdt, yrStartDt, yrEndDt);
        }

        /// <summary>
        /// statusdt, gbdt and yrStartDt are passed unchanged with the filter to GBAtndMastDB.
        /// </summary>
        public DataSet getAttendancePendingMemList(string filterCondiString, string statusdt, string gbdt, string yrStartDt)
        {
            GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
            return gBAtndMastDB.getAttendancePendingMemList(filterCondiString, statusdt, gbdt, yrStartDt);       
        }

        public DataSet getGBAtendenceList(string filterCondiString)
        {
            GBAtndMastDB gBAtndMastDB = new GBAtndMastDB();
            return gBAtndMastDB.getGBAtendenceList(filterCondiString);       
        }
        #endregion
    }
}
