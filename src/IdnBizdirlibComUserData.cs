/*
 * Gathers one user record: text details, several true/false flags, a numeric id, an array of image
 * records and a nested address record. Every property is a plain get/set over a private field, so
 * nothing is validated or derived and no property changes another. For example, is_phone_visible,
 * has_phone and phone are stored independently, so setting has_phone to false leaves phone as it
 * was. A new instance starts with null strings, array and objects, false flags and an Id of 0.
 */
using System;
using System.Diagnostics;

namespace Obsalin
{
    public class IdnBizdirlibComUserData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _about;

        public String about
        {
            get
            {
                return _about;
            }
            set
            {
                _about = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _anonymous;

        public Boolean anonymous
        {
            get
            {
                return _anonymous;
            }
            set
            {
                _anonymous = value;
            }
        }
        /// <summary>
        /// The backing field is named _hasPhone while the property is has_phone; the property name
        /// is what callers see.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _hasPhone;

        public Boolean has_phone
        {
            get
            {
                return _hasPhone;
            }
            set
            {
                _hasPhone = value;
            }
        }
        /// <summary>
        /// This Id is 32-bit, while IdnBizdirlibComUserImages.Id is 64-bit. An image id above
        /// 2,147,483,647 cannot be copied into a user Id without a cast that loses data.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _id;

        public Int32 Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// The setter keeps the caller's array itself, not a copy. Later changes to that array's
        /// elements show through this property, and the value may be null or empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IdnBizdirlibComUserImages[] _images;

        public IdnBizdirlibComUserImages[] images
        {
            get
            {
                return _images;
            }
            set
            {
                _images = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _isBanned;

        public Boolean is_banned
        {
            get
            {
                return _isBanned;
            }
            set
            {
                _isBanned = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _isBusiness;

        public Boolean is_business
        {
            get
            {
                return _isBusiness;
            }
            set
            {
                _isBusiness = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _isPhoneVisible;

        public Boolean is_phone_visible
        {
            get
            {
                return _isPhoneVisible;
            }
            set
            {
                _isPhoneVisible = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _lang;

        public String Lang
        {
            get
            {
                return _lang;
            }
            set
            {
                _lang = value;
            }
        }
        /// <summary>
        /// Because locations is typed Object, any value or null can be stored, and a reader must
        /// check the runtime type before using it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Object _locations;

        public Object locations
        {
            get
            {
                return _locations;
            }
            set
            {
                _locations = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _name;

        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _nameProvided;

        public Boolean name_provided
        {
            get
            {
                return _nameProvided;
            }
            set
            {
                _nameProvided = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _phone;

        public String phone
        {
            get
            {
                return _phone;
            }
            set
            {
                _phone = value;
            }
        }
        /// <summary>
        /// Assigning shares the address object rather than copying it, so an edit made through
        /// either reference is seen through both.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IdnBizdirlibComShowroomAddress _showroomAddress;

        public IdnBizdirlibComShowroomAddress showroom_address
        {
            get
            {
                return _showroomAddress;
            }
            set
            {
                _showroomAddress = value;
            }
        }
        /// <summary>
        /// Any string is accepted here; no set of allowed status values is enforced.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _verificationStatus;

        public String verification_status
        {
            get
            {
                return _verificationStatus;
            }
            set
            {
                _verificationStatus = value;
            }
        }
    }
}
