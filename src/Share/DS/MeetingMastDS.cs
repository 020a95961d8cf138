/*
 * Builds a DataSet holding three tables from Schema, followed by the logmast table from
 * Common.Schema.
 */
using System.Data;


namespace Share.DS
{
    public class MeetingMastDS : DataSet
    {
        /// <summary>
        /// The constructor does not read these constants; they are exposed as strings for callers.
        /// </summary>
        public const string MEETINGMAST_TABLE = "MeetingMast";
        public const string MEETINGMASTID_FIELD = "MeetingMastID";
        public const string MEETINGDET_TABLE = "MeetingDet";
        public const string MEETINGRES_TABLE = "MeetingRes";

        public MeetingMastDS()
        {
            Schema mast = new Schema();
            this.Tables.Add(mast.meetingMast());
            this.Tables.Add(mast.meetingDet());
            this.Tables.Add(mast.meetingRes());
            Common.Schema cmnSchema = new Common.Schema();
            this.Tables.Add(cmnSchema.logmast());
        }
    }
}
