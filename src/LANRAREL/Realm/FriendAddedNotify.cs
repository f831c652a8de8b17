/*
 * Carries a version string and a GFriend record as a protocol message. The base Protocol names
 * each field in turn, MarshalField writes the string with marshal and the record as MarshalData,
 * and UnmarshalField reads them back with unmarshal_String and unmarshal. AppendTo prints both
 * after the type and serial.
 */
using System;
using LANRAREL;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FriendAddedNotify : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19423;

        /// <summary>
        /// Defaults to the empty string rather than null, so a message built without setting it
        /// still has a string to write and print.
        /// </summary>
        public String version = "";
        public GFriend friendInfo = new GFriend();

        public FriendAddedNotify() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="version") {
                __os__.marshal(version);
                return true;
            }
            if(fieldName=="friendInfo") {
                __os__.marshal((LANRAREL.Common.MarshalData)friendInfo);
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
            if(fieldName=="friendInfo") {
                // The current friendInfo is passed to unmarshal, and the returned GFriend takes
                // its place.
                friendInfo = (GFriend)__os__.unmarshal(friendInfo);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FriendAddedNotify:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // The string is printed through ProtocolExtension.AppendEx, as the nested friendInfo
            // is, rather than through a plain Append.
            sb.Append(",version:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, version);
            sb.Append(",friendInfo:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)friendInfo);
            sb.Append("}}");
            return sb;
        }
    }
}
