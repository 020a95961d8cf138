/*
 * Maintains SHG taluk records. Insert and update run setData, then validate the first ShgTaluk
 * row: its taluk code must be unique within its SHG district, and its TalukId may be linked to one
 * SHG taluk only. The row is then posted through SHGTalukDB. Delete flags rows with FillDeleteFlag
 * and posts DELETE, and postAnyWay writes through DataBase with no checks. The remaining methods
 * forward lookups to a new SHGTalukDB, including lookups by SHG district and by a caller-built
 * filter.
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
    public class SHGTaluk 
    {
        /// <summary>
        /// Outcome of the latest insert or update, overwritten by each call.
        /// </summary>
        private bool isValidated;

        public SHGTaluk()
        {

        }

        public bool insert(SHGTalukDS shgTalukDS, ErrorData errorData)
        {
            this.setData(shgTalukDS, EntryEnum.NEW);
            isValidated = validate(shgTalukDS, errorData, EntryEnum.NEW);
            // Posting is skipped when either duplicate check logs an error.
            if (isValidated == true)
            {
                SHGTalukDB shgTalukDB = new SHGTalukDB();
                isValidated = shgTalukDB.post(shgTalukDS, EntryEnum.NEW);

            }
            return isValidated;
        }

        public bool update(SHGTalukDS shgTalukDS, ErrorData errorData)
        {
            this.setData(shgTalukDS, EntryEnum.NEW);
            isValidated = validate(shgTalukDS, errorData, EntryEnum.MODIFY);
            if (isValidated == true)
            {
                SHGTalukDB shgTalukDB = new SHGTalukDB();
                isValidated = shgTalukDB.post(shgTalukDS, EntryEnum.MODIFY);

            }
            return isValidated;
        }

        public bool delete(SHGTalukDS shgTalukDS, ErrorData errorData)
        {
            try
            {
                // Exceptions from flagging or posting return false and add nothing to errorData.
                BusinessRules.BusinessHelper.FillDeleteFlag(shgTalukDS, "shgTaluk", "ShgTalukId");
                SHGTalukDB shgTalukDB = new SHGTalukDB();

                return shgTalukDB.post(shgTalukDS, EntryEnum.DELETE);
            }
            catch
            {
                return false;
            }
        }

        public bool postAnyWay(SHGTalukDS shgTalukDS, EntryEnum entry)
        {
            try
            {
                DataBase dataBase = new DataBase();
                // Writes with the caller's entry type and no validation; true only means
                // postanyway did not throw.
                dataBase.postanyway(shgTalukDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected virtual void setData(SHGTalukDS shgTalukDS, EntryEnum entry)
        {

        }

        /// <summary>
        /// Both checks read Rows[0] and both always run, so one save can log both duplicate errors.
        /// </summary>
        private bool validate(SHGTalukDS ds, ErrorData errorData, EntryEnum entry)
        {
            bool returnValue = true;
            DataRow dr = ds.Tables["ShgTaluk"].Rows[0];

            if (dr["talukCode"].ToString() != string.Empty)
            {
                // The code lookup is scoped by the row's SHGDISTRICTID, so the same taluk code may
                // exist under different districts. For example, code "T1" in district "2"
                // returning taluk "8" fails unless this row is taluk "8".
                string shgTalukID = getShgTalukIDByTalukcode(dr["TalukCode"].ToString(), dr["SHGDISTRICTID"].ToString());
                if (shgTalukID != null && shgTalukID != string.Empty)
                {
                    if (shgTalukID != dr["ShgTalukID"].ToString())
                    {
                        returnValue &= BusinessRules.BusinessHelper.logerror("#DUPLICATESHGTALUKCODE", "Duplicate SHG Taluk Code ", errorData);
                    }
                }
            }

            // TalukId must be non-blank to be checked; a match owned by another SHG taluk logs
            // #DUPLICATESHGTALUKID.
            if (dr["TalukId"] != null && dr["TalukId"].ToString() != string.Empty)
            {
                string shgTalukID = getShgTalukIDByTalukId(dr["TalukId"].ToString());
                if (shgTalukID != null && shgTalukID != string.Empty)
                {
                    if (shgTalukID != dr["shgTalukID"].ToString())
                    {
                        returnValue &= BusinessRules.BusinessHelper.logerror("#DUPLICATESHGTALUKID", "Duplicate Taluk [ this Taluk Allready Selected ] ", errorData);
                    }
                }
            }

            return returnValue;
        }

        public void fillByID(SHGTalukDS shgTalukDS, string shgTalukID)
        {
            SHGTalukDB shgTalukDB = new SHGTalukDB();
            shgTalukDB.fillByID(shgTalukDS, shgTalukID);
        }

        public DataSet getShgTalukList()
        {
            SHGTalukDB shgTalukDB = new SHGTalukDB();
            return shgTalukDB.getShgTalukList();
        }

        public DataSet getShgTalukListByShgDistricrId(string strShgDistrictId)
        {
            SHGTalukDB shgTalukDB = new SHGTalukDB();
            return shgTalukDB.getShgTalukListByShgDistricrId(strShgDistrictId);
        }      

        public string getShgTalukIDByTalukcode(string talukCode,string strShgDistrictId)
        {
            SHGTalukDB shgTalukDB = new SHGTalukDB();
            return shgTalukDB.getShgTalukIDByTalukcode(talukCode, strShgDistrictId);
        }

        public string getShgTalukIDByTalukId(string talukId)
        {
            SHGTalukDB shgTalukDB = new SHGTalukDB();
            return shgTalukDB.getShgTalukIDByTalukId(talukId);
        }

        public DataSet getSHGTaluks(string filterConditions)
        {
            SHGTalukDB shgTalukDB = new SHGTalukDB();
            // filterConditions is passed as-is to SHGTalukDB.getSHGTaluks, so it must follow
            // whatever format that method expects.
            return shgTalukDB.getSHGTaluks(filterConditions);
        }

        public string getTalukId(string shgTalukId)
        {
            SHGTalukDB shgTalukDB = new SHGTalukDB();
            return shgTalukDB.getTalukId(shgTalukId);
        }

    }
}
