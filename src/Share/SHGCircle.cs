/*
 * Maintains SHGCircle rows with the same sequence as the other SHG masters. The setData hook runs
 * first, then a duplicate-code check on the first row, then SHGCircleDB.post with NEW or MODIFY.
 * Delete flags rows through FillDeleteFlag and posts DELETE. postAnyWay writes through DataBase
 * without validation. The remaining methods pass lookups and lists straight to a new SHGCircleDB
 * on each call.
 */
using System.Data;

using Share.DAL;
using Share.DS;
using Common;
using Common.Model;
using DataAccess;
using BusinessRules;

namespace Share
{
    public class SHGCircle
    {
        /// <summary>
        /// Holds the result of the latest insert or update and is returned directly; every call
        /// overwrites it.
        /// </summary>
        private bool isValidated;

        public SHGCircle()
        {

        }

        public bool insert(SHGCircleDS sHGCircleDS, ErrorData errorData)
        {
            // Runs the overridable setData hook before validation, so any values it sets are the
            // ones that get checked and posted.
            this.setData(sHGCircleDS, EntryEnum.NEW);

            isValidated = validate(sHGCircleDS, errorData, EntryEnum.NEW);
            if (isValidated == true)
            {
                SHGCircleDB sHGCircleDB = new SHGCircleDB();
                isValidated = sHGCircleDB.post(sHGCircleDS, EntryEnum.NEW);
            }

            return isValidated;
        }

        public bool update(SHGCircleDS sHGCircleDS, ErrorData errorData)
        {
            this.setData(sHGCircleDS, EntryEnum.NEW);

            isValidated = validate(sHGCircleDS, errorData, EntryEnum.MODIFY);
            if (isValidated == true)
            {
                SHGCircleDB sHGCircleDB = new SHGCircleDB();
                isValidated = sHGCircleDB.post(sHGCircleDS, EntryEnum.MODIFY);
            }

            return isValidated;
        }

        public bool delete(SHGCircleDS sHGCircleDS, ErrorData errorData)
        {
            try
            {
               // Exceptions from flagging or posting become a false return with no entry in
               // errorData.
               BusinessRules.BusinessHelper.FillDeleteFlag(sHGCircleDS, "SHGCircle", "SHGCircleId");
                SHGCircleDB sHGCircleDB = new SHGCircleDB();
                
                return sHGCircleDB.post(sHGCircleDS, EntryEnum.DELETE);
            }
            catch
            {
                return false;
            }
        }

        public bool postAnyWay(SHGCircleDS sHGCircleDS, EntryEnum entry)
        {
            try
            {
                DataBase dataBase = new DataBase();
                // Posts with the given entry type and no validation; true only means postanyway
                // did not throw.
                dataBase.postanyway(sHGCircleDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected virtual void setData(SHGCircleDS sHGCircleDS, EntryEnum entry)
        { 

        }

        /// <summary>
        /// Uniqueness is checked by Code, and only for Rows[0]. A blank Code skips the check, and a
        /// null or empty lookup result means the code is free. Otherwise the returned ID must equal
        /// the row's own SHGCircleID: code "C1" held by "12" passes when editing circle 12 but logs
        /// #DUPLICATESHGCIRCLECODE for any other row.
        /// </summary>
        private bool validate(SHGCircleDS ds, ErrorData errorData, EntryEnum entry)
        {
            bool returnValue = true;
            DataRow dr = ds.Tables["SHGCircle"].Rows[0];

            if (dr["Code"].ToString() != string.Empty)
            {
                string name = getSHGCircleIDByCircleCode(dr["Code"].ToString());
                if (name != null && name != string.Empty)
                {
                    if (name != dr["SHGCircleID"].ToString())
                    {
                        returnValue &= BusinessRules.BusinessHelper.logerror("#DUPLICATESHGCIRCLECODE", "Duplicate SHG Circle Code ", errorData);
                    }
                }
            }

            return returnValue;
        }

        public void fillByID(SHGCircleDS sHGCircleDS, string sHGCircleID)
        {
            SHGCircleDB sHGCircleDB = new SHGCircleDB();
            sHGCircleDB.fillByID(sHGCircleDS, sHGCircleID);
        }

        public DataSet getSHGCircleList()
        {
            SHGCircleDB sHGCircleDB = new SHGCircleDB();
            return sHGCircleDB.getSHGCircleList();
        }


        public string getSHGCircleIDByCircleCode(string strCircleCode)
        {
            SHGCircleDB sHGCircleDB = new SHGCircleDB();
            return sHGCircleDB.getSHGCircleIDByCircleCode(strCircleCode);
        }

        public DataSet getSHGCircles()
        {
            SHGCircleDB sHGCircleDB = new SHGCircleDB();
            return sHGCircleDB.getSHGCircles();
        }
    }
}
