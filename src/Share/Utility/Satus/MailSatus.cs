/*
 * Gives the mail module's Success and Error codes. A private singleton fills a static lookup
 * during type initialization, and GetDesc reads that lookup.
 */
using System;
using System.Linq;

namespace SHARE.Utility.Satus
{
    public class MailSatus
    {
        private static System.Collections.Hashtable DescHashtable = new System.Collections.Hashtable();

        private static MailSatus mMailSatus = new MailSatus();
        private MailSatus()
        {
            DescHashtable.Add(Success, "");
            DescHashtable.Add(Error, "祇ネ岿粇");
        }

        public static string GetDesc(string ErrorCode)
        {
            // Success is stored with empty text, so it cannot be told apart from an unregistered
            // code by its description.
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
