/*
 * Carries a long room id, a nested GRoomExtraThreeTeamDungeon object and a bool flag. It reads or
 * writes one of them on an OctetsStream for each field name passed in. AppendTo writes the three
 * fields as {GThreeTeamDungeon:{...}} text.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GThreeTeamDungeon : MarshalData
    {
        public long roomId = (long)0;
        /// <summary>
        /// Starts non-null, so UnmarshalField can hand an existing instance to the stream.
        /// </summary>
        public GRoomExtraThreeTeamDungeon roomData = new GRoomExtraThreeTeamDungeon();
        public bool available = false;
        public GThreeTeamDungeon()
        {
        }

        public override int GetDataType()
        {
            return 20327;
        }

        /// <summary>
        /// Returns false for any name except roomId, roomData and available, and writes nothing in
        /// that case.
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
                // The object returned by unmarshal replaces the field after being cast to
                // GRoomExtraThreeTeamDungeon.
                roomData = (GRoomExtraThreeTeamDungeon)__os__.unmarshal( roomData);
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
            // For roomId 5 and available false, the text begins
            // {GThreeTeamDungeon:{roomId:5,roomData: and ends ,available:False}}.
            sb.Append("{GThreeTeamDungeon:{");
            sb.Append("roomId:").Append(roomId);
            ProtocolExtension.AppendEx(sb.Append(",roomData:"), roomData);
            sb.Append(",available:").Append(available);
            sb.Append("}}");
            return sb;
        }
    }
}
