/*
 * Serializes the nested CharacterFSMStateDescriptor.ExtraData type as a presence flag followed by
 * skillID, taking 1 byte when null and 5 bytes otherwise.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class CharacterFSMStateDescriptor_ExtraDataSerializer:IConfigSerializer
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
			Write(writer, (CharacterFSMStateDescriptor.ExtraData)o);
		}

		public static CharacterFSMStateDescriptor.ExtraData Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			CharacterFSMStateDescriptor.ExtraData obj = new CharacterFSMStateDescriptor.ExtraData();
			// The outer descriptor's serializer calls this same reader, so changing this layout
			// also changes the outer layout.
			obj.skillID =  o.ReadInt32();
			return obj;
		}

		public static void Write(BinaryWriter o, CharacterFSMStateDescriptor.ExtraData d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.skillID);
		}
	}
}
