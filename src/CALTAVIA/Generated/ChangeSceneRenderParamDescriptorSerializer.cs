/*
 * Encodes ChangeSceneRenderParamDescriptor as a presence flag, two 32-bit integers (index, layer)
 * and a boolean, so a non-null value occupies 1 + 4 + 4 + 1 = 10 bytes.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ChangeSceneRenderParamDescriptorSerializer:IConfigSerializer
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
			Write(writer, (ChangeSceneRenderParamDescriptor)o);
		}

		public static ChangeSceneRenderParamDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ChangeSceneRenderParamDescriptor obj = new ChangeSceneRenderParamDescriptor();
			obj.index =  o.ReadInt32();
			obj.layer =  o.ReadInt32();
			obj.useLuaImpl =  o.ReadBoolean();
			return obj;
		}

		public static void Write(BinaryWriter o, ChangeSceneRenderParamDescriptor d)
		{
			o.Write(d != null);
			// For null only the false flag is written, which matches the early return in Read and
			// leaves the stream positioned at the next record.
			if (d == null) return;
			o.Write(d.index);
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}
}
