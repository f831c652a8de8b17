/*
 * Serializes Metadata.ConfModelConst records as a presence boolean, the lod_distance float array,
 * the lod_format string array and the Int32 lod_level. Read returns null when the flag is false;
 * otherwise it fills a new record in the same order that Write emits.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfModelConstSerializer : IConfigSerializer
	{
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
			Write(writer, (Metadata.ConfModelConst)o);
		}

		public static Metadata.ConfModelConst Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			Metadata.ConfModelConst c = new Metadata.ConfModelConst();
			// The float array and the string array use different helpers, ArraySingleSerializer
			// and ArrayStringSerializer, and each must be paired with its own writer.
			c.lod_distance =  ArraySingleSerializer.Read(o);
			c.lod_format =  ArrayStringSerializer.Read(o);
			c.lod_level =  o.ReadInt32();
			return c;
		}

		public static void Write(BinaryWriter o, Metadata.ConfModelConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArraySingleSerializer.Write(o, d.lod_distance);
			ArrayStringSerializer.Write(o, d.lod_format);
			o.Write(d.lod_level);
		}
	}
}
