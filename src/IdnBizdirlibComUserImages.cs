using System;
using System.Diagnostics;

namespace Obsalin
{
    /// <summary>
    /// Holds one listing image. Only height is stored, and the setters accept any value, including
    /// zero or negative.
    /// </summary>
    public class IdnBizdirlibComUserImages
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qm;

        public String external_id
        {
            get
            {
                return qm;
            }
            set
            {
                qm = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 qn;

        public Int32 height
        {
            get
            {
                return qn;
            }
            set
            {
                qn = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 qo;

        /// <summary>
        /// Int64, unlike the Int32 profile Id, so values above 2,147,483,647 fit here but not
        /// there.
        /// </summary>
        public Int64 Id
        {
            get
            {
                return qo;
            }
            set
            {
                qo = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String qp;

        public String Url
        {
            get
            {
                return qp;
            }
            set
            {
                qp = value;
            }
        }
    }
}
