/*
 * Serializes Metadata.ChangeAnimationStateDescriptor as a presence flag, the Int32 id and layer,
 * the message string through StringSerializer, then useLuaImpl. The string sits in the middle, so
 * useLuaImpl is reached only after StringSerializer has consumed its own bytes.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeAnimationStateDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.ChangeAnimationStateDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.ChangeAnimationStateDescriptor();
			d.id = o.ReadInt32();
			d.layer = o.ReadInt32();
			d.message = StringSerializer.Read(o);
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ChangeAnimationStateDescriptor d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			// id and layer take the first 8 bytes after the flag.
			o.Write(d.id);
			o.Write(d.layer);
			StringSerializer.Write(o, d.message);
			o.Write(d.useLuaImpl);
		}
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, System.Object o)
		{
			Write (writer, (Metadata.ChangeAnimationStateDescriptor)o);
		}
	}
}
