/*
 * Holds a gift-receive history entry made of a server id, a sender role id, a message, a gift
 * config id, a count, a time and a closeness value, converted to and from an OctetsStream by field
 * name. MarshalField and UnmarshalField each handle the seven names with the call that matches the
 * field's type: int, long, or the string pair for msg. Any other name returns false. AppendTo
 * prints the fields in declaration order.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    // 收礼历史记录(协议传输对象)
    public class GGiftReceiveHistory : LANRAREL.Common.MarshalData
    {
        public int serverId = 0;
        public long fromRoleId = 0;
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public string msg = "";
        public int giftConfigId = 0;
        public int count = 0;
        public long time = 0;
        public int closeness = 0;

        public GGiftReceiveHistory() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 0x6403;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if ("serverId" == fieldName)
            {
                __os__.marshal(serverId);
                return true;
            }
            else if ("fromRoleId" == fieldName)
            {
                __os__.marshal(fromRoleId);
                return true;
            }
            else if ("msg" == fieldName)
            {
                // Written with the string overload, which pairs with unmarshal_String when read.
                __os__.marshal(msg);
                return true;
            }
            else if ("giftConfigId" == fieldName)
            {
                __os__.marshal(giftConfigId);
                return true;
            }
            else if ("count" == fieldName)
            {
                __os__.marshal(count);
                return true;
            }
            else if ("time" == fieldName)
            {
                __os__.marshal(time);
                return true;
            }
            else if ("closeness" == fieldName)
            {
                __os__.marshal(closeness);
                return true;
            }
            else
            {
                // Any name outside the seven fields writes nothing and returns false.
                return false;
            }
        }


        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if ("serverId" == fieldName)
            {
                serverId = __os__.unmarshal_int();
                return true;
            }
            else if ("fromRoleId" == fieldName)
            {
                // Read as a long to match the 64-bit value written for fromRoleId.
                fromRoleId = __os__.unmarshal_long();
                return true;
            }
            else if ("msg" == fieldName)
            {
                // Restores the message with the string call that mirrors marshal(string).
                msg = __os__.unmarshal_String();
                return true;
            }
            else if ("giftConfigId" == fieldName)
            {
                giftConfigId = __os__.unmarshal_int();
                return true;
            }
            else if ("count" == fieldName)
            {
                count = __os__.unmarshal_int();
                return true;
            }
            else if ("time" == fieldName)
            {
                time = __os__.unmarshal_long();
                return true;
            }
            else if ("closeness" == fieldName)
            {
                closeness = __os__.unmarshal_int();
                return true;
            }
            else
            {
                // Unknown names consume nothing.
                return false;
            }
        }


        /// <summary>
        /// For example, giftConfigId 7 and count 2 produce ,giftConfigId:7,count:2 inside the
        /// braces; msg goes through AppendEx and everything else through Append.
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GGiftReceiveHistory:{");
            sb.Append("serverId:").Append(serverId);
            sb.Append(",fromRoleId:").Append(fromRoleId);
            sb.Append(",msg:").AppendEx(msg);
            sb.Append(",giftConfigId:").Append(giftConfigId);
            sb.Append(",count:").Append(count);
            sb.Append(",time:").Append(time);
            sb.Append(",closeness:").Append(closeness);
            sb.Append("}}");
            return sb;
        }

    }

}
