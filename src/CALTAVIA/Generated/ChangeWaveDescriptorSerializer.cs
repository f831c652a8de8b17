/*
 * Serializes ChangeWaveDescriptor as a presence flag followed by its fields in alphabetical order.
 * current and total go through the BBInt serializer, desc through the string serializer, and layer
 * and useLuaImpl are written as raw primitives.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeWaveDescriptorSerializer:IConfigSerializer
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
			Write(writer, (ChangeWaveDescriptor)o);
		}

		public static ChangeWaveDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ChangeWaveDescriptor obj = new ChangeWaveDescriptor();
			// The nested serializers decide how many bytes they consume, so where desc starts is
			// known only after current has been read.
			obj.current =  BBIntSerializer.Read(o);
			obj.desc =  StringSerializer.Read(o);
			obj.layer =  o.ReadInt32();
			obj.total =  BBIntSerializer.Read(o);
			obj.useLuaImpl =  o.ReadBoolean();
			return obj;
		}

		public static void Write(BinaryWriter o, ChangeWaveDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			BBIntSerializer.Write(o, d.current);
			StringSerializer.Write(o, d.desc);
			o.Write(d.layer);
			BBIntSerializer.Write(o, d.total);
			o.Write(d.useLuaImpl);
		}
	}
}
