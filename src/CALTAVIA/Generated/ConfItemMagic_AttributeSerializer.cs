/*
 * Serializes one magic attribute entry as a presence flag followed by attribute_set_id and value,
 * each a four-byte integer. Read returns null on a false flag and otherwise reads both values in
 * Write's order.
 */
namespace CALTAVIA.Generated
{
	using System;
	using System.IO;

	public class ConfItemMagic_AttributeSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get {return null;}
		}
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemMagic.Attribute)o);
		}
		
		public static ConfItemMagic.Attribute Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemMagic.Attribute d =new ConfItemMagic.Attribute();
			// The attribute set id comes before the value, and Write keeps that same order.
			d.attribute_set_id = o.ReadInt32();
			d.value = o.ReadInt32();
			return d;
		}
		
		public static void Write(System.IO.BinaryWriter o, ConfItemMagic.Attribute d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.attribute_set_id);
			o.Write(d.value);
		}
	}
}
