/*
 * Defines the common result codes and their description texts. The private singleton created
 * during type initialization registers every code property in the static Hashtable. GetDesc then
 * looks a code up and returns an empty string when the code is not registered.
 */
using System;
using System.Linq;

namespace SHARE.Utility.Satus
{
    public class ConmmonStatus
    {
        private static System.Collections.Hashtable DescHashtable = new System.Collections.Hashtable();

        /// <summary>
        /// Declared after DescHashtable so the table already exists when the constructor fills it.
        /// Hashtable.Add throws on a duplicate key, so giving two properties the same code would
        /// make type initialization fail.
        /// </summary>
        private static ConmmonStatus mConmmonStatus = new ConmmonStatus();
        private ConmmonStatus()
        {
            DescHashtable.Add(SUCCESS, "");
            DescHashtable.Add(ERROR, "祇ネ岿粇");
            DescHashtable.Add(FILE_IS_EXIST, "");
            DescHashtable.Add(FILE_NOT_EXIST,"");
            DescHashtable.Add(WRITE_ERRORLOGFILE, "糶\uE5F0LOGFILE");
            DescHashtable.Add(WRITE_ERRORLOGFILE_ALERTMAIL, "糶\uE5F0LOGFILE籔癳牡ボ獺");
            DescHashtable.Add(ALERTMAIL, "癳牡ボ獺");
            DescHashtable.Add(QUEUE_NOT_EXIST, "Queueぃ\uE6D9\uE6C8");

        }

        public static string GetDesc(string ErrorCode)
        {
            // Hashtable.Contains throws for a null key. SUCCESS, FILE_IS_EXIST and FILE_NOT_EXIST
            // map to empty text, so their result looks the same as an unknown code.
            if (!DescHashtable.Contains(ErrorCode))
                return "";
            else
                return DescHashtable[ErrorCode].ToString();
        }

        public static string SUCCESS
        {
            get { return "0000"; }
        }

        public static string ERROR
        {
            get { return "9999"; }
        }

        public static string FILE_IS_EXIST
        {
            get { return "0002"; }
        }

        public static string FILE_NOT_EXIST
        {
            get { return "0003"; }
        }

        public static string WRITE_ERRORLOGFILE
        {
            get { return "0004"; }
        }

        public static string WRITE_ERRORLOGFILE_ALERTMAIL
        {
            get { return "0005"; }
        }

        public static string ALERTMAIL
        {
            get { return "0006"; }
        }

        public static string QUEUE_NOT_EXIST
        {
            get { return "0007"; }
        }
    }
}
