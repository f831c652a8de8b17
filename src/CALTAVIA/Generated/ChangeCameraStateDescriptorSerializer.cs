/*
 * Reads and writes Metadata.ChangeCameraStateDescriptor as a presence flag, the Int32 layer and
 * state, and the useLuaImpl bool. state is a raw Int32 with no enum cast, so any number
 * round-trips unchanged.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeCameraStateDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.ChangeCameraStateDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.ChangeCameraStateDescriptor();
			d.layer = o.ReadInt32();
			d.state = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ChangeCameraStateDescriptor d)
		{
			// Non-null output is 10 bytes: 1 + 4 + 4 + 1.
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.layer);
			o.Write(d.state);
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
			Write (writer, (Metadata.ChangeCameraStateDescriptor)o);
		}
	}
}
