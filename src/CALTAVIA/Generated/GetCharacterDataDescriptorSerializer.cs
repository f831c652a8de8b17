/*
 * Serializes GetCharacterDataDescriptor after a presence flag, field by field in name order: a
 * string, an enum stored as Int32, an int, a nested AITargetData record and a bool.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class GetCharacterDataDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (GetCharacterDataDescriptor)o);
		}

		public static GetCharacterDataDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new GetCharacterDataDescriptor();
			d.bbDataName = StringSerializer.Read(o);
			// The Int32 is cast straight to CharacterDataMask without checking it against defined
			// values, so combined or unknown values pass through unchanged.
			d.characterData = (CharacterDataMask)o.ReadInt32();
			d.layer = o.ReadInt32();
			d.target = AITargetDataSerializer.Read(o);
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, GetCharacterDataDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.bbDataName);
			o.Write((int)d.characterData);
			o.Write(d.layer);
			AITargetDataSerializer.Write(o, d.target);
			o.Write(d.useLuaImpl);
		}
	}
}
