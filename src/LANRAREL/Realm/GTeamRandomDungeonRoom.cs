/*
 * Carries a long room id, a nested GRoomExtraTeamRandomDungeonData object and a bool flag. It
 * exchanges each one with an OctetsStream when that field's name is passed in. AppendTo produces a
 * brace-wrapped text form of the same three fields.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTeamRandomDungeonRoom : MarshalData
    {
        public long roomId = (long)0;
        /// <summary>
        /// Initialised to a new object, so UnmarshalField has a non-null instance to pass to
        /// unmarshal.
        /// </summary>
        public GRoomExtraTeamRandomDungeonData roomData = new GRoomExtraTeamRandomDungeonData();
        public bool available = false;
        public GTeamRandomDungeonRoom()
        {
        }

        public override int GetDataType()
        {
            return 20328;
        }

        /// <summary>
        /// Writes only the one named field per call and returns true. For names other than the
        /// three listed it returns false without writing.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "roomId")
            {
                __os__.marshal( roomId);
                return true;
            }
            if (fieldName == "roomData")
            {
                __os__.marshal( roomData);
                return true;
            }
            if (fieldName == "available")
            {
                __os__.marshal( available);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each branch must read with the call that matches its write: unmarshal_long for roomId,
        /// unmarshal for the nested object, unmarshal_bool for available.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "roomId")
            {
                roomId = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "roomData")
            {
                roomData = (GRoomExtraTeamRandomDungeonData)__os__.unmarshal( roomData);
                return true;
            }
            if (fieldName == "available")
            {
                available = __os__.unmarshal_bool();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            sb.Append("{GTeamRandomDungeonRoom:{");
            sb.Append("roomId:").Append(roomId);
            // The label is appended first, and then the nested object is rendered by
            // ProtocolExtension.AppendEx.
            ProtocolExtension.AppendEx(sb.Append(",roomData:"), roomData);
            sb.Append(",available:").Append(available);
            sb.Append("}}");
            return sb;
        }
    }
}
