/*
 * Saves NcsRateDS datasets through NcsRateDB, forwards list lookups, and returns a crop's NCS rate
 * for a given date. insert and update run an empty setData and a validate that always returns
 * true, then post with the matching EntryEnum. delete flags rows of ncsRateMast by NcsRateMastID
 * before posting.
 */
using System.Data;
using Common;
using Share.DAL;
using Share.DS;
using BusinessRules;
using SmUtils;

namespace Share
{
    public class NcsRate
    {
        public NcsRate()
        {

        }

        #region Public Methods


        /// <summary>
        /// Holds the post result of the most recent insert or update on this instance.
        /// </summary>
        bool isValidated = false;

        public bool insert(NcsRateDS ncsRateDS, Common.ErrorData errorData)
        {
            setData(ncsRateDS, Common.EntryEnum.Insert);
            isValidated = validate(ncsRateDS, errorData, Common.EntryEnum.Insert);
            if (isValidated)
            {
                NcsRateDB NcsRateDB = new NcsRateDB();
                // post's result becomes the method result, and exceptions from it are not caught.
                isValidated = NcsRateDB.post(ncsRateDS, Common.EntryEnum.Insert);
            }
            return isValidated;
        }

        public bool update(NcsRateDS ncsRateDS, Common.ErrorData errorData)
        {
            setData(ncsRateDS, Common.EntryEnum.Insert);
            isValidated = validate(ncsRateDS, errorData, Common.EntryEnum.Update);
            if (isValidated)
            {
                NcsRateDB NcsRateDB = new NcsRateDB();
                isValidated = NcsRateDB.post(ncsRateDS, Common.EntryEnum.Update);
            }
            return isValidated;
        }

        public bool delete(NcsRateDS ncsRateDS, Common.ErrorData errorData)
        {
            try
            {
                // An exception in flagging or posting is caught and returned as false.
                BusinessHelper.FillDeleteFlag(ncsRateDS, "ncsRateMast", "NcsRateMastID");
                NcsRateDB NcsRateDB = new NcsRateDB();
                return NcsRateDB.post(ncsRateDS, Common.EntryEnum.Delete);
            }
            catch
            {
                return false;
            }
        }
        public bool postAnyWay(NcsRateDS ncsRateDS, Common.EntryEnum entry)
        {
            try
            {
                DataAccess.DataBase db = new DataAccess.DataBase();
                // true means only that postanyway returned without throwing.
                db.postanyway(ncsRateDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private void setData(NcsRateDS ncsRateDS, Common.EntryEnum entry)
        {
        }

        private bool validate(NcsRateDS ncsRateDS, Common.ErrorData errorData, Common.EntryEnum entry)
        {
            bool valid = true;

            return valid;
        }

        public void fillByID(NcsRateDS ncsRateDS, string ncsRateMastID)
        {
            NcsRateDB NcsRateDB = new NcsRateDB();
            NcsRateDB.fillByID(ncsRateDS, ncsRateMastID);
        }

        public DataSet getentityproperty(string ncsRateMastId)
        {
            NcsRateDB NcsRateDB = new NcsRateDB();
            return NcsRateDB.getentityproperty(ncsRateMastId);
        }

        public DataSet getNcsRateMastListByCondi(string filterCondiString)
        {
            NcsRateDB ncsRateDB = new NcsRateDB();
            // The filter string is passed to NcsRateDB unchanged.
            return ncsRateDB.getNcsRateMastListByCondi(filterCondiString);
        }

        /// <summary>
        /// The first argument is a crop master id; it and the date string go to NcsRateDB
        /// unchanged, and the decimal comes back as is.
        /// </summary>
        public decimal getNcsItemRatebyItmastid(string strNcsCropMastId, string strDt)
        {
            NcsRateDB NcsRateDB = new NcsRateDB();
            return NcsRateDB.getNcsItemRatebyItmastid(strNcsCropMastId,strDt);
        }

        #endregion
    }
}
