/*
 * Reads and writes a ConfItemEquipment.RefineAttrPack, which holds only the attr_adds array. The
 * record is a presence flag, then that array through ArrayConfCommonAttrSetPackSerializer.
 */
using System.IO;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemEquipment_RefineAttrPackSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemEquipment.RefineAttrPack)o);
		}
		
		public static ConfItemEquipment.RefineAttrPack Read(BinaryReader o)
		{
			// A null pack takes one byte; otherwise the flag is followed directly by the array's
			// bytes.
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemEquipment.RefineAttrPack();
			d.attr_adds = ArrayConfCommonAttrSetPackSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemEquipment.RefineAttrPack d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.attr_adds);
		}

	}

}
