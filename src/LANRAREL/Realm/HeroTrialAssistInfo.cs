/*
 * Carries a request of type 11622 with a list of 64-bit role uuids. The list is written as a
 * compact count followed by one long per entry, and is read back by taking the count and then that
 * many longs. AppendTo prints the uuids in brackets, or null when the list is null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroTrialAssistInfo : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11622;

    
        public List<Int64> role_uuids;
        /// <summary>
        /// The list starts empty, not null. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroTrialAssistInfo()
            : base(11622, 1024)
        { this.role_uuids = new List<Int64>(); }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("role_uuids" == fieldName)
            {
                // A null list is encoded as count 0, so it reads back as an empty list.
                if (role_uuids != null)
                {
                    // For uuids [7,9] this writes 2, then 7 and 9 as longs, in list order.
                    __os__.compact_uint32((UInt32)(role_uuids.Count));
                    for (int c = 0; c < role_uuids.Count; c++)
                    {
                        Int64 d = role_uuids[c];
                        __os__.marshal(d);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
            return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("role_uuids" == fieldName)
            {
                UInt32 b = __os__.uncompact_uint32();
                // The count presizes the list. A count above int.MaxValue turns negative in the
                // cast, and the List constructor throws ArgumentOutOfRangeException.
                role_uuids = new List<Int64>((int)b);
                for (UInt32 c = 0; c < b; c++)
                {
                    Int64 d = 0;
                    d = __os__.unmarshal_long();
                    role_uuids.Add(d);
                }
            return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroTrialAssistInfo:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",role_uuids:");
            if (role_uuids != null)
            {
                sb.Append('[');
                for (int b = 0; b < role_uuids.Count; b++)
                {
                    // A comma precedes every element after index 0, giving [7,9]. An empty list
                    // prints [].
                    if (b != 0) sb.Append(',');
                    sb.Append(role_uuids[b]);
                }
                sb.Append(']');
            }
            else
            {
                sb.Append("null");
            }
            return sb.Append("}}");
        }
    

    }
}
