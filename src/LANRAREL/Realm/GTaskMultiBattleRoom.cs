/*
 * Carries a long room id, one nested GRoomExtraTaskMultiBattleData object and a bool flag. It
 * moves any one of them to or from an OctetsStream when asked by field name. AppendTo renders the
 * three fields in the order they are declared.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTaskMultiBattleRoom : MarshalData
    {
        public long roomId = (long)0;
        /// <summary>
        /// Starts as a non-null object, so UnmarshalField always has an existing instance to pass
        /// to the stream.
        /// </summary>
        public GRoomExtraTaskMultiBattleData roomData = new GRoomExtraTaskMultiBattleData();
        public bool available = false;
        public GTaskMultiBattleRoom()
        {
        }

        public override int GetDataType()
        {
            return 20335;
        }

        /// <summary>
        /// Returns true only for roomId, roomData and available. Any other name writes nothing and
        /// returns false.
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

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "roomId")
            {
                roomId = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "roomData")
            {
                // The current roomData is handed to unmarshal, and the returned object, cast to
                // its declared type, replaces it.
                roomData = (GRoomExtraTaskMultiBattleData)__os__.unmarshal( roomData);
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
            sb.Append("{GTaskMultiBattleRoom:{");
            sb.Append("roomId:").Append(roomId);
            // The nested object is rendered by ProtocolExtension.AppendEx, written straight after
            // its label.
            ProtocolExtension.AppendEx(sb.Append(",roomData:"), roomData);
            sb.Append(",available:").Append(available);
            sb.Append("}}");
            return sb;
        }
    }
}
