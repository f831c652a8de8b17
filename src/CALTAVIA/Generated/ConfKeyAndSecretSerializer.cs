/*
 * Reads and writes a ConfKeyAndSecret record as a presence flag followed by the two strings AppKey
 * and AppSecret, in that order. Write and LuaWrite emit that order through different string
 * helpers, and Read depends on it.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfKeyAndSecretSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfKeyAndSecret d)
		{
			// Null writes only a false byte, so an absent record costs one byte.
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.LuaWrite(o, d.AppKey);
			StringSerializer.LuaWrite(o, d.AppSecret);
		}
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfKeyAndSecret)o);
		}

		public static ConfKeyAndSecret Read(BinaryReader o)
		{
			// Swapping these two reads would silently exchange the key and the secret, because
			// both are plain strings.
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfKeyAndSecret d = new ConfKeyAndSecret();
			d.AppKey =  StringSerializer.Read(o);
			d.AppSecret =  StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfKeyAndSecret d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.AppKey);
			StringSerializer.Write(o, d.AppSecret);
		}
	}
}
