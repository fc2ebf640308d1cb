using System;
using System.Diagnostics;

namespace Obsalin
{
    /// <summary>
    /// Holds one member profile. Every setter stores its value as given, with no validation, so any
    /// field may be null or default after loading.
    /// </summary>
    public class IdnBizdirlibComUserData
    {
        /// <summary>
        /// Hiding each backing field keeps the debugger view to the public properties, so values
        /// are not shown twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String px;

        public String about
        {
            get
            {
                return px;
            }
            set
            {
                px = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean py;

        public Boolean anonymous
        {
            get
            {
                return py;
            }
            set
            {
                py = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean pz;

        /// <summary>
        /// has_phone, is_phone_visible and phone are stored independently and nothing here keeps
        /// them consistent, so check phone for null even when a flag is true.
        /// </summary>
        public Boolean has_phone
        {
            get
            {
                return pz;
            }
            set
            {
                pz = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 qa;

        /// <summary>
        /// Profile ids are Int32 while image ids are Int64, so an image id cannot be stored here
        /// without a range check.
        /// </summary>
        public Int32 Id
        {
            get
            {
                return qa;
            }
            set
            {
                qa = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IdnBizdirlibComUserImages[] qb;

        /// <summary>
        /// Assigning an array stores the reference, not a copy. It may be null or empty.
        /// </summary>
        public IdnBizdirlibComUserImages[] images
        {
            get
            {
                return qb;
            }
            set
            {
                qb = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean qc;

        public Boolean is_banned
        {
            get
            {
                return qc;
            }
            set
            {
                qc = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean qd;

        public Boolean is_business
        {
            get
            {
                return qd;
            }
            set
            {
                qd = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean qe;

        public Boolean is_phone_visible
        {
            get
            {
                return qe;
            }
            set
            {
                qe = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qf;

        public String Lang
        {
            get
            {
                return qf;
            }
            set
            {
                qf = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Object qg;

        /// <summary>
        /// Typed as Object, so no shape is enforced; callers must check the runtime type before
        /// using it.
        /// </summary>
        public Object locations
        {
            get
            {
                return qg;
            }
            set
            {
                qg = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qh;

        public String Name
        {
            get
            {
                return qh;
            }
            set
            {
                qh = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean qi;

        public Boolean name_provided
        {
            get
            {
                return qi;
            }
            set
            {
                qi = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qj;

        public String phone
        {
            get
            {
                return qj;
            }
            set
            {
                qj = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IdnBizdirlibComShowroomAddress qk;

        public IdnBizdirlibComShowroomAddress showroom_address
        {
            get
            {
                return qk;
            }
            set
            {
                qk = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String ql;

        public String verification_status
        {
            get
            {
                return ql;
            }
            set
            {
                ql = value;
            }
        }
    }
}
