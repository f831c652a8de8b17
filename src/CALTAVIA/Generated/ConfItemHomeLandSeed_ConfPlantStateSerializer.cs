/*
 * Serializes one plant growth stage as a presence flag, the bundle string, duration_sec as Int32
 * and the name string. Read returns null on a false flag and otherwise reads the three fields back
 * in Write's order. LuaWrite keeps the order but writes both strings through
 * StringSerializer.LuaWrite.
 */
namespace CALTAVIA.Generated
{
	using System.IO;

	public class ConfItemHomeLandSeed_ConfPlantStateSerializer : IConfigSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ConfItemHomeLandSeed.ConfPlantState d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			StringSerializer.LuaWrite(o, d.bundle);
			o.Write(d.duration_sec);
			StringSerializer.LuaWrite(o, d.name);
		}
		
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
			Write(writer, (ConfItemHomeLandSeed.ConfPlantState)o);
		}
		
		public static ConfItemHomeLandSeed.ConfPlantState Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemHomeLandSeed.ConfPlantState d =new ConfItemHomeLandSeed.ConfPlantState();
			d.bundle = StringSerializer.Read(o);
			// Read as a plain Int32 between the two strings, so its four bytes start right after
			// the bundle string's encoding.
			d.duration_sec = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			return d;
		}
		
		public static void Write(System.IO.BinaryWriter o, ConfItemHomeLandSeed.ConfPlantState d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			StringSerializer.Write(o, d.bundle);
			o.Write(d.duration_sec);
			StringSerializer.Write(o, d.name);
		}
	}
}
