/*
 * Handles Metadata.ChangeFootStepEventDescriptor: a presence flag, the eventName string through
 * StringSerializer, the Int32 layer, then the useLuaImpl and useTemplate bools. Because eventName
 * comes first, the offset of every later field depends on the string's encoded size.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeFootStepEventDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.ChangeFootStepEventDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.ChangeFootStepEventDescriptor();
			d.eventName = StringSerializer.Read(o);
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			d.useTemplate = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ChangeFootStepEventDescriptor d)
		{
			o.Write(d != null);
			// After the string come exactly 6 bytes: the 4-byte layer and two 1-byte bools.
			if(d == null)
				return;
			StringSerializer.Write(o, d.eventName);
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
			o.Write(d.useTemplate);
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
			Write (writer, (Metadata.ChangeFootStepEventDescriptor)o);
		}
	}
}
