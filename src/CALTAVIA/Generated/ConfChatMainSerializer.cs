/*
 * Serializes a ConfChatMain record as a presence flag followed by twelve fields in alphabetical
 * order of name: a string, bools, ints, and the ChatChannel enum stored as a 32-bit int.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChatMainSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChatMain)o); }
		public static ConfChatMain Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChatMain d = new ConfChatMain();
			d.bubble_frame_sprite_name = StringSerializer.Read(o);
			d.can_received_level = o.ReadInt32();
			d.can_send_level = o.ReadInt32();
			d.can_use_voice_chat = o.ReadBoolean();
			d.chat_cd_seconds = o.ReadInt32();
			// The int is cast straight to ChatChannel. A C# enum cast does not check that the
			// value is defined, so an unknown number arrives as an undefined ChatChannel value
			// instead of causing an error.
			d.chat_channel = (ChatChannel)o.ReadInt32();
			d.cost_chat_energy_value = o.ReadInt32();
			d.cost_chat_energy_value_voice = o.ReadInt32();
			d.has_bubble = o.ReadBoolean();
			d.is_sendable = o.ReadBoolean();
			d.voice_chat_cd_seconds = o.ReadInt32();
			d.voice_chat_max_duration_seconds = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfChatMain d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.bubble_frame_sprite_name);
			o.Write(d.can_received_level);
			o.Write(d.can_send_level);
			o.Write(d.can_use_voice_chat);
			o.Write(d.chat_cd_seconds);
			// The enum is widened to int so that it takes the same four bytes that ReadInt32
			// expects.
			o.Write((int)d.chat_channel);
			o.Write(d.cost_chat_energy_value);
			o.Write(d.cost_chat_energy_value_voice);
			o.Write(d.has_bubble);
			o.Write(d.is_sendable);
			o.Write(d.voice_chat_cd_seconds);
			o.Write(d.voice_chat_max_duration_seconds);
		}
	}
}
