/*
 * Converts a List of ConfBonus to and from a binary stream as a presence flag, a 32-bit count and
 * the elements in order. Write and LuaWrite share this framing, but each delegates element
 * encoding to the matching method of ConfBonusSerializer.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListConfBonusSerializer : IConfigSerializer
	{
		/// <summary>
		/// The framing here matches Write, with a flag and then the count, but each element goes
		/// through ConfBonusSerializer.LuaWrite. Read in this class decodes elements with
		/// ConfBonusSerializer.Read.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, List<ConfBonus> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) ConfBonusSerializer.LuaWrite(o, d[i]);
		}

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<ConfBonus>)o);
		}

		public static List<ConfBonus> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<ConfBonus>(n);
			// Each element is decoded with ConfBonusSerializer.Read, the counterpart of Write.
			for (int i = 0; i < n; ++i) d.Add(ConfBonusSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<ConfBonus> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) ConfBonusSerializer.Write(o, d[i]);
		}
	}
}
