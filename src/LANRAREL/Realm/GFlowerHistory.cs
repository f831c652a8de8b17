/*
 * Holds a history entry made of a server id, a sender role id, a text message, a count, a time and
 * a closeness value, and converts it to and from an OctetsStream one named field at a time.
 * MarshalField and UnmarshalField pair each field with the typed call of its own type: ints and
 * longs for the numbers, and the string overload and unmarshal_String for the message. Both return
 * false for names they do not handle. AppendTo prints the fields in declaration order.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    // 送花历史记录(协议传输对象)
    public class GFlowerHistory : LANRAREL.Common.MarshalData
    {
        public int serverId = 0;
        public long fromRoleId = 0;
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public string msg = "";
        public int count = 0;
        public long time = 0;
        public int closeness = 0;

        public GFlowerHistory() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 0x5655;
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
                // The message goes through the string overload of marshal, so its encoding is
                // whatever that overload uses, not a compact length written here.
                __os__.marshal(msg);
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
                // A name outside the six fields writes nothing and returns false.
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
                // fromRoleId is a long, so it must be read with unmarshal_long to stay aligned
                // with the 64-bit value written for it.
                fromRoleId = __os__.unmarshal_long();
                return true;
            }
            else if ("msg" == fieldName)
            {
                // Read with the string call that pairs with marshal(string), so the message
                // round-trips through the stream's own string format.
                msg = __os__.unmarshal_String();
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
                // Unknown names consume nothing and report false.
                return false;
            }
        }


        /// <summary>
        /// Numbers use plain Append while msg goes through AppendEx; for example, count 3 and time
        /// 1000 produce ,count:3,time:1000 inside the braces.
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GFlowerHistory:{");
            sb.Append("serverId:").Append(serverId);
            sb.Append(",fromRoleId:").Append(fromRoleId);
            sb.Append(",msg:").AppendEx(msg);
            sb.Append(",count:").Append(count);
            sb.Append(",time:").Append(time);
            sb.Append(",closeness:").Append(closeness);
            sb.Append("}}");
            return sb;
        }

    }

}
