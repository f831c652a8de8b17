/*
 * Carries a long room id, a nested GRoomExtraTeamDungeonData object and a bool field named
 * avaiable. Each is marshalled or unmarshalled on an OctetsStream, one field name per call.
 * AppendTo writes them into a StringBuilder in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTeamDungeonRoom : MarshalData
    {
        public long roomId = (long)0;
        public GRoomExtraTeamDungeonData roomData = new GRoomExtraTeamDungeonData();
        /// <summary>
        /// The field and the name strings in all three methods use the spelling avaiable. A caller
        /// must pass that exact string for this field to be handled.
        /// </summary>
        public bool avaiable = false;
        public GTeamDungeonRoom()
        {
        }

        public override int GetDataType()
        {
            return 120;
        }

        /// <summary>
        /// Returns true once the named field is written. Any unknown name leaves the stream
        /// untouched and returns false.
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
            if (fieldName == "avaiable")
            {
                __os__.marshal( avaiable);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "roomId")
            {
                roomId = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "roomData")
            {
                // Unmarshal receives the existing roomData instance, and whatever it returns is
                // cast and stored in its place.
                roomData = (GRoomExtraTeamDungeonData)__os__.unmarshal( roomData);
                return true;
            }
            if (fieldName == "avaiable")
            {
                avaiable = __os__.unmarshal_bool();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            sb.Append("{GTeamDungeonRoom:{");
            sb.Append("roomId:").Append(roomId);
            // The nested object is rendered by ProtocolExtension.AppendEx after the ,roomData:
            // label; the bool prints as True or False.
            ProtocolExtension.AppendEx(sb.Append(",roomData:"), roomData);
            sb.Append(",avaiable:").Append(avaiable);
            sb.Append("}}");
            return sb;
        }
    }
}
