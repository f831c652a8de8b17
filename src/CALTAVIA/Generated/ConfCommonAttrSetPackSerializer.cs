/*
 * Serializes a ConfCommonAttrSetPack as a presence flag, attrset_count through sintSerializer, and
 * attrset_id as a 32-bit int. It also offers a LuaWrite variant with the same order.
 */
using System.IO;
using UnityEngine;
using All = CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class ConfCommonAttrSetPackSerializer:IConfigSerializer
	{
		/// <summary>
		/// LuaWrite matches Write except that attrset_count goes through sintSerializer.LuaWrite,
		/// while attrset_id is written the same way in both methods.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfCommonAttrSetPack d)
		{
			o.Write(d != null);
			if (d == null) return;
			sintSerializer.LuaWrite(o, d.attrset_count);
			o.Write(d.attrset_id);
		}
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfCommonAttrSetPack)o); }
		public static ConfCommonAttrSetPack Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCommonAttrSetPack d = new ConfCommonAttrSetPack();
			// attrset_count must be consumed by the same helper that wrote it before attrset_id
			// can be read.
			d.attrset_count = sintSerializer.Read(o);
			d.attrset_id = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfCommonAttrSetPack d)
		{
			o.Write(d != null);
			if (d == null) return;
			sintSerializer.Write(o, d.attrset_count);
			o.Write(d.attrset_id);
		}
	}

}
