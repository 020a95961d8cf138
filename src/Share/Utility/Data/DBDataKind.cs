/*
 * Exposes three-digit string codes naming four data kinds: integer, date-time, string and long.
 */
namespace SHARE.Utility.Data
{
    public class DBDataKind
    {
        public DBDataKind()
        {

        }

        public static string  INT = "001";
        public static string  DATETIME  = "002";
        public static string  STRING   = "003";
        public static string  LONG    = "004";
    }
}
