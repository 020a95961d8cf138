/*
 * Saves MeetingMastDS datasets through MeetingMastDB after stamping the meeting's number-series
 * fields, and passes read queries straight to MeetingMastDB. insert and update both run setData
 * first. setData fixes the NomastId and takes NoEntryType from the number configuration for the
 * meeting date. validate always returns true, so post runs unless setData throws.
 */
using System;
using System.Data;
using Common;
using Share.DAL;
using Share.DS;
using BusinessRules;
using SmUtils;

namespace Share
{
    public class MeetingMast
    {
        public MeetingMast()
        {

        }

        #region Public Methods

        /// <summary>
        /// Overwritten by each insert or update, holding the latest result.
        /// </summary>
        bool isValidated = false;
		
        public bool insert(MeetingMastDS meetingMastDS, Common.ErrorData errorData)
        {
            // Any exception from setData, such as an unparseable Dt, is not caught here and
            // reaches the caller.
            setData(meetingMastDS, Common.EntryEnum.Insert);
            isValidated = validate(meetingMastDS, errorData,Common.EntryEnum.Insert);
            if (isValidated)
            {
                MeetingMastDB meetingMastDB = new MeetingMastDB();
                isValidated = meetingMastDB.post(meetingMastDS, Common.EntryEnum.Insert);
            }
            return isValidated;
        }

        public bool update(MeetingMastDS meetingMastDS, Common.ErrorData errorData)
        {
            setData(meetingMastDS, Common.EntryEnum.Insert);
            isValidated = validate(meetingMastDS, errorData,Common.EntryEnum.Update);
            if (isValidated)
            {
                MeetingMastDB meetingMastDB = new MeetingMastDB();
                isValidated = meetingMastDB.post(meetingMastDS, Common.EntryEnum.Update);
            }
            return isValidated;
        }

        public bool delete(MeetingMastDS meetingMastDS, Common.ErrorData errorData)
        {
            try
            {
                // Flags MeetingMast rows keyed by MeetingMastID, and any exception yields false.
                BusinessHelper.FillDeleteFlag(meetingMastDS, "MeetingMast", "MeetingMastID");
                MeetingMastDB meetingMastDB = new MeetingMastDB();
                return meetingMastDB.post(meetingMastDS, Common.EntryEnum.Delete);
            }
            catch 
            {
                return false;
            }
        }
        public bool postAnyWay(MeetingMastDS meetingMastDS, Common.EntryEnum entry)
        {
            try
            {
                DataAccess.DataBase db = new DataAccess.DataBase();
                db.postanyway(meetingMastDS, entry);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private void setData(MeetingMastDS meetingMastDS, Common.EntryEnum entry)
        {
            // Works on the first MeetingMast row only, so the table needs at least one row.
            DataRow row = meetingMastDS.Tables["MeetingMast"].Rows[0];
            row["NomastId"] = "#NMT89";
            // DateTime.Parse uses the current culture; a DBNull Dt turns into an empty string and
            // throws FormatException.
            DateTime dt = DateTime.Parse(row["Dt"].ToString());
            Nomast Nomast = new Nomast();
            Common.Model.Number numberModel ;
            // The configuration is looked up with the same code just written to NomastId and the
            // meeting date, so NoEntryType comes from that code's configuration for this date.
            numberModel = Nomast.getNoConfig("#NMT89", dt);
            row["NoEntryType"] = numberModel.noEntryType;
        }

        private bool validate(MeetingMastDS meetingMastDS, Common.ErrorData errorData, Common.EntryEnum entry)
        {
            bool valid = true;

            return valid;
        }

        public void fillByID(MeetingMastDS meetingMastDS, string meetingMastId)
        {
            MeetingMastDB meetingMastDB = new MeetingMastDB();
            meetingMastDB.fillByID(meetingMastDS, meetingMastId);
        }

        public DataSet getentityproperty(string meetingMastId)
        {
            MeetingMastDB meetingMastDB = new MeetingMastDB();
            return meetingMastDB.getentityproperty(meetingMastId);    
        }

        public DataSet getMeetingMastListByCondi(string filterCondiString)
        {
            MeetingMastDB meetingMastDB = new MeetingMastDB();
            return meetingMastDB.getMeetingMastListByCondi(filterCondiString);       
        }

        public DataSet getNoAndNameListByMeetingMastID(string meetingMastId)
        {
            MeetingMastDB meetingMastDB = new MeetingMastDB();
            return meetingMastDB.getNoAndNameListByMeetingMastID(meetingMastId);    
        }

        public DataSet getMeetingMastStatusByMeetingMastId(string meetingmastid)
        {
            MeetingMastDB meetingmastDB = new MeetingMastDB();
            // Quotes are doubled and null becomes empty, so an ID of a'b gives
            // Meetingmast.Meetingmastid ='a''b'.
            return meetingmastDB.getMeetingMastStatusByCondi("Meetingmast.Meetingmastid ='" + (meetingmastid ?? string.Empty).Replace("'", "''") + "'");
        }

        #endregion
    }
}
