/*
 * Defines a protocol message with no fields of its own. MarshalField and UnmarshalField return
 * false for every name and never touch the stream, so the text from AppendTo shows only the type
 * id and serial. Any identity it has on the wire comes from those base-class values.
 */
using System;
using LANRAREL;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FriendApplicantListGet : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19402;

        public FriendApplicantListGet() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {

            return false;
        }

        protected override bool UnmarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {

            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FriendApplicantListGet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }
    }
}
