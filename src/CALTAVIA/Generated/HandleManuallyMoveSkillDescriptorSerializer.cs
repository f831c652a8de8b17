/*
 * Serializes HandleManuallyMoveSkillDescriptor as a presence flag, layer as Int32 and useLuaImpl
 * as a bool, six bytes in all when not null.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class HandleManuallyMoveSkillDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (HandleManuallyMoveSkillDescriptor)o);
		}

		public static HandleManuallyMoveSkillDescriptor Read(BinaryReader o)
		{
			// A false first byte returns null without reading layer, matching Write's early return
			// for a null descriptor.
			if (!o.ReadBoolean()) return null;
			var d = new HandleManuallyMoveSkillDescriptor();
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, HandleManuallyMoveSkillDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}
}
