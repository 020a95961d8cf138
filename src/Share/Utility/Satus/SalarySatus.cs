/*
 * Defines the salary module's result codes, their descriptions and three log-kind labels. A
 * private singleton created during type initialization registers codes in a static Hashtable, and
 * GetDescStr looks them up, returning an empty string for unknown codes. Every registered failure
 * code shares the same description text.
 */
using System;
using System.Linq;

namespace SHARE.Utility.Satus
{
    public class SalarySatus
    {
        private static System.Collections.Hashtable DescHashtable = new System.Collections.Hashtable();
        /// <summary>
        /// Must come after DescHashtable. Static initializers run in order, so the table is created
        /// before this constructor adds codes to it.
        /// </summary>
        private static SalarySatus mSalarySatus = new SalarySatus();
        private SalarySatus()
        {
            DescHashtable.Add(Success, "");
            // Error and every failure code below get identical text, so the description cannot
            // tell the failures apart and callers must compare the code itself.
            DescHashtable.Add(Error, "琩礚戈\uE19D");
            DescHashtable.Add(NOAnyRecord, "琩礚戈\uE19D");
            DescHashtable.Add(GenSummaryObjectFromXMLStringError, "琩礚戈\uE19D");
            DescHashtable.Add(DatabaseError, "琩礚戈\uE19D");
            DescHashtable.Add(InitSummaryRecordError, "琩礚戈\uE19D");
            DescHashtable.Add(ShowTitleError, "琩礚戈\uE19D");
            DescHashtable.Add(ShowContentError, "琩礚戈\uE19D");
            DescHashtable.Add(GetSummaryPIDDataMissing, "琩礚戈\uE19D");
            DescHashtable.Add(GetSummaryStartDateDataMissing, "琩礚戈\uE19D");
            DescHashtable.Add(GetSummaryEndDateDataMissing, "琩礚戈\uE19D");
            DescHashtable.Add(GetDetailPIDDataMissing, "琩礚戈\uE19D");
        }
        /// <summary>
        /// Hashtable.Contains rejects a null key with an exception. For example, "0002" returns the
        /// shared failure text and "0000" returns an empty string.
        /// </summary>
        public static string GetDescStr(string ErrorCode)
        {
            if (!DescHashtable.Contains(ErrorCode))
                return "";
            else
                return DescHashtable[ErrorCode].ToString();
        }

        public static string GetDetailPIDDataMissing
        {
            get { return "0010"; }
        }
        public static string GetSummaryEndDateDataMissing
        {
            get { return "0009"; }
        }
        public static string GetSummaryStartDateDataMissing
        {
            get { return "0008"; }
        }
        public static string GetSummaryPIDDataMissing
        {
            get { return "0007"; }
        }
        public static string ShowNoteError
        {
            get { return "0006"; }
        }
        public static string ShowContentError
        {
            get { return "0005"; }
        }
        public static string ShowTitleError
        {
            get { return "0004"; }
        }
        public static string InitSummaryRecordError
        {
            get { return "0003"; }
        }




        public static string DatabaseError
        {
            get { return "0002"; }
        }
        public static string GenSummaryObjectFromXMLStringError
        {
            get { return "0001"; }
        }
        public static string Success
        {
            get { return "0000"; }
        }
        public static string Error
        {
            get { return "9999"; }
        }
        public static string NOAnyRecord
        {
            // Unlike the other codes it has a letter prefix and five characters, so it cannot
            // equal any four-digit code in this class.
            get { return "E0001"; }
        }



        /// <summary>
        /// These are plain mutable fields, not getters like the codes, so their values are set once
        /// at type initialization and any code can reassign them.
        /// </summary>
        public static string KIND_INFO = "INFO";
        public static string KIND_PROGRAMERROR = "PROGRAMERROR";
        public static string KIND_SQL = "SQL";


    }
}
