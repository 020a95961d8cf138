/*
 * Manages the ShgCentre master record. Insert and update run the setData hook, then a
 * duplicate-name check on the first ShgCentre row, and pass the DataSet to SHGCentreDB.post only
 * if that check passes. Delete marks rows through BusinessHelper.FillDeleteFlag and posts with
 * DELETE. postAnyWay skips validation and writes through DataBase directly. The read methods
 * (fetch by ID, list, ID by name) each create a fresh SHGCentreDB and return its result unchanged.
 */
using System.Data;

using Share.DAL;
using Share.DS;
using Common;
using Common.Model;
using DataAccess;

namespace Share
{
    public class SHGCentre
    {
        /// <summary>
        /// Each insert or update call overwrites this value and then returns it, so nothing carries
        /// over between calls.
        /// </summary>
        private bool isValidated;

        public SHGCentre()
        {

        }

        public bool insert(SHGCentreDS shgCentreDS, ErrorData errorData)
        {
            this.setData(shgCentreDS, EntryEnum.NEW);
            // post runs only when validation passes; on failure the reasons are in errorData and
            // nothing is written.
            isValidated = validate(shgCentreDS, errorData, EntryEnum.NEW);
            if (isValidated == true)
            {
                SHGCentreDB shgCentreDB = new SHGCentreDB();
                isValidated = shgCentreDB.post(shgCentreDS, EntryEnum.NEW);

            }
            return isValidated;
        }

        public bool update(SHGCentreDS shgCentreDS, ErrorData errorData)
        {
            this.setData(shgCentreDS, EntryEnum.NEW);
            isValidated = validate(shgCentreDS, errorData, EntryEnum.MODIFY);
            if (isValidated == true)
            {
                SHGCentreDB shgCentreSetting = new SHGCentreDB();
                isValidated = shgCentreSetting.post(shgCentreDS, EntryEnum.MODIFY);
            }
            return isValidated;
        }

        public bool delete(SHGCentreDS shgCentreDS, ErrorData errorData)
        {
            // Any exception from flagging or posting becomes a false return, and nothing is added
            // to errorData.
            try
            {
                BusinessRules.BusinessHelper.FillDeleteFlag(shgCentreDS, "ShgCentre", "ShgCentreId");
                SHGCentreDB shgCentreDB = new SHGCentreDB();

                return shgCentreDB.post(shgCentreDS, EntryEnum.DELETE);
            }
            catch
            {
                return false;
            }
        }

        public bool postAnyWay(SHGCentreDS shgCentreDS, EntryEnum entry)
        {
            try
            {
                DataBase dataBase = new DataBase();
                // Uses the caller's entry type with no validation; true only means postanyway did
                // not throw.
                dataBase.postanyway(shgCentreDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected virtual void setData(SHGCentreDS shgCentreDS, EntryEnum entry)
        {

        }

        /// <summary>
        /// Checks only Rows[0], so an empty ShgCentre table raises an index error. A name lookup
        /// that returns another record's ID counts as a duplicate: saving centre "5" as "North"
        /// when "North" belongs to "3" logs #DUPLICATENAME, while re-saving centre "3" unchanged
        /// passes.
        /// </summary>
        private bool validate(SHGCentreDS ds, ErrorData errorData, EntryEnum entry)
        {
            bool returnValue = true;

            DataRow dr = ds.Tables["ShgCentre"].Rows[0];

            if (dr["Name"].ToString() != string.Empty)
            {
                string name = getSHGCenterIDByName(dr["name"].ToString());
                if (name != null && name != string.Empty)
                {
                    if (name != dr["SHGCentreID"].ToString())
                    {
                        returnValue &= BusinessRules.BusinessHelper.logerror("#DUPLICATENAME", "Duplicate Center Name ", errorData);
                    }
                }
            }

            return returnValue;
        }

        public void fillByID(SHGCentreDS shgCentreDS, string ShgCentreID)
        {
            SHGCentreDB shgCentreDB = new SHGCentreDB();
            shgCentreDB.fillByID(shgCentreDS, ShgCentreID);
        }

        public DataSet getShgCentreList()
        {
            SHGCentreDB shgCentreDB = new SHGCentreDB();
            return shgCentreDB.getShgCentreList();
        }


        public string getSHGCenterIDByName(string name)
        {
            SHGCentreDB shgCentreDB = new SHGCentreDB();
            return shgCentreDB.getSHGCenterIDByName(name);
        }
    }
}
