/*
 * Carries four fields as a protocol message: a version string, a GFriendApplicant record, a long
 * deleteApplicantId and a GServerRoleId deleteApplicantIdNew. The base Protocol names each field,
 * and MarshalField and UnmarshalField write or read it with the overload that matches its type:
 * string, long or MarshalData. AppendTo prints all four after the type and serial. Every field has
 * a non-null default, so a message that sets only some of them still marshals and prints.
 */
using System;
using LANRAREL;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FriendApplyNotify : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19410;

        /// <summary>
        /// The empty-string default keeps marshal and AppendEx from receiving null when no version
        /// is set.
        /// </summary>
        public String version = "";
        public GFriendApplicant friendApplicantInfo = new GFriendApplicant();
        /// <summary>
        /// 0 is what goes on the wire when this id is left unset.
        /// </summary>
        public long deleteApplicantId = 0;
        /// <summary>
        /// Starts as a new GServerRoleId, so this nested field can be written even if only
        /// deleteApplicantId is set.
        /// </summary>
        public GServerRoleId deleteApplicantIdNew = new GServerRoleId();

        public FriendApplyNotify() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="version") {
                __os__.marshal(version);
                return true;
            }
            if(fieldName=="friendApplicantInfo") {
                __os__.marshal((LANRAREL.Common.MarshalData)friendApplicantInfo);
                return true;
            }
            if(fieldName=="deleteApplicantId") {
                __os__.marshal(deleteApplicantId);
                return true;
            }
            if(fieldName=="deleteApplicantIdNew") {
                __os__.marshal((LANRAREL.Common.MarshalData)deleteApplicantIdNew);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="version") {
                version = __os__.unmarshal_String();
                return true;
            }
            if(fieldName=="friendApplicantInfo") {
                // unmarshal receives the current applicant object, and its result, cast back,
                // becomes the field.
                friendApplicantInfo = (GFriendApplicant)__os__.unmarshal(friendApplicantInfo);
                return true;
            }
            if(fieldName=="deleteApplicantId") {
                // unmarshal_long must match the long overload of marshal used for this field, or
                // the stream would fall out of step for any later field.
                deleteApplicantId = __os__.unmarshal_long();
                return true;
            }
            if(fieldName=="deleteApplicantIdNew") {
                deleteApplicantIdNew = (GServerRoleId)__os__.unmarshal(deleteApplicantIdNew);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FriendApplyNotify:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",version:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, version);
            sb.Append(",friendApplicantInfo:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)friendApplicantInfo);
            // The long is appended directly, while the other three fields go through
            // ProtocolExtension.AppendEx.
            sb.Append(",deleteApplicantId:").Append(deleteApplicantId);
            sb.Append(",deleteApplicantIdNew:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)deleteApplicantIdNew);
            sb.Append("}}");
            return sb;
        }
    }
}
