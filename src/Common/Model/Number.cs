namespace Common.Model
{
    /// <summary>A number series' configuration on a date, and the number it gives out.</summary>
    public class Number
    {
        /// <summary>0 = the number is made automatically, 1 = it is entered by hand.</summary>
        public int noEntryType;
        public string no = string.Empty;
        public string pZero = string.Empty;
        public string pPfix = string.Empty;
        public int vcNo;
        public string sPfix = string.Empty;
    }
}
