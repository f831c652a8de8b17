/*
 * Serializes one ConfChatEmoticon.ConfChatEmoticonData entry as a presence flag, a 32-bit
 * durationTime, and a spriteName string.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChatEmoticon_ConfChatEmoticonDataSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChatEmoticon.ConfChatEmoticonData)o); }
		public static ConfChatEmoticon.ConfChatEmoticonData Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChatEmoticon.ConfChatEmoticonData d = new ConfChatEmoticon.ConfChatEmoticonData();
			// durationTime is read before spriteName because Write emits it first. Reversing the
			// order on one side would make the reader treat string bytes as an int.
			d.durationTime = o.ReadInt32();
			d.spriteName = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfChatEmoticon.ConfChatEmoticonData d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.durationTime);
			StringSerializer.Write(o, d.spriteName);
		}
	}
}
