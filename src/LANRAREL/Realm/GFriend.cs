/*
 * Holds a friend entry: a nested GBasicRoleInfo, gift-sent and gift-received flags with their
 * times, and a closeness value, converted to and from an OctetsStream one named field at a time.
 * MarshalField and UnmarshalField handle six names, using typed bool, long and int calls for the
 * scalars and the stream's object overloads for roleInfo, and return false for any other name.
 * AppendTo renders the fields as text, with roleInfo rendered through AppendEx.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    // 好友数据类(协议数据传输类)
    public class GFriend : LANRAREL.Common.MarshalData
    {
        /// <summary>
        /// Starts as a new instance rather than null, so there is always an object to pass to the
        /// stream's unmarshal call.
        /// </summary>
        public GBasicRoleInfo roleInfo = new GBasicRoleInfo(); // 好友角色信息
        public bool isGiftSent = false; // 是否已送礼物
        public long lastGiftSentTime = 0; // 上次送礼物时间
        public bool isTodayGiftReceived = false; // 今天是否已收到礼物
        public long lastGiftReceivedTime = 0; // 上次收到礼物时间
        public int closeness = 0; // 好友度

        public GFriend() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 0x4b;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if ("roleInfo" == fieldName)
            {
                // The nested role info is written with the object overload of marshal, not field
                // by field here.
                __os__.marshal(roleInfo);
                return true;
            }
            else if ("isGiftSent" == fieldName)
            {
                // Bools use the bool overload, which pairs with unmarshal_bool on the read side.
                __os__.marshal(isGiftSent);
                return true;
            }
            else if ("lastGiftSentTime" == fieldName)
            {
                __os__.marshal(lastGiftSentTime);
                return true;
            }
            else if ("isTodayGiftReceived" == fieldName)
            {
                __os__.marshal(isTodayGiftReceived);
                return true;
            }
            else if ("lastGiftReceivedTime" == fieldName)
            {
                __os__.marshal(lastGiftReceivedTime);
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
            if ("roleInfo" == fieldName)
            {
                // The current roleInfo is handed to unmarshal, and the returned object, cast to
                // GBasicRoleInfo, replaces the field, so the field holds whatever object the
                // stream gives back.
                roleInfo = (GBasicRoleInfo)__os__.unmarshal(roleInfo);
                return true;
            }
            else if ("isGiftSent" == fieldName)
            {
                // Read with unmarshal_bool to match the bool overload used when writing.
                isGiftSent = __os__.unmarshal_bool();
                return true;
            }
            else if ("lastGiftSentTime" == fieldName)
            {
                lastGiftSentTime = __os__.unmarshal_long();
                return true;
            }
            else if ("isTodayGiftReceived" == fieldName)
            {
                isTodayGiftReceived = __os__.unmarshal_bool();
                return true;
            }
            else if ("lastGiftReceivedTime" == fieldName)
            {
                lastGiftReceivedTime = __os__.unmarshal_long();
                return true;
            }
            else if ("closeness" == fieldName)
            {
                closeness = __os__.unmarshal_int();
                return true;
            }
            else
            {
                // Unknown names consume no bytes.
                return false;
            }
        }


        /// <summary>
        /// Bools render through StringBuilder.Append as True or False; for example, isGiftSent
        /// false and closeness 20 produce ,isGiftSent:False and ,closeness:20.
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GFriend:{");
            sb.Append("roleInfo:").AppendEx(roleInfo);
            sb.Append(",isGiftSent:").Append(isGiftSent);
            sb.Append(",lastGiftSentTime:").Append(lastGiftSentTime);
            sb.Append(",isTodayGiftReceived:").Append(isTodayGiftReceived);
            sb.Append(",lastGiftReceivedTime:").Append(lastGiftReceivedTime);
            sb.Append(",closeness:").Append(closeness);
            sb.Append("}}");
            return sb;
        }

    }

}
