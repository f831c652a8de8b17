/*
 * Serializes a ConfChatEmoticon as a presence flag, its dataArray of frame entries, the emotname
 * string, and then height, id and width as 32-bit ints.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChatEmoticonSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChatEmoticon)o); }
		public static ConfChatEmoticon Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChatEmoticon d = new ConfChatEmoticon();
			// Each dataArray element is handled by
			// ArrayConfChatEmoticon_ConfChatEmoticonDataSerializer, which presumably delegates to
			// the per-entry serializer. The fixed-width ints follow only after the array and the
			// string.
			d.dataArray = ArrayConfChatEmoticon_ConfChatEmoticonDataSerializer.Read(o);
			d.emotname = StringSerializer.Read(o);
			d.height = o.ReadInt32();
			d.id = o.ReadInt32();
			d.width = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfChatEmoticon d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfChatEmoticon_ConfChatEmoticonDataSerializer.Write(o, d.dataArray);
			StringSerializer.Write(o, d.emotname);
			o.Write(d.height);
			o.Write(d.id);
			o.Write(d.width);
		}
	}
}
