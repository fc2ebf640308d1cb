/*
 * Three plain data classes hold one directory listing: a member record that owns an array of image
 * records and one showroom address record. Every property simply reads or writes a private backing
 * field, with no validation, defaulting or change notification, so any value a caller or
 * deserializer assigns is kept exactly as given. Nothing is computed and no call order is needed.
 * An unset reference stays null, an unset bool stays false and an unset number stays zero.
 */
namespace Obsalin
{
    /// <summary>
    /// The public property names are lower-case or snake_case while their fields are camelCase. Any
    /// code that binds by property name sees only the property spellings.
    /// </summary>
    public class IdnBizdirlibComUserData
    {
        /// <summary>
        /// Hiding each backing field from the debugger's variable view means an inspected instance
        /// shows only its properties, not every value twice.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _about;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _anonymous;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _hasPhone;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _id;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IdnBizdirlibComUserImages[] _images;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isBanned;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isBusiness;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isPhoneVisible;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _lang;

        /// <summary>
        /// Typed as object, so it accepts any shape and the class never inspects it. A reader must
        /// check the runtime type before using it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private object _locations;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _name;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _nameProvided;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _phone;

        /// <summary>
        /// A single address, not an array. A listing with no showroom leaves this null, so readers
        /// must check before reaching city or coordinates.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IdnBizdirlibComShowroomAddress _showroomAddress;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _verificationStatus;

        public string about
        {
            set { _about = value; }
            get { return _about; }
        }

        public bool anonymous
        {
            set { _anonymous = value; }
            get { return _anonymous; }
        }

        /// <summary>
        /// has_phone, is_phone_visible and phone are set independently. Nothing keeps them
        /// consistent, so has_phone can be true while phone is null or empty.
        /// </summary>
        public bool has_phone
        {
            set { _hasPhone = value; }
            get { return _hasPhone; }
        }

        public int id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// The array is stored and returned as the same reference, so changes a caller makes to its
        /// elements show through this member. It is null until assigned, not empty.
        /// </summary>
        public IdnBizdirlibComUserImages[] images
        {
            set { _images = value; }
            get { return _images; }
        }

        public bool is_banned
        {
            set { _isBanned = value; }
            get { return _isBanned; }
        }

        public bool is_business
        {
            set { _isBusiness = value; }
            get { return _isBusiness; }
        }

        public bool is_phone_visible
        {
            set { _isPhoneVisible = value; }
            get { return _isPhoneVisible; }
        }

        public string lang
        {
            set { _lang = value; }
            get { return _lang; }
        }

        /// <summary>
        /// Whatever object was assigned comes back unchanged. No conversion happens on either read
        /// or write.
        /// </summary>
        public object locations
        {
            set { _locations = value; }
            get { return _locations; }
        }

        public string name
        {
            set { _name = value; }
            get { return _name; }
        }

        public bool name_provided
        {
            set { _nameProvided = value; }
            get { return _nameProvided; }
        }

        public string phone
        {
            set { _phone = value; }
            get { return _phone; }
        }

        public IdnBizdirlibComShowroomAddress showroom_address
        {
            set { _showroomAddress = value; }
            get { return _showroomAddress; }
        }

        public string verification_status
        {
            set { _verificationStatus = value; }
            get { return _verificationStatus; }
        }
    }

    /// <summary>
    /// One gallery picture. Only height is held, with no width, so the aspect ratio cannot be
    /// derived from this record alone.
    /// </summary>
    public class IdnBizdirlibComUserImages
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _externalId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _height;

        /// <summary>
        /// A long, unlike the member id, which is an int. Values too large for an int fit here.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long _id;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _url;

        public string external_id
        {
            set { _externalId = value; }
            get { return _externalId; }
        }

        public int height
        {
            set { _height = value; }
            get { return _height; }
        }

        public long id
        {
            set { _id = value; }
            get { return _id; }
        }

        public string url
        {
            set { _url = value; }
            get { return _url; }
        }
    }

    /// <summary>
    /// Every part, coordinates included, is a string, so empty or malformed values are stored as
    /// they come.
    /// </summary>
    public class IdnBizdirlibComShowroomAddress
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _pincode;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _addressLine1;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _addressLine2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _locality;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _city;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _state;

        /// <summary>
        /// Kept as text, not a number, so callers must parse it themselves. Parsing with the
        /// current culture can misread a decimal point, for example reading "12.5" as 125 where the
        /// comma is the decimal separator, so an invariant culture is the steady choice.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _latitude;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _longitude;

        /// <summary>
        /// The only PascalCase property in the class, unlike its lower-case and camelCase siblings.
        /// Code that matches names case-sensitively must use this exact spelling.
        /// </summary>
        public string Pincode
        {
            set { _pincode = value; }
            get { return _pincode; }
        }

        public string addressLine1
        {
            set { _addressLine1 = value; }
            get { return _addressLine1; }
        }

        public string addressLine2
        {
            set { _addressLine2 = value; }
            get { return _addressLine2; }
        }

        public string locality
        {
            set { _locality = value; }
            get { return _locality; }
        }

        public string city
        {
            set { _city = value; }
            get { return _city; }
        }

        public string state
        {
            set { _state = value; }
            get { return _state; }
        }

        public string latitude
        {
            set { _latitude = value; }
            get { return _latitude; }
        }

        public string longitude
        {
            set { _longitude = value; }
            get { return _longitude; }
        }
    }
}
