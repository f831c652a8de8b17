/*
 * Serializes Metadata.ChangeBuffDescriptor: a presence flag, the addBuffIDs list, layer, the
 * removeBuffIDs list, then the useContextTarget and useLuaImpl bools. Both id lists go through
 * ListInt32Serializer, so layer and the second list start only after the first list's bytes have
 * been consumed.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeBuffDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.ChangeBuffDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.ChangeBuffDescriptor();
			d.addBuffIDs = ListInt32Serializer.Read(o);
			d.layer = o.ReadInt32();
			d.removeBuffIDs = ListInt32Serializer.Read(o);
			d.useContextTarget = o.ReadBoolean();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ChangeBuffDescriptor d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			// Both lists use the same serializer and are told apart only by their position around
			// layer.
			ListInt32Serializer.Write(o, d.addBuffIDs);
			o.Write(d.layer);
			ListInt32Serializer.Write(o, d.removeBuffIDs);
			o.Write(d.useContextTarget);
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
			Write (writer, (Metadata.ChangeBuffDescriptor)o);
		}
	}
}
