/*
 * Handles SHG promoter records with the same insert, update and delete sequence as the other SHG
 * masters: the setData hook, then validate, then SHGPromoterDB.post with NEW, MODIFY or DELETE.
 * Because validate returns true with no conditions, insert and update succeed or fail on post
 * alone. Lists, fetch-by-ID and the isOwn lookup are forwarded to a new SHGPromoterDB.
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
    public class SHGPromoter
    {
        /// <summary>
        /// Result of the latest insert or update; each call resets it.
        /// </summary>
        private bool isValidated;

        public SHGPromoter()
        {

        }

        public bool insert(SHGPromoterDS shgPromotorDS, ErrorData errorData)
        {
            // setData is protected virtual with an empty body, so only a subclass override changes
            // the DataSet before posting.
            this.setData(shgPromotorDS, EntryEnum.NEW);
            isValidated = validate(shgPromotorDS, errorData, EntryEnum.NEW);
            if (isValidated == true)
            {
                SHGPromoterDB shgPromotorDB = new SHGPromoterDB();
                isValidated = shgPromotorDB.post(shgPromotorDS, EntryEnum.NEW);
            }
            return isValidated;
        }

        public bool update(SHGPromoterDS shgPromotorDS, ErrorData errorData)
        {
            this.setData(shgPromotorDS, EntryEnum.NEW);
            isValidated = validate(shgPromotorDS, errorData, EntryEnum.MODIFY);
            if (isValidated == true)
            {
                SHGPromoterDB shgPromotorDB = new SHGPromoterDB();
                isValidated = shgPromotorDB.post(shgPromotorDS, EntryEnum.MODIFY);
            }
            return isValidated;
        }

        public bool delete(SHGPromoterDS shgPromotorDS, ErrorData errorData)
        {
            try
            {
                 // Marks the rows for deletion by ShgPromoterId before posting; an exception in
                 // either step returns false.
                 BusinessRules.BusinessHelper.FillDeleteFlag(shgPromotorDS, "ShgPromoter", "ShgPromoterId");
                SHGPromoterDB shgPromotorDB = new SHGPromoterDB();
                return shgPromotorDB.post(shgPromotorDS, EntryEnum.DELETE);
            }
            catch
            {
                return false;
            }
        }

        public bool postAnyWay(SHGPromoterDS shgPromotorDS, EntryEnum entry)
        {
            try
            {
                // Bypasses validate and the SHGPromoterDB layer and posts with the caller's entry
                // type; true only means no exception was thrown.
                DataBase dataBase = new DataBase();
                dataBase.postanyway(shgPromotorDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected virtual void setData(SHGPromoterDS shgPromotorDS, EntryEnum entry)
        {

        }

        private bool validate(SHGPromoterDS ds, ErrorData errorData, EntryEnum entry)
        {
            bool returnValue = true;
            return returnValue;
        }

        public void fillByID(SHGPromoterDS shgPromoterDS, string shgPromoterID)
        {
            SHGPromoterDB shgPromoterDB = new SHGPromoterDB();
            shgPromoterDB.fillByID(shgPromoterDS, shgPromoterID);
        }

        public DataSet getSHGPromotorList(int type)
        {
            SHGPromoterDB shgPromoterDB = new SHGPromoterDB();
            // The type argument goes unchanged to SHGPromoterDB.getSHGPromoterList, which decides
            // what it selects.
            return shgPromoterDB.getSHGPromoterList(type);
        }

        public DataSet getSHGPromoters()
        {
            SHGPromoterDB shgPromoterDB = new SHGPromoterDB();
            return shgPromoterDB.getSHGPromoters();
        }

        public int getIsOwn(string shgPromoterId)
        {
            SHGPromoterDB shgPromoterDB = new SHGPromoterDB();
            return shgPromoterDB.getIsOwn(shgPromoterId);
        }
    }
}
