/*
 * Carries one list of GFriendApplicant records, friendApplicantList, as a protocol message.
 * MarshalField writes a compact_uint32 count and then each record as MarshalData. UnmarshalField
 * reads the count and rebuilds the list with a new record per slot, and AppendTo prints the
 * records in brackets, or "null" for a null field.
 */
using System;
using LANRAREL;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FriendApplicantListGet_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19403;

        /// <summary>
        /// Empty by default, so the message marshals as a count of 0 until entries are added.
        /// </summary>
        public List<GFriendApplicant> friendApplicantList = new List<GFriendApplicant> { };

        public FriendApplicantListGet_Re() : base(PROTOCOL_TYPE, 4096){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="friendApplicantList") {
                // Null takes the else branch and writes 0, so null and empty look the same on the
                // wire and both read back as an empty list.
                if(friendApplicantList != null) {
                    __os__.compact_uint32((uint)friendApplicantList.Count);
                    for(int __i0__ = 0; __i0__ < friendApplicantList.Count; ++__i0__) {
                        __os__.marshal((LANRAREL.Common.MarshalData)friendApplicantList[__i0__]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="friendApplicantList") {
                uint __size__=__os__.uncompact_uint32();
                // The list is rebuilt from scratch; a count over int.MaxValue goes negative in the
                // cast, and the List constructor throws ArgumentOutOfRangeException.
                friendApplicantList = new List<GFriendApplicant>((int)__size__);
                for(uint __i0__ = 0; __i0__ < __size__; ++__i0__) {
                    // Each applicant starts as a new object and is then replaced by the one
                    // unmarshal returns, so no two slots share an instance.
                    GFriendApplicant __x__=new GFriendApplicant();
                    __x__ = (GFriendApplicant)__os__.unmarshal(__x__);
                    friendApplicantList.Add(__x__);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FriendApplicantListGet_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",friendApplicantList:");
            if(friendApplicantList != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < friendApplicantList.Count; ++__i0__) {
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)friendApplicantList[__i0__]);
                    // The break on the last index means two applicants print as [a,b] and none as
                    // [].
                    if( __i0__ == friendApplicantList.Count - 1 ) break;
                    sb.Append(',');
                }
                sb.Append("]");
            } else {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }
}
