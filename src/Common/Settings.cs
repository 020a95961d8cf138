namespace Common
{
    /// <summary>
    /// The host's settings for the session. The host fills them at log-on; the defaults are those
    /// of SQL Server.
    /// </summary>
    public static class Settings
    {
        public static string dbNoLockString = " WITH (NOLOCK) ";
        public static string dbFuncPfix = "dbo.";
        public static GeneralSetting generalSetting = new GeneralSetting();
        public static CompanyInfo companyInfo = new CompanyInfo();
        public static LocationInfo locationInfo = new LocationInfo();
        public static SoftwareInfo softwareInfo = new SoftwareInfo();
        public static UserInfo userInfo = new UserInfo();
    }

    public class GeneralSetting
    {
        /// <summary>The regional language code written into the K rows, e.g. KN.</summary>
        public string lang = string.Empty;
    }

    public class CompanyInfo
    {
        /// <summary>The PartyMast id of the active branch (party head).</summary>
        public string ActivePHID = string.Empty;
    }

    public class LocationInfo
    {
        /// <summary>Start and end of the financial year, yyyy-MM-dd.</summary>
        public string yearStartDt = string.Empty;
        public string yearEndDt = string.Empty;
    }

    public class SoftwareInfo
    {
        /// <summary>1 when photos and signatures are kept in the main database, 0 when in its _P database.</summary>
        public int IsPDataInSameDB = 1;
    }

    public class UserInfo
    {
        public string userName = string.Empty;
    }
}
