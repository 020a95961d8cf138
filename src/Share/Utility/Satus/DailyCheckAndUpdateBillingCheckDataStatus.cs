/*
 * Provides the billing-check job's result codes and the check-status codes 01 to 04 and 99.
 * GetDesc looks up result codes in a table that the singleton fills during type initialization.
 * GetCK_STATUSStr turns a check-status code into display text by direct string comparison and does
 * not use the table.
 */
using System;
using System.Linq;

namespace SHARE.Utility.Satus
{
    public class DailyCheckAndUpdateBillingCheckDataStatus
    {
        private static System.Collections.Hashtable DescHashtable = new System.Collections.Hashtable();

        private static DailyCheckAndUpdateBillingCheckDataStatus mDailyCheckAndUpdateBillingCheckDataStatus = new DailyCheckAndUpdateBillingCheckDataStatus();
        private DailyCheckAndUpdateBillingCheckDataStatus()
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

        #region "MethodForCommon"
        /// <summary>
        /// Compares the value with each status code using string value equality, in order. For
        /// example, "03" matches RubberCheck, while "05", an empty string or null match nothing and
        /// return the fallback text without throwing.
        /// </summary>
        public static string GetCK_STATUSStr(string status)
        {
            if (status == HasEncashed)
                return "\uE61D\uE70F瞷";
            else if (status == Stop)
                return "ゎΙ";
            else if (status == RubberCheck)
                return "癶布";
            else if (status == Lost)
                return "本ア";
            else if (status == NotEncash)
                return "ゼ\uE70F瞷 ";
            else
                return "礚戈癟";
        }
        #endregion
        public static string HasEncashed
        {
            get { return "01"; }
        }
        public static string Stop
        {
            get { return "02"; }
        }
        public static string RubberCheck
        {
            get { return "03"; }
        }
        public static string Lost
        {
            get { return "04"; }
        }
        public static string NotEncash
        {
            // Not numerically next after Lost, so code that checks whether a status lies in the
            // range 01 to 04 would not include this value.
            get { return "99"; }
        }
    }
}
