/*
 * Serializes CharacterDataDescriptor as a presence flag, the attrs list through the
 * CharacterAttribute list serializer, two booleans, the id, and finally subject through
 * BBObjectDataSerializer.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class CharacterDataDescriptorSerializer:IConfigSerializer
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
			Write(writer, (CharacterDataDescriptor)o);
		}

		public static CharacterDataDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			CharacterDataDescriptor obj = new CharacterDataDescriptor();
			// The list comes first, so the booleans and id start only after however many bytes the
			// list reader consumes; a malformed list count would misalign every later field.
			obj.attrs =  ListCharacterAttributeSerializer.Read(o);
			obj.completeWhenError =  o.ReadBoolean();
			obj.expectResult =  o.ReadBoolean();
			obj.id =  o.ReadInt32();
			obj.subject =  BBObjectDataSerializer.Read(o);
			return obj;
		}

		public static void Write(BinaryWriter o, CharacterDataDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			ListCharacterAttributeSerializer.Write(o, d.attrs);
			o.Write(d.completeWhenError);
			o.Write(d.expectResult);
			o.Write(d.id);
			BBObjectDataSerializer.Write(o, d.subject);
		}
	}
}
