/*
 * Static helpers for number and money formatting, conversion between Gregorian and 中華民國 date
 * strings, byte-based string length and substring in a chosen encoding, padding to a width, and
 * measuring text width and wrapped line count with iTextSharp. The format-checked date conversions
 * go through StringToDateTime, which returns 1900/1/1 instead of throwing, and callers compare
 * against that value to detect failure. The PDF measuring methods build their font through
 * GetFontByPath_Size, which picks the font encoding from the file name. No mutable state is shared
 * between calls.
 */
using System;
using System.IO;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

using iTextSharp.text;
using iTextSharp.text.pdf;

using LOG = SHARE.ERRORLOG;

namespace SHARE.Utility
{
	/// <summary>
	/// Tool 的摘要描述。
	/// </summary>
	public class Tool
	{
        /// <summary>
        /// Can be passed as the EncodingName argument of StrLenByEncodingName, StrMidByEncodingName
        /// or GetDataByMakeStrByEncodingName.
        /// </summary>
        public static readonly string EncodingName_Big5 = "Big5";

		/// <summary>
		/// Only WriteFile needs an instance; every other member is static.
		/// </summary>
		public Tool()
		{
		}

        #region "小數點計算"
        /// <summary>
        /// 取得 (x/y) 後小數點
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static decimal GetDecimal(int x, int y, int point)
        {
            // Both operands are cast to decimal so the division is not integer division.
            // Math.Round on decimal defaults to banker's rounding: x=1, y=8, point=2 gives 0.125,
            // which rounds to 0.12. A y of zero throws DivideByZeroException.
            return Math.Round(((decimal)x / (decimal)y), point);
        }
        #endregion

        #region "數字"
        /// <summary>
        /// IsNumeric
        /// 檢查字串是否全為數字
        /// </summary>
        /// <param name="sNumStr">字串</param>
        /// <returns>是否</returns>
        public static bool IsNumeric(string sNumStr)
        {
            // Null or empty input counts as not numeric.
            if (sNumStr == null || sNumStr.Length == 0)
                return false;

            foreach (char ch in sNumStr)
            {
                // Char.IsNumber accepts any Unicode numeric character, including full-width
                // digits, while a sign or decimal point fails, so "-5" and "1.5" return false.
                if (!Char.IsNumber(ch))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 取得數字字串
        /// </summary>
        /// <param name="iNumStr">iNumStr</param>
        /// <returns></returns>
        public static string GetCommaStr(int iNumStr)
        {
            // The second section handles negatives: 1234567 gives "1,234,567", -1234 gives
            // "-1,234", and 0 gives "0".
            return String.Format("{0:#,##0;-#,##0}", iNumStr);
        }

        /// <summary>
        /// 取得數字字串
        /// </summary>
        /// <param name="lNumStr">lNumStr</param>
        /// <returns></returns>
        public static string GetCommaStr(long lNumStr)
        {
            return String.Format("{0:#,##0;-#,##0}", lNumStr);
        }

        /// <summary>
        /// 取得數字字串
        /// </summary>
        /// <param name="oNumStr">oNumStr</param>
        /// <returns></returns>
        public static string GetCommaStr(object oNumStr)
        {
            // A value whose text is all digits is converted to Int64 so the numeric format
            // applies. Null input throws on ToString, and a digit string beyond the long range
            // makes Convert.ToInt64 throw OverflowException.
            if (IsNumeric(oNumStr.ToString()) == true)
            {
                oNumStr = Convert.ToInt64(oNumStr);
            }

            // A string that failed the digit test, such as "-5", is not IFormattable, so it comes
            // out unchanged. A boxed number that failed the test, such as decimal 12.5, is still
            // formatted and rounds to "13".
            return String.Format("{0:#,##0;-#,##0}", oNumStr);
        }

        #region "金額"
        /// <summary>
        /// 取得金額字串
        /// </summary>
        /// <param name="iNumStr">iNumStr</param>
        /// <returns></returns>
        public static string GetMoneyStr(int iNumStr)
        {
            // The sections give "$1,234" for positives, "-$1,234" for negatives and "$0" for zero.
            // In a custom format '$' is a literal, so the current culture's currency symbol is not
            // used.
            return String.Format("{0:$#,##0;-$#,##0;$0}", iNumStr);
        }

        /// <summary>
        /// 取得金額字串
        /// </summary>
        /// <param name="lNumStr">lNumStr</param>
        /// <returns></returns>
        public static string GetMoneyStr(long lNumStr)
        {
            return String.Format("{0:$#,##0;-$#,##0;$0}", lNumStr);
        }

        /// <summary>
        /// 取得金額字串
        /// </summary>
        /// <param name="oNumStr">oNumStr</param>
        /// <returns></returns>
        public static string GetMoneyStr(object oNumStr)
        {
            // As with GetCommaStr(object), a string argument is not formatted and comes out
            // unchanged.
            return String.Format("{0:$#,##0;-$#,##0;$0}", oNumStr);
        }
        #endregion
        #endregion

        #region "日期轉換"
        #region "西元日期轉中華民國年"
        #region "移動至WesternCalendarChangeToTaiwanCalendar.cs"
        /// <summary>
        /// EDate2CDate
        /// 取得目前日期之中華民國日期
        /// </summary>
        /// <returns>中華民國日期</returns>
        public static string EDate2CDate()
        {
            // Uses local time.
            DateTime dtValue = DateTime.Now;
            return EDate2CDate(dtValue);
        }
        #endregion

        /// <summary>
        /// 將西元年轉為中華民國年
        /// </summary>
        /// <param name="dtValue">目前日期</param>
        /// <returns>中華民國日期</returns>
        public static string EDate2CDate(DateTime dtValue)
        {
            // Invariant formatting keeps the Gregorian calendar and a zero-padded four-digit year
            // in the first four characters, whatever the current culture is. The '.' separators
            // are literal.
            string style = dtValue.ToString("yyyy.MM.dd", DateTimeFormatInfo.InvariantInfo);
            // Subtracts 1911 from the year and appends the ".MM.dd" remainder, so a year of 2000
            // becomes "89" followed by zero-padded month and day. Years up to 1911 give zero or
            // negative values.
            return ((Convert.ToInt32(style.Substring(0, 4)) - 1911).ToString() + style.Substring(4, style.Length - 4));
        }

        /// <summary>
        /// EDate2CDate
        /// 將西元年轉為中華民國年
        /// </summary>
        /// <param name="sDate">西元年日期</param>
        /// <returns>中華民國日期</returns>
        public static string EDate2CDate(string sDate)
        {
            char[] DateDelimter = { '/' };
            // Expects year/month/day separated by '/'. Month and day text is copied as given,
            // without padding. A non-numeric year throws FormatException from Convert.ToInt32, and
            // null input throws.
            string[] strTmp = sDate.Split(DateDelimter);

            if (strTmp.Length != 3)
                return "";

            strTmp[0] = (Convert.ToInt32(strTmp[0]) - 1911).ToString();
            return (strTmp[0] + "." + strTmp[1] + "." + strTmp[2]);
        }

        /// <summary>
        /// EDate2CDate
        /// 將西元年轉為中華民國年
        /// </summary>
        /// <param name="sDate">西元年日期</param>
        /// <param name="sFormat">檢查日期格式</param>
        /// <returns>中華民國日期</returns>
        public static string EDate2CDate(string sDate, string sFormat)
        {
            // This is the failure value returned by StringToDateTime. An input that really parses
            // to 1900/1/1 cannot be told apart from a failure, so it also yields "".
            DateTime dtTmpDate = new DateTime(1900, 1, 1);
            DateTime dtTmp = StringToDateTime(sDate, sFormat);

            if (dtTmp != dtTmpDate)
            {
                return EDate2CDate(dtTmp);
            }

            return "";
        }

        /// <summary>
        /// EDate2ShortCDate
        /// 將西元年短日期轉為中華民國年
        /// </summary>
        /// <param name="sDate">西元年日期</param>
        /// <returns>中華民國日期</returns>
        /// 原呈現方式為"123.9.22",新增之方式"123.09.22"
        public static string EDate2ShortCDate(string sDate)
        {
            char[] DateDelimter = { '/' };
            // Trims the input, then drops anything from the first space onward, such as a time
            // part, before splitting on '/'.
            sDate = sDate.Trim();
            if (sDate == "")
                return "";

            if (sDate.IndexOf(" ") > 0)
                sDate = sDate.Substring(0, sDate.IndexOf(" "));

            string[] strTmp = sDate.Split(DateDelimter);

            if (strTmp.Length != 3)
                return "";

            strTmp[0] = (Convert.ToInt32(strTmp[0]) - 1911).ToString();
            // Unlike EDate2CDate(string), pads month and day to two digits, so a month of "9"
            // becomes "09".
            strTmp[1] = strTmp[1].PadLeft(2, '0');
            strTmp[2] = strTmp[2].PadLeft(2, '0');
            return (strTmp[0] + "." + strTmp[1] + "." + strTmp[2]);
        }
        #endregion

        #region "中華民國年轉為西元年"
        /// <summary>
        /// CDate2EDate
        /// 將中華民國年短日期轉為西元年
        /// </summary>
        /// <param name="sDate">中國民國年日期</param>
        /// <returns>西元年日期</returns>
        public static string CDate2EDate(string sDate)
        {
            // Prefixes one 'y' for each leading digit of the input. Leading "89" gives "yy.M.d"
            // and leading "112" gives "yyy.M.d". The loop stops at the first non-digit.
            string sFormat = ".M.d";

            for (int intFor1 = 0; intFor1 < sDate.Length && Char.IsNumber(sDate, intFor1); intFor1++)
            {
                if (Char.IsNumber(sDate, intFor1))
                    sFormat = "y" + sFormat;
            }

            // Parse and index errors in the format overload become "". With no leading digits, the
            // format has no 'y', and the overload returns the literal "1900/1/1" rather than "".
            try
            {
                return CDate2EDate(sDate, sFormat);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// CDate2EDateEx
        /// 將中華民國年短日期轉為西元年
        /// </summary>
        /// <param name="sDate">中國民國年日期</param>
        /// <param name="chDelimter">日期分隔(/)</param>
        /// <returns>西元年日期</returns>
        public static string CDate2EDate(string sDate, char chDelimter)
        {
            // Returns the input unchanged when it has fewer than three parts or a non-numeric
            // year. Otherwise it adds 1911 to the first part, so "89/1/5" with '/' becomes
            // "2000.1.5". The result is always joined with '.', and any parts after the third are
            // dropped.
            string[] strTmpDate = sDate.Split(chDelimter);
            if (strTmpDate.Length < 3)
                return sDate;

            try
            {
                strTmpDate[0] = (Convert.ToInt32(strTmpDate[0]) + 1911).ToString();
            }
            catch
            {
                return sDate;
            }

            return strTmpDate[0] + "." + strTmpDate[1] + "." + strTmpDate[2];
        }

        /// <summary>
        /// CDate2EDate
        /// 將中華民國年日期轉為西元年
        /// </summary>
        /// <param name="sDate">中國民國年日期</param>
        /// <param name="sFormat">檢查日期格式</param>
        /// <returns>西元年日期</returns>
        public static string CDate2EDate(string sDate, string sFormat)
        {
            string sTmpDate;
            string sTmpAppend = "";

            // A format missing any of y, M or d returns the literal "1900/1/1", not "".
            if (sFormat == "" || sFormat.IndexOf("y") < 0 || sFormat.IndexOf("M") < 0 || sFormat.IndexOf("d") < 0)
            {
                return "1900/1/1";
            }

            int iYear;
            int iYLen = sFormat.IndexOf("y");
            // iYLen is the position of the first 'y' and iYDiff is the span up to the last 'y'.
            // The year digits are read from the same positions in sDate, so with "yyy.M.d"
            // characters 0 to 2 are read.
            int iYDiff = sFormat.LastIndexOf("y") - sFormat.IndexOf("y") + 1;

            iYear = Convert.ToInt32(sDate.Substring(iYLen, iYDiff)) + 1911;

            // If the year ends the format, the text before it is kept and the four-digit year is
            // appended. Otherwise the text after the last 'y' is kept and the year is placed in
            // front, which fits year-first or year-last layouts.
            if (sFormat.LastIndexOf("y") == sFormat.Length - 1)
            {
                sTmpDate = sDate.Substring(0, sFormat.IndexOf("y"));
                sTmpDate = sTmpDate + iYear.ToString();
            }
            else
            {
                sTmpDate = sDate.Substring(sFormat.LastIndexOf("y") + 1);
                sTmpDate = iYear.ToString() + sTmpDate;
            }

            for (int intFor2 = 0; intFor2 < iYDiff; intFor2++)
                sTmpAppend += "y";

            // Widens the run of y's to "yyyy" so the format matches the four-digit year now in the
            // string, e.g. "yy.M.d" becomes "yyyy.M.d".
            sFormat = sFormat.Replace(sTmpAppend, "yyyy");

            DateTime dtTmpDate = new DateTime(1900, 1, 1);
            DateTime dtTmp = StringToDateTime(sTmpDate, sFormat);

            if (dtTmp != dtTmpDate)
            {
                // ToShortDateString uses the current culture, so the separator and order of the
                // result depend on the thread culture.
                return dtTmp.ToShortDateString();
            }

            return "";
        }
        #endregion

        #region "檢查日期"
        /// <summary>
        /// IsValidDate
        /// 檢查日期是否有效
        /// </summary>
        /// <param name="str">日期</param>
        /// <returns>是否</returns>
        public static bool IsValidDate(ref string str)
        {
            // The default format is eight compact digits with no separators.
            return IsValidDate(ref str, "yyyyMMdd");
        }

        /// <summary>
        /// IsValidDate
        /// 檢查日期是否有效
        /// </summary>
        /// <param name="str">日期</param>
        /// <param name="sFormat">檢查日期格式</param>
        /// <returns>是否</returns>
        public static bool IsValidDate(ref string str, string sFormat)
        {
            try
            {
                // A null provider means the current culture. The ref argument is always replaced:
                // with a normalized date string on success, or with null on failure.
                DateTime dtTmp = DateTime.ParseExact(str, sFormat, null);
                // The choice depends only on the format length. "yyyyMMdd" (8) gives the short
                // date string, while "yyyy/MM/dd" (exactly 10) gives the full ToString, including
                // a midnight time.
                if (sFormat.Length < 10)
                    str = dtTmp.Date.ToShortDateString();
                else
                    str = dtTmp.ToString();
                return true;

            }
            catch (Exception)
            {
                str = null;
                return false;
            }
        }
        #endregion

        #region "日期轉換"
        #region "字串轉日期"
        /// <summary>
        /// StringToDateTime
        /// 字串轉日期
        /// </summary>
        /// <param name="sDate">字串</param>
        /// <returns>日期</returns>
        public static DateTime StringToDateTime(string sDate)
        {
            // With a null provider, '/' in the format means the current culture's date separator,
            // not necessarily a literal slash.
            return StringToDateTime(sDate, "yyyy/M/d");
        }

        /// <summary>
        /// StringToDateTime
        /// 字串轉日期2
        /// </summary>
        /// <param name="sDate">字串</param>
        /// <param name="sFormat">格式</param>
        /// <returns>日期</returns>
        public static DateTime StringToDateTime(string sDate, string sFormat)
        {
            // Any exception, including null input, a format mismatch or an impossible date, yields
            // 1900/1/1. The callers above compare against this value.
            DateTime dtFmtErrDate = new DateTime(1900, 1, 1);
            try
            {
                DateTime retDate = DateTime.ParseExact(sDate, sFormat, null);
                // The time is stripped based only on format length, so a short time format such as
                // "H:m" also loses its time. Formats of 10 or more characters keep it.
                if (sFormat.Length < 10)
                    retDate = retDate.Date.Date;

                return retDate;
            }
            catch (Exception)
            {
                dtFmtErrDate = new DateTime(1900, 1, 1);
                return dtFmtErrDate;
            }
        }
        #endregion

        #region "取得當日"
        /// <summary>
        /// GetToday
        /// 取得目前日期
        /// </summary>
        /// <returns />
        public static string GetCToday()
        {
            // The compact eight-digit form puts the year in the first four characters, followed by
            // "MMdd".
            string style = DateTime.Now.ToString("yyyyMMdd", DateTimeFormatInfo.InvariantInfo);
            int year = Convert.ToInt32(style.Substring(0, 4)) - 1911;
            // The year is not padded, so the result is 6 digits for years before 2011 (e.g. "89" +
            // MMdd) and 7 digits from then on.
            return (year.ToString() + style.Substring(4, style.Length - 4));
        }

        /// <summary>
        /// GetToday
        /// 取得目前日期
        /// </summary>
        /// <returns />
        public static string GetEToday(string sFormat)
        {
            // Formats local time with the invariant culture, so a '/' in sFormat stays '/'.
            return DateTime.Now.ToString(sFormat, DateTimeFormatInfo.InvariantInfo);
        }
        #endregion
        #endregion
        #endregion

        #region "字串"
        /// <summary>
        /// StrLen
        /// 取得字串長度
        /// </summary>
        /// <param name="sLine">字串</param>
        /// <returns>字串長度</returns>
        public static int StrLen(string sLine)
        {
            // Counts bytes, not characters. Encoding.Default is the system ANSI code page on .NET
            // Framework but UTF-8 on .NET Core, so a CJK character counts 2 or 3 depending on the
            // runtime.
            Encoding BIG5 = Encoding.Default;
            byte[] byBIG5 = BIG5.GetBytes(sLine);
            return byBIG5.Length;
        }

        /// <summary>
        /// StrLen
        /// 取得字串長度
        /// </summary>
        /// <param name="sLine">字串</param>
        /// <returns>字串長度</returns>
        public static int StrLenByEncodingName(string sLine, string EncodingName)
        {
            // An unknown encoding name throws ArgumentException. On .NET Core, names such as Big5
            // also need a registered code-page provider.
            Encoding BIG5 = Encoding.GetEncoding(EncodingName);
            byte[] byBIG5 = BIG5.GetBytes(sLine);
            return byBIG5.Length;
        }


        /// <summary>
        /// StrLenByCA
        /// 取得字串長度
        /// </summary>
        public static double StrLenByCA(string sLine)
        {
            char[] line = sLine.ToCharArray();
            double len = 0.00;
            // Sums the per-character weights from GetCACharLen: "WI." gives 1.3 + 0.3 + 0.3 = 1.9.
            for (int v = 0; v < line.Length; v++)
            {
                len += GetCACharLen(line[v]);
            }

            return len;
        }


        /// <summary>
        /// StrMid
        /// 依位元組位置取得子字串
        /// </summary>
        /// <param name="sLine">字串</param>
        /// <param name="iPos">起始位置</param>
        /// <param name="iLen">長度</param>
        /// <returns>子字串</returns>
        public static string StrMid(string sLine, int iPos, int iLen)
        {
            // iPos is a 1-based byte position and iLen is a byte count. Null input returns null
            // rather than "".
            if (sLine == null)
                return null;

            string sRetStr = "";
            Encoding BIG5 = Encoding.Default;
            byte[] byBIG5 = BIG5.GetBytes(sLine);

            // Converts the position to a 0-based index into the byte array.
            iPos--;

            // Position 0 or below, a position past the end, or a non-positive length returns "". A
            // start exactly one past the last byte passes this check, and the clamp below then
            // gives an empty result.
            if (iPos > byBIG5.Length || iPos < 0 || iLen <= 0)
            {
                return "";
            }

            // Clamps the length to the bytes left: "ABCDE" with iPos 4 and iLen 5 gives index 3
            // and length 2, returning "DE".
            if (iPos + iLen > byBIG5.Length)
            {
                iLen = byBIG5.Length - iPos;
            }

            // A range that splits a multi-byte character is decoded through the encoding's
            // fallback rather than returning the whole character.
            sRetStr = Encoding.Default.GetString(byBIG5, iPos, iLen);
            return sRetStr;
        }

        /// <summary>
        /// StrMidByEncodingName
        /// 依位元組位置取得子字串,有使用者自行輸入編碼格式
        /// </summary>
        /// <param name="sLine">字串</param>
        /// <param name="iPos">起始位置</param>
        /// <param name="iLen">長度</param>
        /// <returns>子字串</returns>
        public static string StrMidByEncodingName(string sLine, int iPos, int iLen, string EncodingName)
        {
            // Same byte rules as StrMid, but the bytes are both encoded and decoded with the named
            // encoding.
            if (sLine == null)
                return null;

            string sRetStr = "";
            Encoding BIG5 = Encoding.GetEncoding(EncodingName);
            byte[] byBIG5 = BIG5.GetBytes(sLine);

            iPos--;

            if (iPos > byBIG5.Length || iPos < 0 || iLen <= 0)
            {
                return "";
            }

            if (iPos + iLen > byBIG5.Length)
            {
                iLen = byBIG5.Length - iPos;
            }

            sRetStr = BIG5.GetString(byBIG5, iPos, iLen);
            return sRetStr;
        }
        #endregion



        /// <summary>
        /// Returns the width in points that Str would take on one line with the given font file,
        /// size and horizontal scaling. Leading is only recorded. The log text is kept only so it
        /// can be attached to the exception message if measuring fails.
        /// </summary>
        public static float StrLenByPDF(string fname, float FontSize, float Scaling, float Leading, string Str)
        {
            StringWriter strLog = new StringWriter();
            try
            {
                strLog.WriteLine("StrLenByPDF : " + DateTime.Now.ToString());
                strLog.WriteLine("fname : " + fname);
                strLog.WriteLine("FontSize : " + FontSize);
                strLog.WriteLine("Scaling : " + Scaling);
                strLog.WriteLine("Leading : " + Leading);
                strLog.WriteLine("Str : " + Str);

                //自定義字型路徑
                Font myFont = Tool.GetFontByPath_Size(fname, FontSize, BaseColor.Blue);


                Paragraph p = new Paragraph();
                Chunk ck = new Chunk(Str, myFont);

                ck.SetHorizontalScaling(Scaling);

                // Chunk.GetWidthPoint multiplies by the horizontal scaling, so the scaling must be
                // set first for the result to include it.
                float b = ck.GetWidthPoint();

                strLog.WriteLine("width : " + b);
                return b;
            }
            catch (Exception ex)
            {
                strLog.WriteLine(ex.Message + " " + ex.StackTrace);
                // The original message and stack trace go into the new message text. The original
                // exception is not attached as InnerException.
                throw new Exception("StrLenByPDF" + strLog.ToString());
            }
        }

        /// <summary>
        /// Lays Str out in the rectangle from xLeftStart/yBottom to xRightEnd/yTop on a real PDF
        /// page and reports the unwrapped width and the number of wrapped lines through the ref
        /// arguments. It returns true or throws.
        /// </summary>
        public static bool StrLenAndLineCountByPDF(string fname, float FontSize, float xLeftStart, float xRightEnd, float yTop, float yBottom, float Scaling, float Leading, string Str, ref float width, ref int LinesWritten)
        {
            StringWriter strLog = new StringWriter();
            try
            {
                strLog.WriteLine("StrLenByPDF : " + DateTime.Now.ToString());
                strLog.WriteLine("fname : " + fname);
                strLog.WriteLine("FontSize : " + FontSize);
                strLog.WriteLine("Scaling : " + Scaling);
                strLog.WriteLine("Leading : " + Leading);
                strLog.WriteLine("Str : " + Str);

                //自定義字型路徑
                Font myFont = Tool.GetFontByPath_Size(fname, FontSize, BaseColor.Blue);

                // The folder name is taken from the current time and the file name from
                // ToFileTime, so each call writes a new PDF to disk.
                string strNowStr = "C:\\Log\\CA\\" + DateTime.Now.ToString("yyyyMMddHHss") + "\\";
                if (!Directory.Exists(strNowStr))
                    Directory.CreateDirectory(strNowStr);
                string strFileNow = strNowStr + DateTime.Now.ToFileTime() + ".pdf";

                Document p_pdfDocument = new Document(PageSize.A5);
                // PdfWriter takes this stream, and closing the document below also closes it by
                // default.
                FileStream f_fileStream = new FileStream(strFileNow, FileMode.Create, FileAccess.ReadWrite);
                PdfWriter p_pdfFinal = PdfWriter.GetInstance(p_pdfDocument, f_fileStream);

                // The document must be open before its direct content can be written.
                p_pdfDocument.Open();

                //新增內容到PDF文件 
                PdfContentByte p_pcbRead = p_pdfFinal.DirectContent;
                ColumnText p_pdfText = new ColumnText(p_pcbRead);
                // The arguments are lower-left x, lower-left y, upper-right x, upper-right y, so
                // yBottom comes before yTop.
                p_pdfText.SetSimpleColumn(xLeftStart, yBottom, xRightEnd, yTop);

                Paragraph p = new Paragraph();
                    Phrase ph = new Phrase();
                    Chunk ck = new Chunk(Str, myFont);

                    ck.SetHorizontalScaling(Scaling);

                    // The width is set before layout, so it is already assigned if a later step
                    // throws.
                    width = ck.GetWidthPoint();

                    strLog.WriteLine("width : " + width);

                    ph.Add(ck);
                    p.Add(ph);

                    // Leading sets the line spacing, so a larger leading fits fewer lines into the
                    // yTop minus yBottom height.
                    p_pdfText.Leading = Leading;
                    p_pdfText.AddText(p);

                    // Go places lines until the text ends or the rectangle is full. LinesWritten
                    // therefore counts only lines that fit, not lines that overflow.
                    p_pdfText.Go();

                    LinesWritten = p_pdfText.LinesWritten;
                    strLog.WriteLine("LinesWritten " + LinesWritten);
                p_pdfDocument.AddTitle("ddd");
                // The document is closed before the writer.
                p_pdfDocument.Close();
                p_pdfFinal.Close();
                return true;
            }
            catch (Exception ex)
            {
                strLog.WriteLine(ex.Message + " " + ex.StackTrace);
                throw new Exception("StrLenByPDF" + strLog.ToString());
            }
        }


        /// <summary>
        /// Same measurement as StrLenAndLineCountByPDF, but the PDF is written to a MemoryStream on
        /// an A4 page, so nothing is saved. The page size does not change the column, which comes
        /// only from the arguments.
        /// </summary>
        public static bool StrLenAndLineCountByPDFMemory(string fname, float FontSize, float xLeftStart, float xRightEnd, float yTop, float yBottom, float Scaling, float Leading, string DataStr, ref float width, ref int LinesWritten)
        {
            StringWriter strLog = new StringWriter();
            try
            {
                strLog.WriteLine("StrLenByPDF : " + DateTime.Now.ToString());
                strLog.WriteLine("fname : " + fname);
                strLog.WriteLine("FontSize : " + FontSize);
                strLog.WriteLine("Scaling : " + Scaling);
                strLog.WriteLine("Leading : " + Leading);
                strLog.WriteLine("Str : " + DataStr);

                //自定義字型路徑
                Font myFont = Tool.GetFontByPath_Size(fname, FontSize, BaseColor.Blue);

                Document p_pdfDocument = new Document(PageSize.A4);
                MemoryStream f_fileStream1 = new MemoryStream(); 

                PdfWriter p_pdfFinal = PdfWriter.GetInstance(p_pdfDocument, f_fileStream1);

                p_pdfDocument.Open();

                //新增內容到PDF文件 
                PdfContentByte p_pcbRead = p_pdfFinal.DirectContent;
                ColumnText p_pdfText = new ColumnText(p_pcbRead);
                p_pdfText.SetSimpleColumn(xLeftStart, yBottom, xRightEnd, yTop);



  
                    Paragraph p = new Paragraph();
                    Phrase ph = new Phrase();
                    Chunk ck = new Chunk(DataStr, myFont);
                    
                    ck.SetHorizontalScaling(Scaling);

                    width = ck.GetWidthPoint();

                    strLog.WriteLine("width : " + width);

                    ph.Add(ck);
                    p.Add(ph);

                    p_pdfText.Leading = Leading;
                    p_pdfText.AddText(p);

                    p_pdfText.Go();

                    LinesWritten = p_pdfText.LinesWritten;
                    strLog.WriteLine("LinesWritten " + LinesWritten);

                p_pdfDocument.AddTitle("ddd");
                p_pdfDocument.Close();
                f_fileStream1.Close();
                p_pdfFinal.Close();
                return true;
            }
            catch (Exception ex)
            {
                strLog.WriteLine(ex.Message + " " + ex.StackTrace);
                throw new Exception("StrLenByPDF" + strLog.ToString());
            }
        }

        /// <summary>
        /// Any path containing ".pfm", matched case-insensitively anywhere in the string, is loaded
        /// with CP1252. Other font files use Identity-H, which needs a TrueType or OpenType font.
        /// The font is embedded in both cases. Color has no effect on measured width.
        /// </summary>
        public static Font GetFontByPath_Size(string FontPathName, float FontSize, BaseColor Color)
        {

            if (FontPathName.ToLower().Contains(".pfm"))
                return GetFontByPath_SizeCP1252(FontPathName, FontSize, Color);

            else
            { 
                BaseFont FontPath = BaseFont.CreateFont(FontPathName, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
                Font myFont = new Font(FontPath, FontSize) { Color = Color };//接下來就建立好字型了
                return myFont;
            }
            
        }

        public static Font GetFontByPath_SizeCP1252(string FontPathName, float FontSize, BaseColor Color)
        {

             // With CP1252, characters outside that code page cannot be drawn or measured with
             // this font.
             BaseFont FontPath = BaseFont.CreateFont(FontPathName, BaseFont.CP1252, BaseFont.EMBEDDED);
                Font myFont = new Font(FontPath, FontSize) { Color = Color };//接下來就建立好字型了
                return myFont;
            

        }


        /// <summary>
        /// 自動補長度
        /// </summary>
        /// <param name="Length">要補上去的長度</param>
        /// <param name="Data">要補長度的資料</param>
        /// <param name="MakeStr">要補上去的符號</param>
        /// <param name="IsRight">True(右邊補)，False(左邊補)</param>
        /// <returns></returns>
        public static string GetDataByMakeStr(int Length, string Data, string MakeStr, bool IsRight)
        {
            // Counts characters. MakeStr is added (Length minus Data.Length) times, so Length 5,
            // Data "42", MakeStr "0" on the left gives "00042". A longer MakeStr overshoots the
            // target. Data already at or past Length is returned unchanged, never truncated.
            int DataLen = Data.Length;


            //會補上去的長度
            int RequestLen = Length - DataLen;

            //左邊補
            if (!IsRight)
            {

                for (int i = 0; i < RequestLen; i++)
                    Data = MakeStr + Data;
            }
            //右邊補
            else
            {
                for (int i = 0; i < RequestLen; i++)
                    Data += MakeStr;
            }


            return Data;
        }


        /// <summary>
        /// 自動補長度
        /// </summary>
        /// <param name="Length">要補上去的長度</param>
        /// <param name="Data">要補長度的資料</param>
        /// <param name="MakeStr">要補上去的符號</param>
        /// <param name="IsRight">True(右邊補)，False(左邊補)</param>
        /// <returns></returns>
        public static string GetDataByMakeStrForCA(int Length, string Data, string MakeStr, bool IsRight)
        {
            // The weighted length is truncated to int: "WWW" weighs 3.9, which becomes 3, so
            // padding to 5 adds two copies of MakeStr.
            int DataLen = (int)Tool.StrLenByCA(Data);

            //會補上去的長度
            int RequestLen = Length - DataLen;


            //左邊補
            if (!IsRight)
            {
                for (int i = 0; i < RequestLen; i++)
                    Data = MakeStr + Data;
            }
            //右邊補
            else
            {
                for (int i = 0; i < RequestLen; i++)
                    Data += MakeStr;
            }


            return Data;
        }

        /// <summary>
        /// 自動補長度
        /// </summary>
        /// <param name="Length">要補上去的長度</param>
        /// <param name="Data">要補長度的資料</param>
        /// <param name="MakeStr">要補上去的符號</param>
        /// <param name="IsRight">True(右邊補)，False(左邊補)</param>
        /// <returns></returns>
        public static string GetDataByMakeStrByEncodingName(int Length, string Data, string MakeStr, bool IsRight,string EncodingName)
        {
            // Length is measured in bytes of the named encoding. For example, with Big5 a two-byte
            // CJK character padded to 6 with " " on the right gets four spaces. DataLen is not
            // updated inside the loops, so the count of MakeStr copies is fixed up front.
            int DataLen = Tool.StrLenByEncodingName(Data, EncodingName);

            int MakeStrLen = Tool.StrLenByEncodingName(MakeStr, EncodingName);

            //左邊補
            if (!IsRight)
            {
                for (int i = 0; i < Length - DataLen; i++)
                    Data = MakeStr + Data;
            }
            //右邊補
            else
            {
                for (int i = 0; i < Length - DataLen; i++)
                    Data += MakeStr;
            }

            int Ts = Tool.StrLenByEncodingName(Data, EncodingName);

            return Data;
        }

        /// <summary>
        /// Unlisted characters weigh 1.0. Letters 'I' and '.' weigh 0.3, 'W', 'D' and 'M' weigh
        /// 1.3, and 'T' weighs 0.9. The remaining entries compare against numeric character codes
        /// with the weights shown.
        /// </summary>
        public static double GetCACharLen(char c)
        {
            double ret = 1.0;
            if (c == 205)
                return 0.3;
            else if (c == 'I')
                return 0.3;
            else if (c == 205)
                return 0.3;
            else if (c == 183)
                return 0.3;
            else if (c == '.')
                return 0.3;
            else if (c == 'W')
                return 1.3;
            else if (c == 'D')
                return 1.3;
            else if (c == 'M')
                return 1.3;
            else if (c == 356)
                return 0.9;
            else if (c == 'T')
                return 0.9;
            else if (c == 1046)
                return 1.6;
            else if (c == 1064)
                return 1.8;
            else if (c == 1065)
                return 1.8;
            else if (c == 1070)
                return 1.8;

            return ret;
        }

        #region "MD5加密"
        public static string GetHashByMD5(string sHashSource)
        {
            // The bytes come from Encoding.Default, so the hash of non-ASCII text depends on the
            // runtime's default encoding.
            byte[] sHashBytes = Encoding.Default.GetBytes(sHashSource);
            byte[] hashResult = ((HashAlgorithm)CryptoConfig.CreateFromName("MD5")).ComputeHash(sHashBytes);
            // BitConverter.ToString gives uppercase hex pairs joined by hyphens, 47 characters for
            // the 16-byte digest.
            return BitConverter.ToString(hashResult);
        }
        #endregion

        #region "移動至ErrorLogAgent"
        /// <summary>
        /// Builds a text block of four lines, a dashed separator line, then xml with no trailing
        /// newline, and hands it with filename to ErrorLogAgent.WriteLogFileByErroMessage.
        /// </summary>
        private void WriteFile(string StatusCode, string Severity, string StatusDesc, string errMessage, string xml,string filename)
        {
            const string rowDelimiter = @"------------------------------------------------------";

            StringWriter objLog = new StringWriter();
            objLog.WriteLine(StatusCode);
            objLog.WriteLine(Severity);
            objLog.WriteLine(StatusDesc);
            objLog.WriteLine(errMessage);
            objLog.WriteLine(rowDelimiter);
            objLog.Write(xml);

            LOG.ErrorLogAgent.WriteLogFileByErroMessage(objLog.ToString(), filename);
        }
        #endregion

        public static string ConvertStringToHex(string input, Encoding encoding)
        {
            // Encodes the input with the given encoding, then writes each byte as two uppercase
            // hex digits with no separator. "A" in ASCII or UTF-8 gives "41", and the result is
            // twice the byte count.
            byte[] stringBytes = encoding.GetBytes(input);
            StringBuilder sbBytes = new StringBuilder(stringBytes.Length * 2);
            foreach (byte b in stringBytes)
            {
                sbBytes.AppendFormat("{0:X2}", b);
            }
            return sbBytes.ToString();
        }
 };
}
