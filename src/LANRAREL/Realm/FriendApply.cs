/*
 * Carries two lists, uuids of longs and serverRoleIds of GServerRoleId objects, as a protocol
 * message. Both use the same wire layout: a compact_uint32 count, then each element, longs through
 * marshal and role ids as MarshalData. UnmarshalField reads the count first and builds a new list
 * of that size. AppendTo prints each list in brackets, or "null" for a null field. The two lists
 * are independent here, and nothing checks that their lengths match.
 */
using System;
using LANRAREL;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FriendApply : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19404;

        /// <summary>
        /// Empty rather than null by default, so an untouched message writes count 0 for uuids.
        /// </summary>
        public List<long> uuids = new List<long> { };
        public List<GServerRoleId> serverRoleIds = new List<GServerRoleId> { };

        public FriendApply() : base(PROTOCOL_TYPE, 4096){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="uuids") {
                // A null uuids writes count 0 and no elements, which reads back as an empty list,
                // not as null.
                if(uuids != null) {
                    // The count lets the reader stop at the right place; uuids 7 and 8 write 2,
                    // then 7, then 8.
                    __os__.compact_uint32((uint)uuids.Count);
                    for(int __i0__ = 0; __i0__ < uuids.Count; ++__i0__) {
                        __os__.marshal(uuids[__i0__]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if(fieldName=="serverRoleIds") {
                if(serverRoleIds != null) {
                    __os__.compact_uint32((uint)serverRoleIds.Count);
                    for(int __i0__ = 0; __i0__ < serverRoleIds.Count; ++__i0__) {
                        __os__.marshal((LANRAREL.Common.MarshalData)serverRoleIds[__i0__]);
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
            if(fieldName=="uuids") {
                uint __size__=__os__.uncompact_uint32();
                // A fresh list replaces the field on each read; a count over int.MaxValue casts to
                // a negative capacity, and the List constructor throws
                // ArgumentOutOfRangeException.
                uuids = new List<long>((int)__size__);
                for(uint __i0__ = 0; __i0__ < __size__; ++__i0__) {
                    long __x__=0;
                    __x__ = __os__.unmarshal_long();
                    uuids.Add(__x__);
                }
                return true;
            }
            if(fieldName=="serverRoleIds") {
                uint __size__=__os__.uncompact_uint32();
                serverRoleIds = new List<GServerRoleId>((int)__size__);
                for(uint __i0__ = 0; __i0__ < __size__; ++__i0__) {
                    // The new GServerRoleId only seeds unmarshal; the returned object is what
                    // enters the list.
                    GServerRoleId __x__=new GServerRoleId();
                    __x__ = (GServerRoleId)__os__.unmarshal(__x__);
                    serverRoleIds.Add(__x__);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FriendApply:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",uuids:");
            if(uuids != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < uuids.Count; ++__i0__) {
                    sb.Append( uuids[__i0__] );
                    // Breaking on the last element leaves commas only between values, so [7,8] has
                    // a single comma and an empty list prints [].
                    if( __i0__ == uuids.Count - 1 ) break;
                    sb.Append(',');
                }
                sb.Append("]");
            } else {
                // The text form keeps null distinct from empty even though the wire form does not.
                sb.Append("null");
            }
            sb.Append(",serverRoleIds:");
            if(serverRoleIds != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < serverRoleIds.Count; ++__i0__) {
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)serverRoleIds[__i0__]);
                    if( __i0__ == serverRoleIds.Count - 1 ) break;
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
