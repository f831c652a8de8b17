/*
 * Stores a ConfMailConst record as a presence boolean followed by two Int32 values, attachMaxCount
 * then capacity.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfMailConstSerializer : IConfigSerializer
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
			Write(writer, (ConfMailConst)o);
		}

		public static ConfMailConst Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfMailConst d = new ConfMailConst();
			// Both fields are Int32, so reading them in the wrong order would swap the two limits
			// without any error.
			d.attachMaxCount =  o.ReadInt32();
			d.capacity =  o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfMailConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.attachMaxCount);
			o.Write(d.capacity);
		}
	}
}
