/*
 * Round-trips ChangeStageProgressDescriptor through a binary stream as a presence flag, then
 * layer, progress and useLuaImpl.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeStageProgressDescriptorSerializer:IConfigSerializer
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
			Write(writer, (ChangeStageProgressDescriptor)o);
		}

		public static ChangeStageProgressDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ChangeStageProgressDescriptor obj = new ChangeStageProgressDescriptor();
			// Here layer comes before progress. The writer uses the same order, and both must
			// change together if fields are added or reordered, or existing data will be misread.
			obj.layer =  o.ReadInt32();
			obj.progress =  o.ReadInt32();
			obj.useLuaImpl =  o.ReadBoolean();
			return obj;
		}

		public static void Write(BinaryWriter o, ChangeStageProgressDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.layer);
			o.Write(d.progress);
			o.Write(d.useLuaImpl);
		}
	}
}
