/*
 * Converts a ConfFactionWarAttackCountCost to binary and back as a presence flag, attackCount read
 * as a 4-byte integer, then the nested cost handed to ConfCostSerializer.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarAttackCountCostSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarAttackCountCost)o);
		}

		public static ConfFactionWarAttackCountCost Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionWarAttackCountCost d = new ConfFactionWarAttackCountCost();
			d.attackCount = o.ReadInt32();
			// The cost is read after attackCount from the same reader, matching Write, which emits
			// attackCount first.
			d.cost = ConfCostSerializer.Read(o);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarAttackCountCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.attackCount);
			ConfCostSerializer.Write(o, d.cost);
		}
	}

	#pragma warning restore 219, 162
}
