/*
 * Encodes ChangeStageIndicatorDescriptor as a presence flag, the index and layer integers and the
 * useLuaImpl boolean, in that order in both directions.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeStageIndicatorDescriptorSerializer:IConfigSerializer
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
			Write(writer, (ChangeStageIndicatorDescriptor)o);
		}

		public static ChangeStageIndicatorDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ChangeStageIndicatorDescriptor obj = new ChangeStageIndicatorDescriptor();
			// A non-null record is 10 bytes: 1 flag byte, 4 for index, 4 for layer and 1 for
			// useLuaImpl. A truncated stream makes these reads throw EndOfStreamException.
			obj.index =  o.ReadInt32();
			obj.layer =  o.ReadInt32();
			obj.useLuaImpl =  o.ReadBoolean();
			return obj;
		}

		public static void Write(BinaryWriter o, ChangeStageIndicatorDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.index);
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}
}
