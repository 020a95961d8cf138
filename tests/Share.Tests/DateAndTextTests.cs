/*
 * Checks the static helpers of DateUtility, Tool and CheckUtility: dates written compact, with
 * slashes or with dashes, turned between Gregorian and ROC years (the year minus 1911, as the
 * today test computes), number and money text, byte-counted string measuring and cutting in Big5,
 * PDF text measuring with iTextSharp, hashing and hex text, and the string checks. Tests share no
 * state. Those that read the clock compare against DateTime.Now, and expected short dates are
 * built with the current culture so they hold on any machine.
 */
using System;
using System.Globalization;
using System.Text;
using iTextSharp.text;
using SHARE.Utility;
using SHARE.Utility.Data;
using Xunit;

namespace Share.Tests
{
    public class DateUtilityTests
    {
        [Fact]
        public void NowComesAsText()
        {
            // Time is six digits, and getNow must parse back to within one minute of the clock.
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), DateUtility.getNowDate());
            Assert.Matches("^[0-9]{6}$", DateUtility.getNowTime());
            Assert.True(Math.Abs((DateTime.Parse(DateUtility.getNow()) - DateTime.Now).TotalMinutes) < 1);
        }

        [Fact]
        public void DatesOfAnyShapeCompare()
        {
            // Mixed shapes compare by the date they stand for, giving -1, 0 or 1.
            Assert.Equal(0, DateUtility.DateCompare("2024/1/5", "20240105"));
            Assert.Equal(-1, DateUtility.DateCompare("2024/1/5", "2024-01-06"));
            Assert.Equal(1, DateUtility.DateCompare("20240105", "20231231"));
        }

        [Fact]
        public void AddingDaysKeepsTheShapeOfTheDate()
        {
            // The result keeps the input's shape: the compact form crosses a leap day, and the
            // slash ROC form rolls into the next year without zero padding.
            Assert.Equal("20240301", DateUtility.DateAdd("20240228", 2));
            Assert.Equal("114/1/1", DateUtility.DateAdd("113/12/31", 1));
        }

        [Fact]
        public void DatesAreReformatted()
        {
            Assert.Equal("20240105", DateUtility.DateFormat("2024/1/5"));
            Assert.Equal("2024-1-5", DateUtility.DateFormat("20240105", '-'));
            // The count 3 zero-pads a two-digit ROC year to three digits in the compact output.
            Assert.Equal("0990413", DateUtility.DateFormat("99/4/13", 3));
        }

        [Fact]
        public void RocDatesBecomeGregorian()
        {
            Assert.Equal("20240105", DateUtility.CNS2GRE("113/1/5"));
            Assert.Equal("2024/1/5", DateUtility.CNS2GRE("1130105", '/'));
            // The last expectation holds only because the converted year is a leap year.
            Assert.Equal("20100413", DateUtility.CNS2GRE("990413", 4));
            Assert.Equal("20120229", DateUtility.CNS2GRE("101/2/29"));
        }

        [Fact]
        public void GregorianDatesBecomeRocWithAThreeDigitYear()
        {
            Assert.Equal("1130105", DateUtility.GRE2CNS("20240105"));
            Assert.Equal("113/1/5", DateUtility.GRE2CNS("2024/1/5", '/'));
            // The count 3 pads the ROC year to three digits; the slash form keeps unpadded parts.
            Assert.Equal("0990413", DateUtility.GRE2CNS("2010/4/13", 3));
            Assert.Equal("113/2/29", DateUtility.GRE2CNS("2024/2/29", '/'));
        }

        [Fact]
        public void DatesAreParsedAndFormatted()
        {
            Assert.Equal(new DateTime(2024, 1, 5), DateUtility.Str2DateTime("20240105"));
            // Year of 4 digits, month and day of 2, joined by the given separator.
            Assert.Equal("2024-01-05", DateUtility.DateTime2Str(new DateTime(2024, 1, 5), 4, 2, '-'));
        }
    }

    public class ToolTests
    {
        /// <summary>
        /// Expected short dates come from the current culture, so the tests do not depend on the
        /// machine's date format.
        /// </summary>
        private static readonly string ShortDate = new DateTime(2024, 1, 5).ToShortDateString();

        [Fact]
        public void QuotientIsRounded()
        {
            // Two over three rounded to two places.
            Assert.Equal(0.67m, Tool.GetDecimal(2, 3, 2));
        }

        [Fact]
        public void NumbersAreCheckedAndFormatted()
        {
            Assert.True(Tool.IsNumeric("0123"));
            // Only digits count as numeric; a decimal point fails.
            Assert.False(Tool.IsNumeric("12.5"));
            Assert.Equal("1,234,567", Tool.GetCommaStr(1234567));
            Assert.Equal("1,234", Tool.GetCommaStr((object)"1234"));
            Assert.Equal("$1,234", Tool.GetMoneyStr(1234L));
            // The minus sign goes before the dollar sign, for both long and boxed values.
            Assert.Equal("-$1,234", Tool.GetMoneyStr((object)-1234));
            Assert.Equal("-1,234,567", Tool.GetCommaStr(-1234567));
            Assert.Equal("-1,234", Tool.GetCommaStr((object)-1234));
            Assert.Equal("-$1,234", Tool.GetMoneyStr(-1234L));
        }

        [Fact]
        public void GregorianDatesBecomeRocText()
        {
            // A DateTime or an explicit format gives zero-padded month and day; a slash string
            // without a format keeps them unpadded, and any time part is dropped.
            Assert.Equal("113.01.05", Tool.EDate2CDate(new DateTime(2024, 1, 5)));
            Assert.Equal("113.1.5", Tool.EDate2CDate("2024/1/5"));
            Assert.Equal("113.01.05", Tool.EDate2CDate("20240105", "yyyyMMdd"));
            Assert.Equal("113.01.05", Tool.EDate2ShortCDate("2024/1/5 10:30:00"));
        }

        [Fact]
        public void RocTextBecomesGregorian()
        {
            // Given a separator the result is dotted Gregorian text; without one, or with a
            // format, it is the culture's short date.
            Assert.Equal("2024.1.5", Tool.CDate2EDate("113/1/5", '/'));
            Assert.Equal(ShortDate, Tool.CDate2EDate("113.1.5"));
            Assert.Equal(ShortDate, Tool.CDate2EDate("113/01/05", "yyy/MM/dd"));
        }

        [Fact]
        public void RocTextWithTheYearLastBecomesGregorian()
        {
            Assert.Equal(ShortDate, Tool.CDate2EDate("1.5.113", "M.d.yyy"));
        }

        [Fact]
        public void DatesAreCheckedAndParsed()
        {
            string good = "20240105";
            string bad = "20241305";
            // On success the ref string is replaced by the culture short date; on failure, here
            // month 13, it is set to null.
            Assert.True(Tool.IsValidDate(ref good));
            Assert.Equal(ShortDate, good);
            Assert.False(Tool.IsValidDate(ref bad));
            Assert.Null(bad);
            Assert.Equal(new DateTime(2024, 1, 5), Tool.StringToDateTime("2024/1/5"));
            // Text that cannot be parsed gives the fixed value shown instead of throwing.
            Assert.Equal(new DateTime(1900, 1, 1), Tool.StringToDateTime("5 Jan"));
        }

        [Fact]
        public void TodayInEitherCalendar()
        {
            DateTime now = DateTime.Now;
            // The ROC year is not padded, followed by the month and day as four digits.
            Assert.Equal((now.Year - 1911) + now.ToString("MMdd"), Tool.GetCToday());
            Assert.Equal(now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), Tool.GetEToday("yyyy-MM-dd"));
        }

        [Fact]
        public void StringsAreMeasuredAndCutByBytes()
        {
            // Big5 takes two bytes per Chinese character, so 2 + 2 + 1 + 1 = 6. Starting at byte 3
            // and taking 3 bytes covers the second character and the letter after it.
            Assert.Equal(6, Tool.StrLenByEncodingName("中文ab", Tool.EncodingName_Big5));
            Assert.Equal("文a", Tool.StrMidByEncodingName("中文ab", 3, 3, Tool.EncodingName_Big5));
            Assert.Equal(Encoding.Default.GetByteCount("中文ab"), Tool.StrLen("中文ab"));
            // Positions are 1-based: start 2, length 2 of "abcd" gives "bc".
            Assert.Equal("bc", Tool.StrMid("abcd", 2, 2));
        }

        [Fact]
        public void StringsArePaddedByWeightedLength()
        {
            // Letters are weighted, so two letters measure 1.6 and not 2.
            Assert.Equal(1.6, Tool.StrLenByCA("WI"), 6);
            // false pads on the left to 5 characters; true pads on the right.
            Assert.Equal("000ab", Tool.GetDataByMakeStr(5, "ab", "0", false));
            Assert.Equal("MM-", Tool.GetDataByMakeStrForCA(3, "MM", "-", true));
            // One Chinese character counts two Big5 bytes, so two asterisks fill it to 4.
            Assert.Equal("中**", Tool.GetDataByMakeStrByEncodingName(4, "中", "*", true, Tool.EncodingName_Big5));
        }

        [Fact]
        public void PdfTextIsMeasuredInAColumn()
        {
            string font = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
            Assert.Equal(BaseColor.Blue, Tool.GetFontByPath_Size(font, 10, BaseColor.Blue).Color);
            float single = Tool.StrLenByPDF(font, 10, 1, 12, "Share register");
            float width = 0;
            int lines = 0;
            // The text is too long for one line of the column, so it wraps: the line count exceeds
            // one and the single-line measure lies between 1 and the reported width.
            Assert.True(Tool.StrLenAndLineCountByPDFMemory(font, 10, 36, 136, 800, 36, 1, 12, "Share register of the society for the year", ref width, ref lines));
            Assert.InRange(single, 1, width);
            Assert.True(lines > 1);
            // The file form measures the same, writing its scratch PDF under C:\Log\CA (here a folder of that name).
            int fileLines = 0;
            Assert.True(Tool.StrLenAndLineCountByPDF(font, 10, 36, 136, 800, 36, 1, 12, "Share register of the society for the year", ref width, ref fileLines));
            // Both forms must agree on the line count for the same text and column.
            Assert.Equal(lines, fileLines);
        }

        [Fact]
        public void TextIsHashedAndHexed()
        {
            // The expected digest is written as upper-case hex pairs joined by dashes.
            Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", Tool.GetHashByMD5("abc"));
            // The encoding's bytes come back as upper-case hex with no separators.
            Assert.Equal("A4A4", Tool.ConvertStringToHex("中", Encoding.GetEncoding("big5")));
        }
    }

    public class CheckUtilityTests
    {
        [Fact]
        public void BlankText()
        {
            // Text of only spaces counts as empty.
            Assert.True(CheckUtility.CheckStringIsEmpty("  "));
            Assert.False(CheckUtility.CheckStringIsEmpty(" a "));
        }

        [Fact]
        public void Integers()
        {
            Assert.True(CheckUtility.CheckStringIsDigit("-12"));
            Assert.False(CheckUtility.CheckStringIsDigit("1.2"));
        }

        [Fact]
        public void Decimals()
        {
            Assert.True(CheckUtility.CheckStringIsDigitPDF("-1.25"));
            // A trailing point without digits fails.
            Assert.False(CheckUtility.CheckStringIsDigitPDF("1."));
        }

        [Fact]
        public void LettersOnly()
        {
            Assert.True(CheckUtility.CheckStringIsEN("Share"));
            Assert.False(CheckUtility.CheckStringIsEN("Share1"));
        }

        [Fact]
        public void LettersMixedWithDigits()
        {
            Assert.True(CheckUtility.CheckStringIsENAndMIX("ab12"));
            // Letters alone fail; both letters and digits are needed.
            Assert.False(CheckUtility.CheckStringIsENAndMIX("abcd"));
        }

        [Fact]
        public void NonNegativeAndPositiveIntegers()
        {
            // Zero counts as non-negative but not as positive.
            Assert.True(CheckUtility.CheckStringIsPositive("0"));
            Assert.False(CheckUtility.CheckStringIsPositive("-1"));
            Assert.False(CheckUtility.CheckStringIsPositiveandNotZero("0"));
            Assert.True(CheckUtility.CheckStringIsPositiveandNotZero("7"));
        }

        [Fact]
        public void EmailAddresses()
        {
            Assert.True(CheckUtility.CheckStringIsEmail("office@society.example.org"));
            // A domain with no dotted part fails.
            Assert.False(CheckUtility.CheckStringIsEmail("office@society"));
        }

        [Fact]
        public void LettersAndDigitsOnly()
        {
            Assert.True(CheckUtility.CheckStringIslkENGandNum("ab12"));
            // A space fails the letters-and-digits check.
            Assert.False(CheckUtility.CheckStringIslkENGandNum("ab 12"));
        }
    }
}
