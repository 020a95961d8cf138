/*
 * Saves party head records held in a PartyHeadDS through PartyHeadDB and forwards head and parent
 * list queries to it. insert and update both run setData before an always-true validate and then
 * post. setData fixes Type to 2 on the first PartyMast row and stores SHG-only and empty fields as
 * DBNull. setData is protected virtual, so a derived class can change this preparation for both
 * insert and update.
 */
using System;
using System.Data;
using Common;
using Share.DAL;
using Share.DS;
using BusinessRules;

namespace Share
{
    public class PartyHead
    {
        /// <summary>The head's number series, its PartyMastId and the series' way of numbering (BusinessRules.Party.getPartyHeadProperties).</summary>
        public string noMastId = string.Empty;
        public string partyHeadId = string.Empty;
        public string noGenCode = string.Empty;

        public PartyHead()
        {

        }

        #region Public Methods

        /// <summary>
        /// Overwritten by each insert or update with that call's result.
        /// </summary>
        bool isValidated = false;

        public bool insert(PartyHeadDS partyHeadDS, Common.ErrorData errorData)
        {
            setData(partyHeadDS, Common.EntryEnum.Insert);
            isValidated = validate(partyHeadDS, errorData, Common.EntryEnum.Insert);
            if (isValidated)
            {
                PartyHeadDB partyHeadDB = new PartyHeadDB();
                isValidated = partyHeadDB.post(partyHeadDS, Common.EntryEnum.Insert);
            }
            return isValidated;
        }

        public bool update(PartyHeadDS partyHeadDS, Common.ErrorData errorData)
        {
            setData(partyHeadDS, Common.EntryEnum.Insert);
            isValidated = validate(partyHeadDS, errorData, Common.EntryEnum.Update);
            if (isValidated)
            {
                PartyHeadDB partyHeadDB = new PartyHeadDB();
                isValidated = partyHeadDB.post(partyHeadDS, Common.EntryEnum.Update);
            }
            return isValidated;
        }

        public bool delete(PartyHeadDS partyHeadDS, Common.ErrorData errorData)
        {
            try
            {
                // Flags rows of the PartyMast table keyed by PartyMastId; any exception returns
                // false.
                BusinessHelper.FillDeleteFlag(partyHeadDS, "PartyMast", "PartyMastId");
                PartyHeadDB partyHeadDB = new PartyHeadDB();
                return partyHeadDB.post(partyHeadDS, Common.EntryEnum.Delete);
            }
            catch
            {
                return false;
            }
        }
        public bool postAnyWay(PartyHeadDS partyHeadDS, Common.EntryEnum entry)
        {
            try
            {
                DataAccess.DataBase db = new DataAccess.DataBase();
                db.postanyway(partyHeadDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }
        protected virtual void setData(PartyHeadDS partyHeadDS, Common.EntryEnum entry)
        {
            // Only the first row of PartyMast and of PartyExtra is touched, so both tables need a
            // row.
            DataRow partyMastRow = partyHeadDS.Tables["PartyMast"].Rows[0];
            DataRow partyExtraRow = partyHeadDS.Tables["PartyExtra"].Rows[0];

            partyMastRow["Type"] = 2;
            // A DataRow indexer gives DBNull.Value for an unset column, and its ToString is empty,
            // so a missing OrgTypeId also takes this branch; for example, OrgTypeId DBNull sets
            // AskMem to 0 and ShgPromoterID to DBNull.
            if (partyMastRow["OrgTypeId"] == null || partyMastRow["OrgTypeId"].ToString() != "#SHG")
            {
                partyMastRow["AskMem"] = 0;

                partyExtraRow["ShgPromoterID"] = DBNull.Value;
            }
            // An empty SecId, whether empty text or DBNull, is written back as DBNull.Value.
            if (partyMastRow["SecId"] == null || partyMastRow["SecId"].ToString() == string.Empty)
            {
                partyMastRow["SecId"] = DBNull.Value;
            }
        }

        private bool validate(PartyHeadDS ds, Common.ErrorData errorData, Common.EntryEnum entry)
        {
            bool valid = true;
            // Reading Rows[0] throws IndexOutOfRangeException when PartyMast is empty.
            DataRow partyMastRow = ds.Tables["PartyMast"].Rows[0];
            return valid;
        }

        public void fillByID(PartyHeadDS partyHeadDS, string strPartyMastID)
        {
            PartyHeadDB partyHeadDB = new PartyHeadDB();
            partyHeadDB.fillByID(partyHeadDS, strPartyMastID);
        }

        public DataSet getPartyHeadList()
        {
            PartyHeadDB partyHeadDB = new PartyHeadDB();
            return partyHeadDB.getPartyHeadList();
        }

        /// <summary>
        /// The type value goes to PartyHeadDB.getPartyParentList unchanged.
        /// </summary>
        public DataSet getPartyParentList(int type)
        {
            PartyHeadDB partyHeadDB = new PartyHeadDB();
            return partyHeadDB.getPartyParentList(type);
        }

        public DataSet getPartyHeads()
        {
            PartyHeadDB partyHeadDB = new PartyHeadDB();
            return partyHeadDB.getPartyHeads();
        }

        #endregion
    }
}
