/*
 * Converts CharacterBuffDescriptor to and from bytes: a presence flag, seven primitive fields
 * (buffID, completeWhenError, expectResult, factor, has, id, remainder), then subject handled by
 * ObjectDataSerializer.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class CharacterBuffDescriptorSerializer:IConfigSerializer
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
			Write(writer, (CharacterBuffDescriptor)o);
		}

		public static CharacterBuffDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			CharacterBuffDescriptor obj = new CharacterBuffDescriptor();
			obj.buffID =  o.ReadInt32();
			obj.completeWhenError =  o.ReadBoolean();
			obj.expectResult =  o.ReadBoolean();
			obj.factor =  o.ReadInt32();
			obj.has =  o.ReadBoolean();
			obj.id =  o.ReadInt32();
			obj.remainder =  o.ReadInt32();
			// subject comes last, so its encoding can be any length without moving the fixed-size
			// fields before it, which take 1 + 4 + 1 + 1 + 4 + 1 + 4 + 4 = 20 bytes.
			obj.subject =  ObjectDataSerializer.Read(o);
			return obj;
		}

		public static void Write(BinaryWriter o, CharacterBuffDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.buffID);
			o.Write(d.completeWhenError);
			o.Write(d.expectResult);
			o.Write(d.factor);
			o.Write(d.has);
			o.Write(d.id);
			o.Write(d.remainder);
			ObjectDataSerializer.Write(o, d.subject);
		}
	}
}
