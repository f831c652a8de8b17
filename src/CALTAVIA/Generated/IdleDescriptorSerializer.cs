/*
 * Serializes IdleDescriptor as a presence flag followed by faceToTarget, layer, randomTime, time,
 * useLuaImpl and useTemplate. A present record is 16 bytes.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class IdleDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (IdleDescriptor)o);
		}

		public static IdleDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new IdleDescriptor();
			d.faceToTarget = o.ReadBoolean();
			d.layer = o.ReadInt32();
			d.randomTime = o.ReadSingle();
			// randomTime precedes time in the stream, so these two floats must not be swapped in
			// either method.
			d.time = o.ReadSingle();
			d.useLuaImpl = o.ReadBoolean();
			d.useTemplate = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, IdleDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.faceToTarget);
			o.Write(d.layer);
			o.Write(d.randomTime);
			o.Write(d.time);
			o.Write(d.useLuaImpl);
			o.Write(d.useTemplate);
		}
	}
}
