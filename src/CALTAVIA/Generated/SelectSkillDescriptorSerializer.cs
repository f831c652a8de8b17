/*
 * Serializes a SelectSkillDescriptor as a presence byte, layer and skillIndex as ints, and
 * useLuaImpl as a bool, so a present descriptor takes 10 bytes and null takes 1.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class SelectSkillDescriptorSerializer : IConfigSerializer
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
			Write(writer, (SelectSkillDescriptor)o);
		}

		public static SelectSkillDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			SelectSkillDescriptor d = new SelectSkillDescriptor();

			d.layer = o.ReadInt32(); // int
			// skillIndex is copied exactly as stored, with no bounds check here.
			d.skillIndex = o.ReadInt32(); // int
			d.useLuaImpl = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, SelectSkillDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.layer); // int
			o.Write(d.skillIndex); // int
			o.Write(d.useLuaImpl); // bool
		}
	}
}
