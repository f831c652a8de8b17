/*
 * Carries two lists, successFriendInfo of GFriend records and successFriendInfoNew of
 * GServerRoleId objects, as a protocol message. MarshalField writes each list as a compact_uint32
 * count followed by its elements as MarshalData. UnmarshalField reads that count and rebuilds a
 * new list element by element. AppendTo prints each list in brackets, or "null" when the field is
 * null.
 */
using System;
using LANRAREL;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FriendApplicantAgree_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19417;

        /// <summary>
        /// Empty by default, so a message with no friends marshals as a count of 0.
        /// </summary>
        public List<GFriend> successFriendInfo = new List<GFriend> { };
        public List<GServerRoleId> successFriendInfoNew = new List<GServerRoleId> { };

        public FriendApplicantAgree_Re() : base(PROTOCOL_TYPE, 4096){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="successFriendInfo") {
                // A null list falls through to the else branch and writes count 0, so it reads
                // back as an empty list, not as null.
                if(successFriendInfo != null) {
                    // The cast to uint matches compact_uint32; a list of three GFriend entries
                    // writes 3 and then three nested records.
                    __os__.compact_uint32((uint)successFriendInfo.Count);
                    for(int __i0__ = 0; __i0__ < successFriendInfo.Count; ++__i0__) {
                        __os__.marshal((LANRAREL.Common.MarshalData)successFriendInfo[__i0__]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if(fieldName=="successFriendInfoNew") {
                if(successFriendInfoNew != null) {
                    __os__.compact_uint32((uint)successFriendInfoNew.Count);
                    for(int __i0__ = 0; __i0__ < successFriendInfoNew.Count; ++__i0__) {
                        __os__.marshal((LANRAREL.Common.MarshalData)successFriendInfoNew[__i0__]);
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
            if(fieldName=="successFriendInfo") {
                uint __size__=__os__.uncompact_uint32();
                // Replaces any existing list with a new one of the read capacity; the cast of a
                // count above int.MaxValue gives a negative capacity, which the List constructor
                // rejects with ArgumentOutOfRangeException.
                successFriendInfo = new List<GFriend>((int)__size__);
                for(uint __i0__ = 0; __i0__ < __size__; ++__i0__) {
                    // A fresh GFriend per element, passed to unmarshal and replaced by its result,
                    // keeps each list entry a separate object.
                    GFriend __x__=new GFriend();
                    __x__ = (GFriend)__os__.unmarshal(__x__);
                    successFriendInfo.Add(__x__);
                }
                return true;
            }
            if(fieldName=="successFriendInfoNew") {
                uint __size__=__os__.uncompact_uint32();
                successFriendInfoNew = new List<GServerRoleId>((int)__size__);
                for(uint __i0__ = 0; __i0__ < __size__; ++__i0__) {
                    GServerRoleId __x__=new GServerRoleId();
                    __x__ = (GServerRoleId)__os__.unmarshal(__x__);
                    successFriendInfoNew.Add(__x__);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FriendApplicantAgree_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",successFriendInfo:");
            if(successFriendInfo != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < successFriendInfo.Count; ++__i0__) {
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)successFriendInfo[__i0__]);
                    // Stopping at the last index keeps commas only between entries; two records
                    // print as [a,b] and none as [].
                    if( __i0__ == successFriendInfo.Count - 1 ) break;
                    sb.Append(',');
                }
                sb.Append("]");
            } else {
                // null is printed only for a null field; an empty list prints [].
                sb.Append("null");
            }
            sb.Append(",successFriendInfoNew:");
            if(successFriendInfoNew != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < successFriendInfoNew.Count; ++__i0__) {
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)successFriendInfoNew[__i0__]);
                    if( __i0__ == successFriendInfoNew.Count - 1 ) break;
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
