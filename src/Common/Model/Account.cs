namespace Common.Model
{
    /// <summary>The properties of an account head that its sub-accounts copy.</summary>
    public class Account
    {
        public string acactid = string.Empty;
        public string acsuperid = string.Empty;
        public int balsheet;
        public int hassubac;
        public int linksub;
        public int inveffect;
    }
}
