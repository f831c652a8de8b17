/*
 * Serializes one item obtain path as a presence flag, id as Int32, the parameters int array and
 * the item type as Int32. Read returns null on a false flag and otherwise reads the three fields
 * in Write's order.
 */
namespace CALTAVIA.Generated
{
	using System;
	using System.IO;

	public class ConfItemObtainPathsSerializer : IConfigSerializer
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
			Write(writer, (ConfItemObtainPaths)o);
		}
		
		public static ConfItemObtainPaths Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemObtainPaths d =new ConfItemObtainPaths();
			d.id = o.ReadInt32();
			d.parameters = ArrayInt32Serializer.Read(o);
			// The type is cast back to ConfItem.Type without validation, so any stored Int32 is
			// accepted.
			d.type = (ConfItem.Type)o.ReadInt32();
			return d;
		}
		
		public static void Write(System.IO.BinaryWriter o, ConfItemObtainPaths d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.id);
			ArrayInt32Serializer.Write(o, d.parameters);
			o.Write((Int32)d.type);
		}
	}
}
