/*
 * Holds one address as eight text properties, and IdnBizdirlibComUserData reaches it through its
 * showroom_address property. Each property is a plain get/set over its own private field. Nothing
 * is checked, converted or linked between them, so any value, including null or an empty string,
 * is kept and returned exactly as given. A new instance has every property null until a caller
 * sets it.
 */
using System;
using System.Diagnostics;

namespace Obsalin
{
    public class IdnBizdirlibComShowroomAddress
    {
        /// <summary>
        /// DebuggerBrowsableState.Never hides this backing field from debugger variable windows, so
        /// only the public property shows there; the same attribute is repeated on every field
        /// below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _pincode;

        public String Pincode
        {
            get
            {
                return _pincode;
            }
            set
            {
                _pincode = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _addressLine1;

        /// <summary>
        /// Property names mix casing (Pincode, addressLine1, City, state); renaming any of them
        /// changes the public member that code reading it must use.
        /// </summary>
        public String addressLine1
        {
            get
            {
                return _addressLine1;
            }
            set
            {
                _addressLine1 = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _addressLine2;

        public String addressLine2
        {
            get
            {
                return _addressLine2;
            }
            set
            {
                _addressLine2 = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _locality;

        public String locality
        {
            get
            {
                return _locality;
            }
            set
            {
                _locality = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _city;

        public String City
        {
            get
            {
                return _city;
            }
            set
            {
                _city = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _state;

        public String state
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }
        /// <summary>
        /// Latitude and longitude are held as strings, not numbers, so a caller that needs
        /// arithmetic must parse them and handle bad input itself; nothing here checks their format
        /// or range.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _latitude;

        public String latitude
        {
            get
            {
                return _latitude;
            }
            set
            {
                _latitude = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _longitude;

        public String longitude
        {
            get
            {
                return _longitude;
            }
            set
            {
                _longitude = value;
            }
        }
    }
}
