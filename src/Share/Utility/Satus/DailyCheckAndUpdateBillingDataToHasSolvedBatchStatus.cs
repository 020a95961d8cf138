/*
 * Supplies result codes for the job that marks billing data as solved, plus a copy of the
 * check-status codes and their display text. GetDesc reads a static table that is filled once when
 * the private singleton is built. GetCK_STATUSStr compares against the status constants of
 * DailyCheckAndUpdateBillingCheckDataStatus, not against this class's own constants.
 */
using System;
using System.Linq;

namespace SHARE.Utility.Satus
{
    public class DailyCheckAndUpdateBillingDataToHasSolvedBatchStatus
    {
        private static System.Collections.Hashtable DescHashtable = new System.Collections.Hashtable();

        private static DailyCheckAndUpdateBillingDataToHasSolvedBatchStatus mDailyCheckAndUpdateBillingDataToHasSolvedBatchStatus = new DailyCheckAndUpdateBillingDataToHasSolvedBatchStatus();
        private DailyCheckAndUpdateBillingDataToHasSolvedBatchStatus()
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
        /// The results match this class's constants only while both classes keep the same values.
        /// Changing HasEncashed here to "05" would not change this method, which would still map
        /// "01" to the encashed text and "05" to the fallback.
        /// </summary>
        public static string GetCK_STATUSStr(string status)
        {
            if (status == DailyCheckAndUpdateBillingCheckDataStatus.HasEncashed)
                return "\uE61D\uE70F瞷";
            else if (status == DailyCheckAndUpdateBillingCheckDataStatus.Stop)
                return "ゎΙ";
            else if (status == DailyCheckAndUpdateBillingCheckDataStatus.RubberCheck)
                return "癶布";
            else if (status == DailyCheckAndUpdateBillingCheckDataStatus.Lost)
                return "本ア";
            else if (status == DailyCheckAndUpdateBillingCheckDataStatus.NotEncash)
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
            get { return "99"; }
        }
    }
}
