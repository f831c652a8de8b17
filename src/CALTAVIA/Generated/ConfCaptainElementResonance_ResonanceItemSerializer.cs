/*
 * Serializes one ConfCaptainElementResonance.ResonanceItem, the nested entry type of
 * ConfCaptainElementResonance. The layout is a presence flag, an array of attribute-set packs,
 * captain_count, level and a name string, in that order on both sides.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainElementResonance_ResonanceItemSerializer  :  IConfigSerializer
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
			// The cast targets the nested ResonanceItem type, not the outer
			// ConfCaptainElementResonance record.
			Write(writer, (ConfCaptainElementResonance.ResonanceItem)o);
		}		public static ConfCaptainElementResonance.ResonanceItem Read(BinaryReader o)
		{
			// The attrs array comes first, so its serializer must consume exactly its own bytes
			// before captain_count is read.
			if (!o.ReadBoolean()) return null; ConfCaptainElementResonance.ResonanceItem a = new ConfCaptainElementResonance.ResonanceItem();
			a.attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			a.captain_count = o.ReadInt32();
			a.level = o.ReadInt32();
			a.name = StringSerializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainElementResonance.ResonanceItem d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.attrs);
			o.Write(d.captain_count);
			o.Write(d.level);
			StringSerializer.Write(o, d.name);
		}
	}
}
