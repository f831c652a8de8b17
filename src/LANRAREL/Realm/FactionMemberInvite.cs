/*
 * Carries a target role id and name, a source role id and name, two ints, two strings and an
 * Octets blob in a message of type 0x00004CFE. MarshalField writes each field by name with its
 * type's overload, and UnmarshalField reads it back with the matching call: unmarshal_long,
 * unmarshal_String, unmarshal_int or unmarshal_Octets. The order of fields on the wire comes from
 * the caller's sequence of names, and both sides must use the same one. AppendTo prints all nine
 * fields in declaration order.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberInvite : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004CFE;
 
        public long roleid = 0;
        public string rolename = "";
        public long src_roleid = 0;
        public string src_rolename = "";
        /// <summary>
        /// An int, carried and printed as a bare number.
        /// </summary>
        public int vip_level = 0;
        /// <summary>
        /// Also an int, with the same width on write and read.
        /// </summary>
        public int chat_channel = 0;
        public string msg = "";
        public string url = "";
        /// <summary>
        /// Starts as a new Octets instance rather than null, so a fresh message marshals and prints
        /// this field without setup.
        /// </summary>
        public Octets data = new Octets();

        /// <summary>
        /// The type passed here must stay equal to PROTOCOL_TYPE. The 2048 is handed to the base
        /// unchanged.
        /// </summary>
        public FactionMemberInvite() : base(0x00004CFE, 2048)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleid")
            {
                __os__.marshal(roleid);
                return true;
            }
            if (fieldName == "rolename")
            {
                __os__.marshal(rolename);
                return true;
            }
            if (fieldName == "src_roleid")
            {
                __os__.marshal(src_roleid);
                return true;
            }
            if (fieldName == "src_rolename")
            {
                __os__.marshal(src_rolename);
                return true;
            }
            if (fieldName == "vip_level")
            {
                __os__.marshal(vip_level);
                return true;
            }
            if (fieldName == "chat_channel")
            {
                __os__.marshal(chat_channel);
                return true;
            }
            if (fieldName == "msg")
            {
                __os__.marshal(msg);
                return true;
            }
            if (fieldName == "url")
            {
                __os__.marshal(url);
                return true;
            }
            // The byte blob uses the Octets overload of marshal, and UnmarshalField reads it back
            // with unmarshal_Octets.
            if (fieldName == "data")
            {
                __os__.marshal(data);
                return true;
            }
            // Only the nine declared names return true. Anything else returns false.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleid")
            {
                // Each read below mirrors its write: longs for the two role ids, ints for
                // vip_level and chat_channel, strings for the names, msg and url.
                roleid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "rolename")
            {
                rolename = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "src_roleid")
            {
                src_roleid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "src_rolename")
            {
                src_rolename = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "vip_level")
            {
                vip_level = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "chat_channel")
            {
                chat_channel = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "msg")
            {
                msg = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "url")
            {
                url = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "data")
            {
                // Replaces data with the Octets returned from the stream.
                data = __os__.unmarshal_Octets();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberInvite:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",roleid:").Append(roleid);
        	// String and Octets fields print through AppendEx, while numeric fields use Append.
        	sb.Append(",rolename:").AppendEx(rolename);
        	sb.Append(",src_roleid:").Append(src_roleid);
        	sb.Append(",src_rolename:").AppendEx(src_rolename);
        	sb.Append(",vip_level:").Append(vip_level);
        	sb.Append(",chat_channel:").Append(chat_channel);
        	sb.Append(",msg:").AppendEx(msg);
        	sb.Append(",url:").AppendEx(url);
        	sb.Append(",data:").AppendEx(data);
        	sb.Append("}}");
            return sb;
        }
    }
}
