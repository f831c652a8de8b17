/*
 * Converts Metadata.ChangeBlackBoardDataDescriptor to and from binary: a presence flag, the
 * dataName and expression strings through StringSerializer, then the Int32 layer and the
 * useLuaImpl bool. Both strings come first, so where layer starts depends on what StringSerializer
 * reads and writes for them.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeBlackBoardDataDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.ChangeBlackBoardDataDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.ChangeBlackBoardDataDescriptor();
			d.dataName = StringSerializer.Read(o);
			// The expression is stored as a plain string; nothing here parses or checks it.
			d.expression = StringSerializer.Read(o);
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ChangeBlackBoardDataDescriptor d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			StringSerializer.Write(o, d.dataName);
			StringSerializer.Write(o, d.expression);
			o.Write(d.layer);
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
			Write (writer, (Metadata.ChangeBlackBoardDataDescriptor)o);
		}
	}
}
