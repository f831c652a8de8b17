/*
 * Serializes ConfCaptainUpgrade as a presence flag, an Int32 base_prestige, an Int32 array, the
 * id, and then one string mixed with four string arrays. All four string arrays use the same
 * serializer, so only their position tells them apart. Swapping two in one method would silently
 * exchange their contents rather than fail.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainUpgradeSerializer  :  IConfigSerializer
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
			Write(writer, (ConfCaptainUpgrade)o);
		}		public static ConfCaptainUpgrade Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfCaptainUpgrade a = new ConfCaptainUpgrade();
			a.base_prestige = o.ReadInt32();
			a.grade_infos = ArrayInt32Serializer.Read(o);
			a.id = o.ReadInt32();
			a.infos = ArrayStringSerializer.Read(o);
			a.perfab = StringSerializer.Read(o);
			a.special_talks = ArrayStringSerializer.Read(o);
			a.talks = ArrayStringSerializer.Read(o);
			a.ungot_infos = ArrayStringSerializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainUpgrade d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.base_prestige);
			ArrayInt32Serializer.Write(o, d.grade_infos);
			o.Write(d.id);
			ArrayStringSerializer.Write(o, d.infos);
			StringSerializer.Write(o, d.perfab);
			ArrayStringSerializer.Write(o, d.special_talks);
			ArrayStringSerializer.Write(o, d.talks);
			ArrayStringSerializer.Write(o, d.ungot_infos);
		}
	}
}
