/*
 * Holds nineteen integer values, one per party KYC field name such as area, pin, pannum and
 * addressProof. Each value sits behind a plain get/set property with no checks. Every value starts
 * at 0 until set, and nothing in the class ties the values together or limits their range.
 */
namespace Share.Model
{
    /// <summary>
    /// Has only the implicit parameterless constructor, so a new instance has all nineteen values
    /// at 0.
    /// </summary>
    public class PartyKYCAct
    {
        private int _parentName;

        /// <summary>
        /// parentName is stored as an int like every other field here, not as text.
        /// </summary>
        public int parentName
        {
            get { return _parentName; }
            set { _parentName = value; }
        }

        private int _area;

        public int area
        {
            get { return _area; }
            set { _area = value; }
        }

        private int _villagecity;

        public int villagecity
        {
            get { return _villagecity; }
            set { _villagecity = value; }
        }

        private int _doorno;

        public int doorno
        {
            get { return _doorno; }
            set { _doorno = value; }
        }

        private int _address1;

        public int address1
        {
            get { return _address1; }
            set { _address1 = value; }
        }

        private int _address2;

        public int address2
        {
            get { return _address2; }
            set { _address2 = value; }
        }

        private int _post;

        public int post
        {
            get { return _post; }
            set { _post = value; }
        }

        private int _pin;

        /// <summary>
        /// pin, like pannum and dlnum, is an int, so it holds only values from -2147483648 to
        /// 2147483647.
        /// </summary>
        public int pin
        {
            get { return _pin; }
            set { _pin = value; }
        }

        private int _dboage;

        public int dboage
        {
            get { return _dboage; }
            set { _dboage = value; }
        }

        private int _sex;

        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }


        private int _caste;

        public int caste
        {
            get { return _caste; }
            set { _caste = value; }
        }

        private int _pannum;

        public int pannum
        {
            get { return _pannum; }
            set { _pannum = value; }
        }

        private int _voterIdnum;

        /// <summary>
        /// The public name voteridnum differs in casing from its backing field _voterIdnum; code
        /// that looks the value up by property name must use voteridnum.
        /// </summary>
        public int voteridnum
        {
            get { return _voterIdnum; }
            set { _voterIdnum = value; }
        }

        private int _passportnum;

        public int passportnum
        {
            get { return _passportnum; }
            set { _passportnum = value; }
        }

        private int _rationCardnum;

        public int rationCardnum
        {
            get { return _rationCardnum; }
            set { _rationCardnum = value; }
        }

        private int _dlnum;

        public int dlnum
        {
            get { return _dlnum; }
            set { _dlnum = value; }
        }

        private int _aadharcardnum;

        public int aadharcardnum
        {
            get { return _aadharcardnum; }
            set { _aadharcardnum = value; }
        }

        private int _contactinfo;

        public int contactinfo
        {
            get { return _contactinfo; }
            set { _contactinfo = value; }
        }
        private int _addressProof;

        public int addressProof
        {
            get { return _addressProof; }
            set { _addressProof = value; }
        }
    }
}
