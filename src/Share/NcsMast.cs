/*
 * Saves NcsMastDS datasets through NcsMastDB and forwards list, report and per-party queries to it
 * unchanged. insert and update run an empty setData and a validate that always returns true, so
 * each reaches post with its EntryEnum. delete flags ncsMast rows by NcsMastID first, and
 * postAnyWay writes through DataAccess.DataBase directly. A new NcsMastDB is created for every
 * call, so no data-access state is kept between them.
 */
using System.Data;
using Common;
using Share.DAL;
using Share.DS;
using BusinessRules;
namespace Share
{
    public class NcsMast
    {
        public NcsMast()
        {

        }

        #region Public Methods

        /// <summary>
        /// Overwritten on each insert or update with that call's post result.
        /// </summary>
        bool isValidated = false;

        public bool insert(NcsMastDS ncsMastDS, Common.ErrorData errorData)
        {
            setData(ncsMastDS, Common.EntryEnum.Insert);
            isValidated = validate(ncsMastDS, errorData, Common.EntryEnum.Insert);
            if (isValidated)
            {
                NcsMastDB NcsMastDB = new NcsMastDB();
                isValidated = NcsMastDB.post(ncsMastDS, Common.EntryEnum.Insert);
            }
            return isValidated;
        }

        public bool update(NcsMastDS ncsMastDS, Common.ErrorData errorData)
        {
            // update passes Insert to setData, which has no effect since setData's body is empty.
            setData(ncsMastDS, Common.EntryEnum.Insert);
            isValidated = validate(ncsMastDS, errorData, Common.EntryEnum.Update);
            if (isValidated)
            {
                NcsMastDB NcsMastDB = new NcsMastDB();
                isValidated = NcsMastDB.post(ncsMastDS, Common.EntryEnum.Update);
            }
            return isValidated;
        }

        public bool delete(NcsMastDS ncsMastDS, Common.ErrorData errorData)
        {
            try
            {
                BusinessHelper.FillDeleteFlag(ncsMastDS, "ncsMast", "NcsMastID");
                NcsMastDB NcsMastDB = new NcsMastDB();
                // Any exception in FillDeleteFlag or post is caught and returned as false.
                return NcsMastDB.post(ncsMastDS, Common.EntryEnum.Delete);
            }
            catch
            {
                return false;
            }
        }
        public bool postAnyWay(NcsMastDS ncsMastDS, Common.EntryEnum entry)
        {
            try
            {
                DataAccess.DataBase db = new DataAccess.DataBase();
                // Returns true once postanyway completes without throwing.
                db.postanyway(ncsMastDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private void setData(NcsMastDS ncsMastDS, Common.EntryEnum entry)
        {
        }

        private bool validate(NcsMastDS ncsMastDS, Common.ErrorData errorData, Common.EntryEnum entry)
        {
            bool valid = true;

            return valid;
        }

        public void fillByID(NcsMastDS ncsMastDS, string ncsMastID)
        {
            NcsMastDB NcsMastDB = new NcsMastDB();
            NcsMastDB.fillByID(ncsMastDS, ncsMastID);
        }

        public DataSet getentityproperty(string ncsMastId)
        {
            NcsMastDB NcsMastDB = new NcsMastDB();
            return NcsMastDB.getentityproperty(ncsMastId);
        }

        public DataSet getNcsMastListByCondi(string filterCondiString)
        {
            NcsMastDB NcsMastDB = new NcsMastDB();
            return NcsMastDB.getNcsMastListByCondi(filterCondiString);
        }

        /// <summary>
        /// Both the condition and the ordering text go to NcsMastDB.getNcsReport as given.
        /// </summary>
        public DataSet getNcsReport(string strCondiString, string orderString)
        {
            NcsMastDB NcsMastDB = new NcsMastDB();
            return NcsMastDB.getNcsReport(strCondiString, orderString);
        }

        public DataSet getNCSQuery( string strPartyMastId)
        {
            NcsMastDB itemUnitdb = new NcsMastDB();
            // The party id alone selects the query result.
            return itemUnitdb.getNCSQuery(strPartyMastId);
            
        }
        #endregion
    }
}
