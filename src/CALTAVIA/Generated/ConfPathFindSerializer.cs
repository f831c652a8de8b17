/*
 * Serializes ConfPathFind through two write paths. Write is paired with Read and is reached
 * through IConfigSerializer. LuaWrite emits the same four fields in the same order but hands desc
 * to StringSerializer.LuaWrite instead. Read is paired only with Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPathFindSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPathFind d)
		{
			o.Write(d != null);
			if(d == null)return;
			StringSerializer.LuaWrite(o, d.desc);
			o.Write(d.key);
			o.Write((int)d.path_type);
			o.Write(d.value);
		}
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPathFind)o);
		}
		public static ConfPathFind Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPathFind d = new ConfPathFind();
			d.desc = StringSerializer.Read(o);
			d.key = o.ReadInt32();
			// path_type travels as an Int32. The cast back to PathFindType accepts any integer,
			// even one with no named member.
			d.path_type = (PathFindType)o.ReadInt32();
			d.value = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfPathFind d)
		{
			o.Write(d != null);
			if(d == null)return;
			StringSerializer.Write(o, d.desc);
			o.Write(d.key);
			o.Write((int)d.path_type);
			o.Write(d.value);
		}
	}
}
