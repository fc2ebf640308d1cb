/*
 * Describes one image entry, held in the images array of IdnBizdirlibComUserData. It has an
 * external id, a height, a numeric Id and a URL, all as plain get/set properties that store values
 * without checking.
 */
using System;
using System.Diagnostics;

namespace Obsalin
{
    public class IdnBizdirlibComUserImages
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _externalId;

        public String external_id
        {
            get
            {
                return _externalId;
            }
            set
            {
                _externalId = value;
            }
        }
        /// <summary>
        /// Height is not checked, so zero or negative values are kept as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _height;

        public Int32 height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }
        /// <summary>
        /// This Id is 64-bit, so values above Int32.MaxValue fit here but not in the 32-bit user
        /// Id.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 _id;

        public Int64 Id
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
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _url;

        public String Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }
    }
}
