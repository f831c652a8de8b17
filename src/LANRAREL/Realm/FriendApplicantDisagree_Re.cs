/*
 * Carries two lists, successIds of longs and successIdsNew of GServerRoleId objects, as a protocol
 * message. MarshalField writes each as a compact_uint32 count followed by its elements;
 * UnmarshalField reads the count and builds a new list of that many elements. AppendTo prints both
 * lists in brackets, or "null" for a null field. Each list is written and read without reference
 * to the other.
 */
using System;
using LANRAREL;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FriendApplicantDisagree_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19424;

        /// <summary>
        /// An empty default means an untouched message marshals successIds as a lone count of 0.
        /// </summary>
        public List<long> successIds = new List<long> { };
        public List<GServerRoleId> successIdsNew = new List<GServerRoleId> { };

        public FriendApplicantDisagree_Re() : base(PROTOCOL_TYPE, 4096){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="successIds") {
                // A null successIds writes the same single 0 as an empty list, so the receiving
                // side sees an empty list.
                if(successIds != null) {
                    // The count leads so the reader knows how many longs to take; ids 10, 20, 30
                    // write 3, 10, 20, 30.
                    __os__.compact_uint32((uint)successIds.Count);
                    for(int __i0__ = 0; __i0__ < successIds.Count; ++__i0__) {
                        __os__.marshal(successIds[__i0__]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if(fieldName=="successIdsNew") {
                if(successIdsNew != null) {
                    __os__.compact_uint32((uint)successIdsNew.Count);
                    for(int __i0__ = 0; __i0__ < successIdsNew.Count; ++__i0__) {
                        __os__.marshal((LANRAREL.Common.MarshalData)successIdsNew[__i0__]);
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
            if(fieldName=="successIds") {
                uint __size__=__os__.uncompact_uint32();
                // Each read allocates a fresh list with the count as capacity; a count above
                // int.MaxValue casts to a negative int, and the List constructor throws
                // ArgumentOutOfRangeException.
                successIds = new List<long>((int)__size__);
                for(uint __i0__ = 0; __i0__ < __size__; ++__i0__) {
                    long __x__=0;
                    __x__ = __os__.unmarshal_long();
                    successIds.Add(__x__);
                }
                return true;
            }
            if(fieldName=="successIdsNew") {
                uint __size__=__os__.uncompact_uint32();
                successIdsNew = new List<GServerRoleId>((int)__size__);
                for(uint __i0__ = 0; __i0__ < __size__; ++__i0__) {
                    // A new GServerRoleId per slot, replaced by what unmarshal returns, keeps the
                    // entries as distinct objects.
                    GServerRoleId __x__=new GServerRoleId();
                    __x__ = (GServerRoleId)__os__.unmarshal(__x__);
                    successIdsNew.Add(__x__);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FriendApplicantDisagree_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",successIds:");
            if(successIds != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < successIds.Count; ++__i0__) {
                    sb.Append( successIds[__i0__] );
                    // Breaking after the last element keeps the separator out of the end;
                    // [10,20,30] has two commas for three ids.
                    if( __i0__ == successIds.Count - 1 ) break;
                    sb.Append(',');
                }
                sb.Append("]");
            } else {
                // Prints null only when the field itself is null, which a read never produces,
                // since reads always build a list.
                sb.Append("null");
            }
            sb.Append(",successIdsNew:");
            if(successIdsNew != null) {
                sb.Append('[');
                for(int __i0__ = 0; __i0__ < successIdsNew.Count; ++__i0__) {
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)successIdsNew[__i0__]);
                    if( __i0__ == successIdsNew.Count - 1 ) break;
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
