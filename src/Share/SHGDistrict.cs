/*
 * Maintains SHG district records. Insert and update call the setData hook, then validate the first
 * ShgDistrict row so that both its district code and its linked DistrictId are unique, then post
 * through SHGDistrictDB with NEW or MODIFY. Delete flags rows with FillDeleteFlag and posts
 * DELETE, and postAnyWay writes through DataBase without checks. The getters forward to a fresh
 * SHGDistrictDB each time; validate relies on two of them to find which SHG district already owns
 * a code or a DistrictId.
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
    public class SHGDistrict
    {
        /// <summary>
        /// Outcome of the latest insert or update, overwritten on every call and returned directly.
        /// </summary>
        private bool isValidated;

        public SHGDistrict()
        {

        }

        public bool insert(SHGDistrictDS shgDistrictDS, ErrorData errorData)
        {
            this.setData(shgDistrictDS, EntryEnum.NEW);
            // Validation sees the DataSet after setData has run; post is reached only if both
            // uniqueness checks pass.
            isValidated = validate(shgDistrictDS, errorData, EntryEnum.NEW);
            if (isValidated == true)
            {
                SHGDistrictDB shgDistrictDB = new SHGDistrictDB();
                isValidated = shgDistrictDB.post(shgDistrictDS, EntryEnum.NEW);

            }
            return isValidated;
        }

        public bool update(SHGDistrictDS shgDistrictDS, ErrorData errorData)
        {
            this.setData(shgDistrictDS, EntryEnum.NEW);
            isValidated = validate(shgDistrictDS, errorData, EntryEnum.MODIFY);
            if (isValidated == true)
            {
                SHGDistrictDB shgDistrictDB = new SHGDistrictDB();
                isValidated = shgDistrictDB.post(shgDistrictDS, EntryEnum.MODIFY);
            }
            return isValidated;
        }

        public bool delete(SHGDistrictDS shgDistrictDS, ErrorData errorData)
        {
            try
            {
                 // Exceptions here yield false without recording anything in errorData.
                 BusinessRules.BusinessHelper.FillDeleteFlag(shgDistrictDS, "shgDistrict", "ShgDistrictId");
                SHGDistrictDB shgDistrictDB = new SHGDistrictDB();

                return shgDistrictDB.post(shgDistrictDS, EntryEnum.DELETE);
            }
            catch
            {
                return false;
            }
        }

        public bool postAnyWay(SHGDistrictDS shgDistrictDS, EntryEnum entry)
        {
            try
            {
                DataBase dataBase = new DataBase();
                // No validation runs; true means only that postanyway did not throw.
                dataBase.postanyway(shgDistrictDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected virtual void setData(SHGDistrictDS shgDistrictDS, EntryEnum entry)
        {

        }

        /// <summary>
        /// Both checks read Rows[0] and both run even if the first fails, so one save can put
        /// #DUPLICATESHGDISTCODE and #DUPLICATESHGDISTID into errorData together.
        /// </summary>
        private bool validate(SHGDistrictDS ds, ErrorData errorData, EntryEnum entry)
        {
            bool returnValue = true;
            DataRow dr = ds.Tables["ShgDistrict"].Rows[0];

            // Code check: a non-blank DistrictCode already mapped to a different ShgDistrictID is
            // a duplicate; a null or empty lookup result means the code is unused.
            if (dr["DistrictCode"].ToString() != string.Empty)
            {
                string shgDistrictID = getShgDistrictIDByDistrictCode(dr["DistrictCode"].ToString());
                if (shgDistrictID != null && shgDistrictID != string.Empty)
                {
                    if (shgDistrictID != dr["ShgDistrictID"].ToString())
                    {
                        returnValue &= BusinessRules.BusinessHelper.logerror("#DUPLICATESHGDISTCODE", "Duplicate SHG District Code ", errorData);
                    }
                }
            }

            // DistrictId check: each DistrictId may be linked to one SHG district only. For
            // example, DistrictId "4" already used by SHG district "9" fails for any row whose own
            // ID is not "9".
            if (dr["DistrictId"].ToString() != string.Empty)
            {
                string shgDistrictID = getShgDistrictIDByDistrictID(dr["DistrictId"].ToString());
                if (shgDistrictID != null && shgDistrictID != string.Empty)
                {
                    if (shgDistrictID != dr["shgDistrictID"].ToString())
                    {
                        returnValue &= BusinessRules.BusinessHelper.logerror("#DUPLICATESHGDISTID", "Duplicate District [This District Allready Entered] ", errorData);
                    }
                }
            }

            return returnValue;
        }

        public void fillByID(SHGDistrictDS shgDistrictDS, string shgDistrictID)
        {
            SHGDistrictDB shgDistrictDB = new SHGDistrictDB();
            shgDistrictDB.fillByID(shgDistrictDS, shgDistrictID);
        }

        public DataSet getSHGDistrictList()
        {
            SHGDistrictDB shgDBData = new SHGDistrictDB();
            return shgDBData.getSHGDistrictList();
        }


        public string getShgDistrictIDByDistrictCode(string DistrictCode)
        {
            SHGDistrictDB shgDBData = new SHGDistrictDB();
            return shgDBData.getShgDistrictIDByDistrictCode(DistrictCode);
        }

        public string getShgDistrictIDByDistrictID(string DistrictID)
        {
            SHGDistrictDB shgDBData = new SHGDistrictDB();
            return shgDBData.getShgDistrictIDByDistrictID(DistrictID);
        }


        public DataSet getSHGDistricts()
        {
            SHGDistrictDB shgDBData = new SHGDistrictDB();
            return shgDBData.getSHGDistricts();
        }

        public string getDistrictID(string shgDistrictID)
        {
            SHGDistrictDB shgDBData = new SHGDistrictDB();
            return shgDBData.getDistrictID(shgDistrictID);
        }
    }
}
