using System;
using System.Diagnostics;

namespace Obsalin
{
    /// <summary>
    /// Showroom address of one profile. All fields are strings stored as given, so whoever formats
    /// the address must handle empty or null parts.
    /// </summary>
    public class IdnBizdirlibComShowroomAddress
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qq;

        /// <summary>
        /// Kept as a string so leading zeros survive; "012345" would become 12345 as a number.
        /// </summary>
        public String Pincode
        {
            get
            {
                return qq;
            }
            set
            {
                qq = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qr;

        public String addressLine1
        {
            get
            {
                return qr;
            }
            set
            {
                qr = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qs;

        public String addressLine2
        {
            get
            {
                return qs;
            }
            set
            {
                qs = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qt;

        public String locality
        {
            get
            {
                return qt;
            }
            set
            {
                qt = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qu;

        public String City
        {
            get
            {
                return qu;
            }
            set
            {
                qu = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qv;

        public String state
        {
            get
            {
                return qv;
            }
            set
            {
                qv = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qw;

        /// <summary>
        /// Coordinates stay as text. Parse them with the invariant culture, since "12.5" read under
        /// a culture that uses a decimal comma fails or is misread.
        /// </summary>
        public String latitude
        {
            get
            {
                return qw;
            }
            set
            {
                qw = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qx;

        public String longitude
        {
            get
            {
                return qx;
            }
            set
            {
                qx = value;
            }
        }
    }
}
