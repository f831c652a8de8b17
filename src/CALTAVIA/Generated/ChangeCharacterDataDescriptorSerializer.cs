/*
 * Serializes Metadata.ChangeCharacterDataDescriptor: a presence flag, characterDataType as the
 * Int32 of its enum, layer, the useLuaImpl and useTemplate bools, then three value slots,
 * value_bool, value_float and value_string. All three value slots are written every time whatever
 * characterDataType is, so the record keeps one layout whichever kind of value it holds.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeCharacterDataDescriptorSerializer : IConfigSerializer
	{
		public static Metadata.ChangeCharacterDataDescriptor Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.ChangeCharacterDataDescriptor();
			d.characterDataType = (Metadata.ChangeCharacterDataDescriptor.CharacterDataType)o.ReadInt32();
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			d.useTemplate = o.ReadBoolean();
			d.value_bool = o.ReadBoolean();
			d.value_float = o.ReadSingle();
			d.value_string = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.ChangeCharacterDataDescriptor d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			// The fixed part before value_string is 4 + 4 + 1 + 1 + 1 + 4 = 15 bytes after the
			// flag.
			o.Write((int)d.characterDataType);
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
			o.Write(d.useTemplate);
			o.Write(d.value_bool);
			o.Write(d.value_float);
			StringSerializer.Write(o, d.value_string);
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
			Write (writer, (Metadata.ChangeCharacterDataDescriptor)o);
		}
	}
}
