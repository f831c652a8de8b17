namespace CALTAVIA.Generated
{
	using System;
	using System.IO;

	/// <summary>
	/// Serializer for a single attribute value inside a magic level entry. It is distinct from
	/// ConfItemMagic_MagicAttributeSerializer, which holds arrays of these, and has no LuaWrite
	/// form.
	/// </summary>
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
			Write(writer, (CALTAVIA.Generated.ConfItemMagic.Attribute)o);
		}
		
		public static CALTAVIA.Generated.ConfItemMagic.Attribute Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			CALTAVIA.Generated.ConfItemMagic.Attribute d =new CALTAVIA.Generated.ConfItemMagic.Attribute();
			d.attribute_set_id = o.ReadInt32();
			d.value = o.ReadInt32();
			return d;
		}
		
		public static void Write(System.IO.BinaryWriter o, CALTAVIA.Generated.ConfItemMagic.Attribute d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.attribute_set_id);
			o.Write(d.value);
		}
	}
}
