/*
 * Passes FingerMastDS datasets and lookups to FingerMastDB, creating a new FingerMastDB for every
 * call so no data-access state is kept between calls. Insert, update and delete go through post
 * with the matching EntryEnum. postAnyWay writes through DataAccess.DataBase directly.
 * isFingerExists builds a quoted filter and checks whether the list query returned any rows.
 */
using System;
using System.Data;

using DataAccess;
using Common;
using Share.DAL;
using Share.DS;

namespace Share
{
    public class FingerMast
    {
        public FingerMast()
        {

        }

        #region Public Methods

        /// <summary>
        /// errorData is not read; the result is exactly what post returns, and any exception from
        /// post reaches the caller.
        /// </summary>
        public bool insert(FingerMastDS fingerMastDS, ErrorData errorData)
        {
            FingerMastDB fingerMastDB = new FingerMastDB();
            return fingerMastDB.post(fingerMastDS, Common.EntryEnum.Insert);
        }

        public bool update(FingerMastDS fingerMastDS, ErrorData errorData)
        {
            FingerMastDB fingerMastDB = new FingerMastDB();
            return fingerMastDB.post(fingerMastDS, Common.EntryEnum.Update);
        }

        public bool delete(FingerMastDS fingerMastDS, ErrorData errorData)
        {
            try
            {
                // Marks the rows of the FingerMast table, keyed by FingerMastId, for deletion
                // before posting; an exception in either step is caught and reported as false.
                BusinessRules.BusinessHelper.FillDeleteFlag(fingerMastDS, "FingerMast", "FingerMastId");
                FingerMastDB fingerMastDB = new FingerMastDB();
                return fingerMastDB.post(fingerMastDS, Common.EntryEnum.Delete);
            }
            catch
            {
                return false;
            }
        }
        public bool postAnyWay(FingerMastDS fingerMastDS, Common.EntryEnum entry)
        {
            try
            {
                DataBase db = new DataAccess.DataBase();
                // Returns true when postanyway returns without throwing; any exception becomes
                // false.
                db.postanyway(fingerMastDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void fillByPartyMastID(FingerMastDS fingerMastDS, string fingerMastId)
        {
            FingerMastDB fingerMastDB = new FingerMastDB();
            fingerMastDB.fillByPartyMastID(fingerMastDS, fingerMastId);
        }

        public DataSet getFingerMastList(string filterCondiString)
        {
            FingerMastDB fingerMastDB = new FingerMastDB();
            return fingerMastDB.getFingerMastList(filterCondiString);
        }

        public DataSet getFingerMastListBySqlCommand(string strSqlCommand)
        {
            FingerMastDB fingerMastDB = new FingerMastDB();
            return fingerMastDB.getFingerMastListBySqlCommand(strSqlCommand);
        }

        public bool isFingerExists(string partyMastID)
        {
            bool isExists = false;
            // Single quotes are doubled and null becomes an empty string, so O'Neil yields
            // PartyMastId ='O''Neil'.
            string filterString = "PartyMastId ='" + (partyMastID ?? string.Empty).Replace("'", "''") + "'";
            DataSet fingerMastDS = this.getFingerMastList(filterString);
            // A null DataSet or an empty first table both give false.
            if (fingerMastDS != null && fingerMastDS.Tables[0].Rows.Count != 0)
            {
                isExists = true;
            }
            return isExists;
        }
        #endregion
    }
}
