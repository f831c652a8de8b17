/*
 * Request holding an int server id and a long opponent id, each written and read by field name,
 * with AppendTo rendering both as text.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    public class GFriendLearnDungeonRequest : LANRAREL.Common.MarshalData
    {
        public int serverId = 0;
        public long opponentId = 0;

        public GFriendLearnDungeonRequest() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 0xe0;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if ("serverId" == fieldName)
            {
                __os__.marshal(serverId);
                return true;
            }
            else if ("opponentId" == fieldName)
            {
                // opponentId is a long, so the long overload is chosen here and must stay paired
                // with unmarshal_long below.
                __os__.marshal(opponentId);
                return true;
            }
            else
            {
                // Unknown names write nothing and report false.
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
            else if ("opponentId" == fieldName)
            {
                // Reads the 64-bit value written for opponentId; reading it as an int would
                // misalign every later read.
                opponentId = __os__.unmarshal_long();
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// For example, serverId 2 and opponentId 90001 produce
        /// {GFriendLearnDungeonRequest:{serverId:2,opponentId:90001}}.
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GFriendLearnDungeonRequest:{");
            sb.Append("serverId:").Append(serverId);
            sb.Append(",opponentId:").Append(opponentId);
            sb.Append("}}");
            return sb;
        }

    }

}
