/*
 * Serializes Metadata.ChangeAIStateDescriptor as a presence flag, layer and stateType as Int32s,
 * then useLuaImpl. stateType is kept as a plain Int32, not an enum, so no cast is applied on
 * either side.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeAIStateDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.ChangeAIStateDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.ChangeAIStateDescriptor();
			d.layer = o.ReadInt32();
			d.stateType = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ChangeAIStateDescriptor d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			// Non-null records are 10 bytes: 1 + 4 + 4 + 1.
			o.Write(d.layer);
			o.Write(d.stateType);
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
			Write (writer, (Metadata.ChangeAIStateDescriptor)o);
		}
	}
}
