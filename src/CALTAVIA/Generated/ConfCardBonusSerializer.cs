/*
 * Serializes ConfCardBonus as a presence flag, one nested bonus, an array of costs and finally the
 * Int32 id. Because id comes last, it can be read only after the bonus and costs before it have
 * been consumed.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCardBonusSerializer  :  IConfigSerializer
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
			Write(writer, (ConfCardBonus)o);
		}		public static ConfCardBonus Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfCardBonus a = new ConfCardBonus();
			a.bonus = ConfBonusSerializer.Read(o);
			a.costs = ArrayConfCostSerializer.Read(o);
			a.id = o.ReadInt32();
			return a;
		}		public static void Write(BinaryWriter o, ConfCardBonus d)
		{
			o.Write(d != null);
			if (d == null) return;
			ConfBonusSerializer.Write(o, d.bonus);
			ArrayConfCostSerializer.Write(o, d.costs);
			o.Write(d.id);
		}
	}
}
