/*
 * Header summary for one message, a smaller set of fields than ExMailHeaderClass plus a cPath
 * string, each exposed through a plain get/set property with no checks. Strings start as null and
 * no starts as 0 until assigned.
 */
namespace CaldeBex
{
    public class clsMessageHeader
    {
        /// <summary>
        /// An int, unlike the long szNo in ExMailHeaderClass, so copying that value here needs an
        /// explicit cast, and a value above 2,147,483,647 wraps to a negative number in an
        /// unchecked context or throws in a checked one.
        /// </summary>
        private int _no;
        /// <summary>
        /// Stored as given; nothing here checks that it is a valid path.
        /// </summary>
        private string _cPath;
        private string _szATTSTAT;
        private string _szTYPE;
        private string _szFrom;
        private string _szSubject;
        private string _szDate;
        private string _szTO;
        private string _szCC;
        private string _szBCC;

        public int no
        {
            get { return _no; }
            set { _no = value; }
        }

        public string cPath
        {
            get { return _cPath; }
            set { _cPath = value; }
        }

        public string szATTSTAT
        {
            get { return _szATTSTAT; }
            set { _szATTSTAT = value; }
        }

        public string szTYPE
        {
            get { return _szTYPE; }
            set { _szTYPE = value; }
        }

        public string szFrom
        {
            get { return _szFrom; }
            set { _szFrom = value; }
        }

        public string szSubject
        {
            get { return _szSubject; }
            set { _szSubject = value; }
        }

        public string szDate
        {
            get { return _szDate; }
            set { _szDate = value; }
        }

        public string szTO
        {
            get { return _szTO; }
            set { _szTO = value; }
        }

        public string szCC
        {
            get { return _szCC; }
            set { _szCC = value; }
        }

        public string szBCC
        {
            get { return _szBCC; }
            set { _szBCC = value; }
        }
    }
}
