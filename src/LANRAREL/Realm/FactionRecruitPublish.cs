/*
 * Defines a recruitment-post message whose eight public fields are written to and read from an
 * OctetsStream one named field at a time. MarshalField and UnmarshalField test the field name
 * against the same eight strings. Each field uses the same type in both directions: int for what,
 * vip_level and chat_channel, long for src_roleid, string for the role name, msg and url, and
 * Octets for data. AppendTo prints every field for logging, in declaration order, after the type
 * and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    /*
     * 公会招募发送消息
     */
    public class FactionRecruitPublish : LANRAREL.IO.Protocol
    {
        public int what = 0; //招募对象
        public long src_roleid = 0; //发消息人的角色 ID
        public string src_rolename = ""; //发消息人的角色名
        /// <summary>
        /// No range is checked here; whatever int is stored is written as is.
        /// </summary>
        public int vip_level = 0;
        public int chat_channel = 0;
        public string msg = ""; //消息
        /// <summary>
        /// Starts as an empty string, so an unset url is written as empty text rather than null.
        /// </summary>
        public string url = "";
        /// <summary>
        /// Opaque byte payload that this class passes through without inspecting; each instance
        /// gets its own new Octets.
        /// </summary>
        public Octets data = new Octets();
        /// <summary>
        /// Same value as the first argument passed to the base constructor below; changing one
        /// without the other makes them disagree.
        /// </summary>
        public const int PROTOCOL_TYPE = 19678;

        /// <summary>
        /// The second base argument is handed to Protocol unchanged; its meaning is defined there,
        /// not here.
        /// </summary>
        public FactionRecruitPublish() : base(19678, 20480)
        {
        }

        /// <summary>
        /// Returns true only after writing one of the eight known fields; names are compared with
        /// exact, case-sensitive string equality.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "what")
            {
                __os__.marshal(what);
                return true;
            }
            else if (fieldName == "src_roleid")
            {
                __os__.marshal(src_roleid);
                return true;
            }
            else if (fieldName == "src_rolename")
            {
                __os__.marshal(src_rolename);
                return true;
            }
            else if (fieldName == "vip_level")
            {
                __os__.marshal(vip_level);
                return true;
            }
            else if (fieldName == "chat_channel")
            {
                __os__.marshal(chat_channel);
                return true;
            }
            else if (fieldName == "msg")
            {
                __os__.marshal(msg);
                return true;
            }
            else if (fieldName == "url")
            {
                __os__.marshal(url);
                return true;
            }
            else if (fieldName == "data")
            {
                __os__.marshal(data);
                return true;
            }

            // An unrecognised name writes nothing and reports false.
            return false;
        }

        /// <summary>
        /// Mirror of MarshalField: each branch must read the same type its partner writes, or every
        /// field read after it from the stream is misaligned.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "what")
            {
                what = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "src_roleid")
            {
                src_roleid = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "src_rolename")
            {
                src_rolename = __os__.unmarshal_String();
                return true;
            }
            else if (fieldName == "vip_level")
            {
                vip_level = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "chat_channel")
            {
                chat_channel = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "msg")
            {
                msg = __os__.unmarshal_String();
                return true;
            }
            else if (fieldName == "url")
            {
                url = __os__.unmarshal_String();
                return true;
            }
            else if (fieldName == "data")
            {
                // The field is replaced by the Octets the stream returns rather than filled in
                // place.
                data = __os__.unmarshal_Octets();
                return true;
            }

            return false;
        }

        /// <summary>
        /// With what set to 2, the text after the serial begins ",what:2,src_roleid:", and the
        /// final "}}" closes both braces opened by the first Append.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRecruitPublish:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",what:").Append(what);
            sb.Append(",src_roleid:").Append(src_roleid);
            // Text and byte fields go through AppendEx, while the numeric fields use plain Append.
            sb.Append(",src_rolename:").AppendEx(src_rolename);
            sb.Append(",vip_level:").Append(vip_level);
            sb.Append(",chat_channel:").Append(chat_channel);
            sb.Append(",msg:").AppendEx(msg);
            sb.Append(",url:").AppendEx(url);
            sb.Append(",data:").AppendEx(data);
            return sb.Append("}}");
        }
    }
}
