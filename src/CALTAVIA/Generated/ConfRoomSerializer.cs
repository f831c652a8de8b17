using System;
using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for ConfRoom records, made mostly of enums stored as Int32.
    /// </summary>
    public class ConfRoomSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoom)o);
        }

        /// <summary>
        /// Returns null on a false flag. Enum values are cast from raw ints without range checks.
        /// The positionType array sits between closeCmd and roomType, and its own encoding decides
        /// where roomType begins.
        /// </summary>
        public static ConfRoom Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoom();
            d.battleType = (BattlePositionType)o.ReadInt32();
            d.chatChannel = (ChatChannel)o.ReadInt32();
            d.closeCmd = (CmdID)o.ReadInt32();
            d.positionType = ArrayInt32Serializer.Read(o);
            d.roomType = (RoomType)o.ReadInt32();
            d.situation = (UISceneModelSituation)o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Writes false alone for null. Each enum is cast to Int32 to keep the four-byte width that
        /// Read expects.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoom d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write((Int32)d.battleType);
            o.Write((Int32)d.chatChannel);
            o.Write((Int32)d.closeCmd);
            ArrayInt32Serializer.Write(o, d.positionType);
            o.Write((Int32)d.roomType);
            o.Write((Int32)d.situation);
        }
    }
}
