/*
 * Stores a CharacterAttribute as a presence flag, characterDataMask and op as 32-bit integers,
 * useCustomData as a byte and value as a 4-byte float, 14 bytes in all when non-null.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class CharacterAttributeSerializer:IConfigSerializer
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
			Write(writer, (CharacterAttribute)o);
		}

		public static CharacterAttribute Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			CharacterAttribute obj = new CharacterAttribute();
			obj.characterDataMask =  o.ReadInt32();
			obj.op =  o.ReadInt32();
			obj.useCustomData =  o.ReadBoolean();
			// ReadSingle returns exactly the bits Write stored, so float values round-trip without
			// rounding.
			obj.value =  o.ReadSingle();
			return obj;
		}

		public static void Write(BinaryWriter o, CharacterAttribute d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.characterDataMask);
			o.Write(d.op);
			o.Write(d.useCustomData);
			o.Write(d.value);
		}
	}
}
