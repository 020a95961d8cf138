/*
 * Saves NcsCropMastDS datasets through NcsCropMastDB and passes crop and unit lookups straight to
 * it. insert and update call setData, whose body is empty, and validate, which always returns
 * true, so every call reaches post with the matching EntryEnum. delete flags rows of the ncsCrop
 * table before posting, and postAnyWay writes through DataAccess.DataBase directly.
 */
using System.Data;
using Common;
using Share.DAL;
using Share.DS;
using BusinessRules;
namespace Share
{
    public class NcsCropMast
    {
        public NcsCropMast()
        {

        }

        #region Public Methods

        /// <summary>
        /// Overwritten on every insert or update, so it holds the latest post result.
        /// </summary>
        bool isValidated = false;
		
        public bool insert(NcsCropMastDS ncsCropMastDS, Common.ErrorData errorData)
        {
            setData(ncsCropMastDS, Common.EntryEnum.Insert);
            isValidated = validate(ncsCropMastDS, errorData, Common.EntryEnum.Insert);
            if (isValidated)
            {
                NcsCropMastDB NcsCropMastDB = new NcsCropMastDB();
                // A false from post becomes the method's result; exceptions from post are not
                // caught.
                isValidated = NcsCropMastDB.post(ncsCropMastDS, Common.EntryEnum.Insert);
            }
            return isValidated;
        }

        public bool update(NcsCropMastDS ncsCropMastDS, Common.ErrorData errorData)
        {
            setData(ncsCropMastDS, Common.EntryEnum.Insert);
            isValidated = validate(ncsCropMastDS, errorData, Common.EntryEnum.Update);
            if (isValidated)
            {
                NcsCropMastDB NcsCropMastDB = new NcsCropMastDB();
                isValidated = NcsCropMastDB.post(ncsCropMastDS, Common.EntryEnum.Update);
            }
            return isValidated;
        }

        public bool delete(NcsCropMastDS ncsCropMastDS, Common.ErrorData errorData)
        {
            try
            {
                // The flagged table is ncsCrop keyed by NcsCropID; any exception in flagging or
                // posting gives false.
                BusinessHelper.FillDeleteFlag(ncsCropMastDS, "ncsCrop", "NcsCropID");
                NcsCropMastDB NcsCropMastDB = new NcsCropMastDB();
                return NcsCropMastDB.post(ncsCropMastDS, Common.EntryEnum.Delete);
            }
            catch
            {
                return false;
            }
        }
        public bool postAnyWay(NcsCropMastDS ncsCropMastDS, Common.EntryEnum entry)
        {
            try
            {
                DataAccess.DataBase db = new DataAccess.DataBase();
                // true means only that postanyway did not throw.
                db.postanyway(ncsCropMastDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private void setData(NcsCropMastDS ncsCropMastDS, Common.EntryEnum entry)
        {
        }

        private bool validate(NcsCropMastDS ncsCropMastDS, Common.ErrorData errorData,  Common.EntryEnum entry)
        {
            bool valid = true;

            return valid;
        }

        public void fillByID(NcsCropMastDS ncsCropMastDS, string ncsCropID)
        {
            NcsCropMastDB NcsCropMastDB = new NcsCropMastDB();
            NcsCropMastDB.fillByID(ncsCropMastDS, ncsCropID);
        }

        public DataSet getentityproperty(string ncscropMastId)
        {
            NcsCropMastDB NcsCropMastDB = new NcsCropMastDB();
            return NcsCropMastDB.getentityproperty(ncscropMastId);    
        }

        public DataSet getNcsCropMastListByCondi(string filterCondiString)
        {
            NcsCropMastDB NcsCropMastDB = new NcsCropMastDB();
            // The crop list comes from NcsCropMastDB.getCropMastListByCondi with the filter passed
            // unchanged.
            return NcsCropMastDB.getCropMastListByCondi(filterCondiString);       
        }
        /// <summary>
        /// Fetch NCS Unit List
        /// </summary>
        /// <returns></returns>
        public DataSet getNcsUnitList()
        {
            // Takes no filter; the whole unit list comes from NcsCropMastDB.
            NcsCropMastDB NcsUnitDB = new NcsCropMastDB();
            return NcsUnitDB.getNcsUnitList();
        }
        /// <summary>
        /// get NCS unit by crop master id
        /// </summary>
        /// <param name="strNcsCropMastID"></param>
        /// <returns></returns>
        public object getncsUnitByCropMastId(string strNcsCropMastID)
        {
            NcsCropMastDB ncsUnitdb = new NcsCropMastDB();
            // The result is typed object, so callers must cast it and handle a null or DBNull
            // value if the query gives one.
            return ncsUnitdb.getncsUnitByCropMastId(strNcsCropMastID);
        }
        #endregion

    }
}
