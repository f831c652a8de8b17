using System;
using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for broadcast-message records. It offers a separate LuaWrite path alongside the
    /// IConfigSerializer Read and Write.
    /// </summary>
    public class ConfRoleEventBroadcastMessageSerializer : IConfigSerializer
    {
        /// <summary>
        /// LuaWrite uses the same field order and presence flag as Write and differs only in the
        /// string calls. Changing the field order here would desync any reader of this stream.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfRoleEventBroadcastMessage d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.chat_echo);
            StringSerializer.LuaWrite(o, d.content);
            // Enum fields are stored as their Int32 value. Read casts that back without checking
            // that the value is defined.
            o.Write((Int32)d.display_type);
            StringSerializer.LuaWrite(o, d.effect_bundle);
            o.Write((Int32)d.event_type);
            o.Write(d.id);
            o.Write(d.is_urgent);
            o.Write(d.priority);
            o.Write(d.rollmsg_echo);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleEventBroadcastMessage)o);
        }

        /// <summary>
        /// Returns null on a false flag. The mixed bool, string, enum and int fields must be read
        /// in the same order as Write and LuaWrite.
        /// </summary>
        public static ConfRoleEventBroadcastMessage Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleEventBroadcastMessage();
            // ReadBoolean consumes one byte, while the ints consume four. A misordered line
            // therefore shifts all later fields by an odd amount.
            d.chat_echo = o.ReadBoolean();
            d.content = StringSerializer.Read(o);
            d.display_type = (RollMsgDisplayType)o.ReadInt32();
            d.effect_bundle = StringSerializer.Read(o);
            d.event_type = (RoleEventType)o.ReadInt32();
            d.id = o.ReadInt32();
            d.is_urgent = o.ReadBoolean();
            d.priority = o.ReadInt32();
            d.rollmsg_echo = o.ReadBoolean();
            return d;
        }
        /// <summary>
        /// Writes false alone for a null record.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleEventBroadcastMessage d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.chat_echo);
            StringSerializer.Write(o, d.content);
            o.Write((Int32)d.display_type);
            StringSerializer.Write(o, d.effect_bundle);
            o.Write((Int32)d.event_type);
            o.Write(d.id);
            o.Write(d.is_urgent);
            o.Write(d.priority);
            o.Write(d.rollmsg_echo);
        }
    }
}
