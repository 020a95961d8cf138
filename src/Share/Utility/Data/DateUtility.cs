using System;

namespace SHARE.Utility.Data
{
    /// <summary>
    /// ********************************
    /// 專門處理日期格式的類別
    /// 民國日期字串: yyy/MM/dd
    /// 西元日期字串: yyyy/MM/dd
    /// 民國日期數字: yyyMMdd
    /// 西元日期數字: yyyyMMdd
    /// 民國日期長度區分: 2-3 ; 西元日期長度區分: 4
    /// 年/月/日 每個單位位數區分: 1-2位
    /// ********************************
    /// </summary>
    public class DateUtility
    {
        /// <summary>
        /// 取得現在時間
        /// </summary>
        /// <returns></returns>
        public static string getNowTime(){
            DateTime dt = DateTime.Now;
            string format = "HHmmss";
            return dt.ToString(format);
        }


        /// <summary>
        /// 取得現在年月日
        /// </summary>
        /// <returns></returns>
        public static string getNowDate()
        {
            DateTime dt = DateTime.Now;
            string format = "yyyyMMdd";
            return dt.ToString(format);
        }
        /// <summary>
        /// 取得現在時間
        /// </summary>
        /// <returns></returns>
        public static string getNow()
        {
            DateTime dt = DateTime.Now;
            string format = "yyyy/M/d H:mm:ss";
            return dt.ToString(format);
        }

        /// <summary>
        /// 日期比較
        /// </summary>
        /// <param name="sDate1">sDate1</param>
        /// <param name="sDate2">sDate2</param>
        /// <returns>0: equals, 1: sDate1大於sDate2, -1: sDate1小於sDate2 </returns>
        public static int DateCompare(string sDate1, string sDate2)
        {
            string sNDate1 = getDateNoDelimiter(sDate1);
            string sNDate2 = getDateNoDelimiter(sDate2);
            DateTime dt1 = Str2DateTime(sNDate1);
            DateTime dt2 = Str2DateTime(sNDate2);
            return dt1.CompareTo(dt2);
        }

        /// <summary>
        /// 日期相加
        /// </summary>
        /// <param name="sInDate">輸入的日期字串:yyy/MM/dd,yyyy/MM/dd,yyyMMdd,yyyyMMdd</param>
        /// <param name="iDays">相加天數</param>
        /// <returns></returns>
        public static string DateAdd(string sInDate, int iDays)
        {
            string sOutDate = null;
            //先由日期字串取得分隔符號 0表示此字串無分隔字元 
            char cDelimiter = getDelimiter(sInDate);

            //取得年度的長度
            int yearLen = getYearLen(sInDate);

            //先將輸入字串格式化為yyyyMMdd
            string sNTWDate = getDateNoDelimiter(sInDate);

            DateTime dt = Str2DateTime(sNTWDate);
            DateTime dtResult = dt.AddDays(iDays);
            if (cDelimiter == 0)
                sOutDate = DateTime2Str(dtResult, yearLen, 2, (char)0);
            else
                sOutDate = DateTime2Str(dtResult, yearLen, 1, cDelimiter);

            return sOutDate;
        }

        /// <summary>
        /// 日期格式化，僅此version無年度長度的參數，將格式化成輸入的年度長度
        /// </summary>
        /// <param name="sInDate">輸入的日期字串:yyyy/MM/dd/,yyyMMdd,yyyyMMdd</param>
        /// <returns>格式化過後的日期字串</returns>
        public static string DateFormat(string sInDate)
        {
            return DateFormat(sInDate, (char)0);
        }

        /// <summary>
        /// 日期格式化，僅此version無年度長度的參數，將格式化成輸入的年度長度
        /// </summary>
        /// <param name="sInDate">輸入的日期字串:yyyy/MM/dd/,yyyMMdd,yyyyMMdd</param>
        /// <param name="cDelimiter">格式化的分隔符號</param>
        /// <returns>格式化過後的日期字串</returns>
        public static string DateFormat(string sInDate, char cDelimiter)
        {
            int yearLen = getYearLen(sInDate);

            int monthLen = 1;

            if(cDelimiter==(char)0)
            {
                monthLen = 2;
                if (yearLen <= 2)
                    yearLen = 2;
            }
            return DateConvert(0, sInDate, yearLen, monthLen, cDelimiter);
        }

        /// <summary>
        /// 日期格式化，僅此version無分隔符號的參數，將格式化成輸入的分隔符號
        /// </summary>
        /// <param name="sInDate">输入的日期字串:yyyy/MM/dd/,yyyy/M/d,yyyMMdd,yyyyMMdd</param>
        /// <param name="iYearLen">格式化的年度長度</param>
        /// <returns>格式化過後的日期字串</returns>
        public static string DateFormat(string sInDate, int iYearLen)
        {
            return DateFormat(sInDate, iYearLen, (char)0);
        }

        /// <summary>
        /// 將日期格式化
        /// </summary>
        /// <param name="sInDate">输入的日期字串:yyyy/MM/dd/,yyyy/M/d,yyyMMdd,yyyyMMdd</param>
        /// <param name="iYearLen">格式化的年度長度</param>
        /// <param name="cDelimiter">格式化的分隔符號</param>
        /// <returns>格式化過後的日期字串</returns>
        public static string DateFormat(string sInDate, int iYearLen, char cDelimiter)
        {
            int monthLen = 1;
            if (cDelimiter == (char)0)
            {
                monthLen = 2;
            }
            return DateConvert(0, sInDate, iYearLen, monthLen, cDelimiter);
        }

        /// <summary>
        /// 将民国日期轉為西元日期，无分隔符号
        /// </summary>
        /// <param name="sInDate">输入的民国日期:099/04/13,99/04/13,0990413,990413</param>
        /// <returns>西元日期：20100413</returns>
        public static string CNS2GRE(string sInDate)
        {
            return DateConvert(2, sInDate, 4, 2, (char)0);
        }

        /// <summary>
        /// 將西元日期轉為民國日期，无分隔符号
        /// </summary>
        /// <param name="sInDate">輸入的西元日期:2010/4/13, 20100413</param>
        /// <returns>輸出的民國日期:0990413</returns>
        public static string GRE2CNS(string sInDate)
        {
            return DateConvert(1, sInDate, 3, 2, (char)0);
        }

        /// <summary>
        /// 將民國日期轉為西元日期
        /// </summary>
        /// <param name="sInDate">输入的民国日期:099/04/13,99/04/13,0990413,990413</param>
        /// <param name="cDelimiter">輸出的西元日期分隔符號</param>
        /// <returns>西元日期：2010/4/13</returns>
        public static string CNS2GRE(string sInDate, char cDelimiter)
        {
            return DateConvert(2, sInDate, 4, 1, cDelimiter);
        }

        /// <summary>
        /// 將西元日期轉為民國日期
        /// </summary>
        /// <param name="sInDate">輸入的西元日期:2010/4/13, 20100413</param>
        /// <param name="cDelimiter">輸出的民國日期分隔符號</param>
        /// <returns>輸出的民國日期:099/4/13</returns>
        public static string GRE2CNS(string sInDate, char cDelimiter)
        {
            return DateConvert(1, sInDate, 3, 1, cDelimiter);
        }

        /// <summary>
        /// 將民國日期轉為西元日期
        /// </summary>
        /// <param name="sInDate">输入的民国日期:099/04/13,99/04/13,0990413,990413</param>
        /// <param name="yearLen">輸出西元日期年度長度</param>
        /// <returns>西元日期：20100413</returns>
        public static string CNS2GRE(string sInDate, int yearLen)
        {
            return DateConvert(2, sInDate, yearLen, 2, (char)0);
        }

        /// <summary>
        /// 將西元日期轉為民國日期
        /// </summary>
        /// <param name="sInDate">輸入的西元日期:2010/4/13, 20100413</param>
        /// <param name="yearLen">輸出民國日期年度長度</param>
        /// <returns>民國日期:0990413</returns>
        public static string GRE2CNS(string sInDate, int yearLen)
        {
            return DateConvert(1, sInDate, yearLen, 2, (char)0);
        }

        /// <summary>
        /// 日期轉換
        /// </summary>
        /// <param name="iType">
        /// 0: 日期格式化
        /// 1: 西元转民国
        /// 2: 民国转西元
        /// </param>
        /// <param name="sInDate">輸入的日期字串:yyy/MM/dd,yyyy/MM/dd,yyyMMdd,yyyyMMdd</param>
        /// <param name="yearLen">輸出的年度長度</param>
        /// <param name="monthLen">輸出的月/日度長度</param>
        /// <param name="cDelimiter">輸出的分隔符號</param>
        /// <returns>yyyy/MM/dd，yyyMMdd，yyyyMMdd，yyy/MM/dd</returns>
        public static string DateConvert(int iType, string sInDate, int yearLen, int monthLen,
            char cDelimiter)
        {
            //先將輸入字串格式化為yyyyMMdd
            string sNTWDate = getDateNoDelimiter(sInDate);
            // An ROC year has the leap day of its Gregorian year (ROC 101/2/29 is 2012/2/29), so the
            // date becomes a DateTime in its Gregorian year only.
            if (iType == 2)
                sNTWDate = (int.Parse(sNTWDate.Substring(0, 4)) + 1911).ToString("0000") + sNTWDate.Substring(4);
            DateTime dt = Str2DateTime(sNTWDate);

            // The ROC year is formatted on its own, followed by the month and day of the Gregorian date.
            if (iType == 1)
                return DateTime2Str(new DateTime(dt.Year - 1911, 1, 1), yearLen, 0, (char)0) + DateTime2Str(dt, 0, monthLen, cDelimiter);

            return DateTime2Str(dt, yearLen, monthLen, cDelimiter);
        }

        /// <summary>
        /// 将传入的日期格式化为 yyyyMMdd
        /// </summary>
        /// <param name="sInDate">yyyy/M/d,yyyy-M-d,yyyyMMdd</param>
        /// <returns>yyyyMMdd</returns>
        private static string getDateNoDelimiter(string sInDate)
        {
            //先取得分隔符號
            string sFmt = null;
            char cDelimiter = getDelimiter(sInDate);
            if (cDelimiter == (char)0)
            {
                sFmt = sInDate.PadLeft(8, '0');
            }
            else
            {
                //取得分隔符號所在位置
                int pos1 = sInDate.IndexOf(cDelimiter, 0);
                int pos2 = sInDate.IndexOf(cDelimiter, pos1 + 1);
                string year = sInDate.Substring(0, pos1);
                string month = sInDate.Substring(pos1 + 1, pos2 - pos1 - 1);
                string day = sInDate.Substring(pos2 + 1);
                sFmt = year.PadLeft(4, '0') + month.PadLeft(2, '0') + day.PadLeft(2, '0');
            }
            return sFmt;
        }

        /// <summary>
        /// 將傳入的字串轉為日期格式
        /// </summary>
        /// <param name="sInDate">yyyyMMdd</param>
        /// <returns>DateTime</returns>
        public static DateTime Str2DateTime(string sInDate)
        {
            int year = int.Parse(sInDate.Substring(0, 4));
            int month = int.Parse(sInDate.Substring(4, 2));
            int day = int.Parse(sInDate.Substring(6, 2));
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// DateTime轉為日期字串
        /// </summary>
        /// <param name="dt">日期</param>
        /// <param name="yearLen">年度的長度</param>
        /// <param name="monthLen">月、日的長度</param>
        /// <param name="cDelimiter">分隔符號</param>
        /// <returns>yyyy/MM/dd，yyyMMdd，yyyyMMdd，yyy/MM/dd</returns>
        public static string DateTime2Str(DateTime dt, int yearLen, int monthLen, char cDelimiter)
        {
            string sOut = null;
            string sDelimiter = null;

            //先初始化分隔符號
            if (cDelimiter != (char)0)
                sDelimiter = new string(cDelimiter, 1);
            else
                sDelimiter = "";

            string year = new string('y', yearLen);
            string month = new string('M', monthLen);
            string day = new string('d', monthLen);
            string fmt = year + sDelimiter + month + sDelimiter + day;
            sOut = dt.ToString(fmt);
            return sOut;
        }

        /// <summary>
        /// 從日期字串中取得分隔符號
        /// </summary>
        /// <param name="sDate">輸入的日期字串：yyyy/MM/dd，如果沒分隔符號則返回0</param>
        /// <returns>'/'，如果沒分隔符號則返回0</returns>
        private static char getDelimiter(string sDate)
        {
            char[] sDateChar = sDate.ToCharArray();
            char cDelimiter = (char)0;
            for (int i = 0; i < sDateChar.Length; i++)
            {
                if (sDateChar[i] > '9' || sDateChar[i] < '0')
                {
                    cDelimiter = sDateChar[i];
                    break;
                }
            }
            return cDelimiter;
        }

        /// <summary>
        /// 取得日期的年度長度
        /// </summary>
        /// <param name="sInDate"></param>
        /// <returns>年度長度</returns>
        private static int getYearLen(string sInDate)
        {
            int ylen = 0;
            char cDelimiter = getDelimiter(sInDate);
            if (cDelimiter == (char)0)
            {
                ylen = sInDate.Length - 4;
            }
            else
            {
                ylen = sInDate.IndexOf(cDelimiter);
            }
            return ylen;
        }

    }
}
