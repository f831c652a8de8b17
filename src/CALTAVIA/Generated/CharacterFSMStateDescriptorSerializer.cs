/*
 * Handles CharacterFSMStateDescriptor. After the presence flag it reads the two booleans, the
 * nested ExtraData through its own serializer, the id, target through ObjectDataSerializer and the
 * type integer, and Write emits the same sequence.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class CharacterFSMStateDescriptorSerializer:IConfigSerializer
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
			Write(writer, (CharacterFSMStateDescriptor)o);
		}

		public static CharacterFSMStateDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			CharacterFSMStateDescriptor obj = new CharacterFSMStateDescriptor();
			obj.completeWhenError =  o.ReadBoolean();
			obj.expectResult =  o.ReadBoolean();
			// ExtraData carries its own presence flag, so a null extraData costs one byte and
			// comes back as null, and id is read right after it.
			obj.extraData =  CharacterFSMStateDescriptor_ExtraDataSerializer.Read(o);
			obj.id =  o.ReadInt32();
			obj.target =  ObjectDataSerializer.Read(o);
			obj.type =  o.ReadInt32();
			return obj;
		}

		public static void Write(BinaryWriter o, CharacterFSMStateDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.completeWhenError);
			o.Write(d.expectResult);
			CharacterFSMStateDescriptor_ExtraDataSerializer.Write(o, d.extraData);
			o.Write(d.id);
			ObjectDataSerializer.Write(o, d.target);
			o.Write(d.type);
		}
	}
}
