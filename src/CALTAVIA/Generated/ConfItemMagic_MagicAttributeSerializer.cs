/*
 * Serializes one level's attribute set as a presence flag, the nested attribute array and then the
 * level as Int32. Read returns null on a false flag and otherwise mirrors Write field for field.
 */
namespace CALTAVIA.Generated
{
	using System.IO;

	public class ConfItemMagic_MagicAttributeSerializer : IConfigSerializer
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
			Write(writer, (ConfItemMagic.MagicAttribute)o);
		}
		
		public static ConfItemMagic.MagicAttribute Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemMagic.MagicAttribute d =new ConfItemMagic.MagicAttribute();
			// The array comes first, so the level's four bytes follow however many bytes the
			// nested attribute array occupies.
			d.attributes = ArrayConfItemMagic_AttributeSerializer.Read(o);
			d.level = o.ReadInt32();
			return d;
		}
		
		public static void Write(System.IO.BinaryWriter o, ConfItemMagic.MagicAttribute d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			ArrayConfItemMagic_AttributeSerializer.Write(o, d.attributes);
			o.Write(d.level);
		}
	}
}
