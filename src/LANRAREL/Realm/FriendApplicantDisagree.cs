/*
 * Carries two lists, resultIdList of longs and resultIdListNew of GServerRoleId objects, as a
 * protocol message. On the wire each list is a compact_uint32 count then its elements, longs
 * through marshal and role ids as MarshalData. UnmarshalField reads the count first and fills a
 * newly built list, and AppendTo prints bracketed lists or "null". The lists are handled
 * separately, and nothing here ties their lengths together.
 */
using System;
using LANRAREL;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FriendApplicantDisagree : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19425;

        /// <summary>
        /// Starts empty rather than null, so the first marshal writes count 0 with no elements.
        /// </summary>
        public List<long> resultIdList = new List<long> { };
        public List<GServerRoleId> resultIdListNew = new List<GServerRoleId> { };

        public FriendApplicantDisagree() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="resultIdList") {
                // Null and empty both write a single count of 0, so after a read the field is an
                // empty list either way.
                if(resultIdList != null) {
                    // Writing the count before the elements lets the reader size its loop; a list
                    // of one id, 42, writes 1 and then 42.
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
                // The new list replaces the field outright, so nothing from an earlier read
                // survives; a count past int.MaxValue becomes negative in the cast and makes the
                // List constructor throw ArgumentOutOfRangeException.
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
                    // The placeholder GServerRoleId is passed to unmarshal, and the returned
                    // object is what goes into the list.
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
            sb.Append("{FriendApplicantDisagree:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",resultIdList:");
            if(resultIdList != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < resultIdList.Count; ++__i0__) {
                    sb.Append( resultIdList[__i0__] );
                    // The break on the final index leaves no trailing comma; ids 3 and 4 print as
                    // [3,4].
                    if( __i0__ == resultIdList.Count - 1 ) break;
                    sb.Append(',');
                }
                sb.Append("]");
            } else {
                // Unlike the wire format, the text form tells null apart from empty: null prints
                // "null" and empty prints "[]".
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
