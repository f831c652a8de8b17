/*
 * Serializes ChangePassiveSkillDescriptor by writing a presence flag and then each field in one
 * fixed order. The two ID lists and the pick data go to their own serializers, so nested values
 * carry their own encoding.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangePassiveSkillDescriptorSerializer:IConfigSerializer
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
			Write(writer, (ChangePassiveSkillDescriptor)o);
		}

		public static ChangePassiveSkillDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ChangePassiveSkillDescriptor obj = new ChangePassiveSkillDescriptor();
			// Nested readers take bytes from the same stream, so each must run exactly where its
			// writer ran in Write.
			obj.addPassiveSkillIDs =  ListInt32Serializer.Read(o);
			obj.layer =  o.ReadInt32();
			obj.pickData =  AIPickDataSerializer.Read(o);
			obj.removePassiveSkillIDs =  ListInt32Serializer.Read(o);
			obj.useLuaImpl =  o.ReadBoolean();
			return obj;
		}

		public static void Write(BinaryWriter o, ChangePassiveSkillDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			ListInt32Serializer.Write(o, d.addPassiveSkillIDs);
			o.Write(d.layer);
			AIPickDataSerializer.Write(o, d.pickData);
			ListInt32Serializer.Write(o, d.removePassiveSkillIDs);
			o.Write(d.useLuaImpl);
		}
	}
}
