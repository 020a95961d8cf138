/*
 * Holds the daily bank-info job's Success (0000) and Error (9999) codes. A singleton built during
 * type initialization loads both into a static Hashtable, which GetDesc searches.
 */
using System;
using System.Linq;

namespace SHARE.Utility.Satus
{
    public class DailyBankInfoSatus
    {
        private static System.Collections.Hashtable DescHashtable = new System.Collections.Hashtable();

        /// <summary>
        /// The instance only exists to run the constructor. Moving this line above DescHashtable
        /// would make Add run on a null table.
        /// </summary>
        private static DailyBankInfoSatus mDailyBankInfoSatus = new DailyBankInfoSatus();
        private DailyBankInfoSatus()
        {
            DescHashtable.Add(Success, "");
            DescHashtable.Add(Error, "祇ネ岿粇");
        }

        public static string GetDesc(string ErrorCode)
        {
            if (!DescHashtable.Contains(ErrorCode))
                return "";
            else
                return DescHashtable[ErrorCode].ToString();
        }

        public static string Success
        {
            get { return "0000"; }
        }

        public static string Error
        {
            get { return "9999"; }
        }
    }
}
