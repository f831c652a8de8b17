/*
 * Carries two lists, resultIdList of longs and resultIdListNew of GServerRoleId objects, as a
 * protocol message. Each list goes on the wire as a compact_uint32 count followed by that many
 * elements, and UnmarshalField rebuilds a fresh list from the same layout. AppendTo prints each
 * list in brackets, or "null" for a null list. The two lists are written and read on their own,
 * and nothing here keeps their lengths equal.
 */
using System;
using LANRAREL;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FriendApplicantAgree : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19416;

        /// <summary>
        /// Initialised empty so marshalling and AppendTo find a list; a null assigned later still
        /// marshals, as a count of 0.
        /// </summary>
        public List<long> resultIdList = new List<long> { };
        public List<GServerRoleId> resultIdListNew = new List<GServerRoleId> { };

        public FriendApplicantAgree() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="resultIdList") {
                // A null list writes count 0, the same bytes as an empty list, so a reader cannot
                // tell them apart and gets an empty list back.
                if(resultIdList != null) {
                    // The count goes first because the reader needs it to know how many longs
                    // follow; [5, 9] writes 2, then 5, then 9.
                    __os__.compact_uint32((uint)resultIdList.Count);
                    for(int __i0__ = 0; __i0__ < resultIdList.Count; ++__i0__) {
                        __os__.marshal(resultIdList[__i0__]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if(fieldName=="resultIdListNew") {
                if(resultIdListNew != null) {
                    __os__.compact_uint32((uint)resultIdListNew.Count);
                    for(int __i0__ = 0; __i0__ < resultIdListNew.Count; ++__i0__) {
                        __os__.marshal((LANRAREL.Common.MarshalData)resultIdListNew[__i0__]);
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
            if(fieldName=="resultIdList") {
                uint __size__=__os__.uncompact_uint32();
                // Builds a new list sized to the count and replaces the old one; a count above
                // int.MaxValue turns negative in the cast, and the List constructor throws
                // ArgumentOutOfRangeException.
                resultIdList = new List<long>((int)__size__);
                for(uint __i0__ = 0; __i0__ < __size__; ++__i0__) {
                    long __x__=0;
                    __x__ = __os__.unmarshal_long();
                    resultIdList.Add(__x__);
                }
                return true;
            }
            if(fieldName=="resultIdListNew") {
                uint __size__=__os__.uncompact_uint32();
                resultIdListNew = new List<GServerRoleId>((int)__size__);
                for(uint __i0__ = 0; __i0__ < __size__; ++__i0__) {
                    // Each element starts from a new GServerRoleId and keeps the object unmarshal
                    // returns, so elements never share an instance.
                    GServerRoleId __x__=new GServerRoleId();
                    __x__ = (GServerRoleId)__os__.unmarshal(__x__);
                    resultIdListNew.Add(__x__);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FriendApplicantAgree:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",resultIdList:");
            if(resultIdList != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < resultIdList.Count; ++__i0__) {
                    sb.Append( resultIdList[__i0__] );
                    // Breaking on the last index avoids a trailing comma: [5, 9] prints as [5,9],
                    // and an empty list skips the loop and prints [].
                    if( __i0__ == resultIdList.Count - 1 ) break;
                    sb.Append(',');
                }
                sb.Append("]");
            } else {
                // A null list prints as the word null, though on the wire it was written as an
                // empty list.
                sb.Append("null");
            }
            sb.Append(",resultIdListNew:");
            if(resultIdListNew != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < resultIdListNew.Count; ++__i0__) {
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)resultIdListNew[__i0__]);
                    if( __i0__ == resultIdListNew.Count - 1 ) break;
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
