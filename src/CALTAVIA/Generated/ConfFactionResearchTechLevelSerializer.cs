/*
 * Reads and writes a ConfFactionResearchTechLevel as a presence flag, the level integer, and three
 * nested values handed to their own serializers. Read consumes bytes in exactly the order Write
 * emits them, so adding or moving a field means changing both methods together.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionResearchTechLevelSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionResearchTechLevel)o);
		}

		public static ConfFactionResearchTechLevel Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionResearchTechLevel d = new ConfFactionResearchTechLevel();
			d.level = o.ReadInt32();
			// The nested values are read in sequence from the same reader, so these three calls
			// must keep this order.
			d.tech_cost = ArrayConfCostSerializer.Read(o);
			d.tech_factor_attrset_pack = ConfCommonAttrSetPackSerializer.Read(o);
			d.tech_factor_bonus = ConfBonusSerializer.Read(o);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionResearchTechLevel d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.level);
			ArrayConfCostSerializer.Write(o, d.tech_cost);
			ConfCommonAttrSetPackSerializer.Write(o, d.tech_factor_attrset_pack);
			ConfBonusSerializer.Write(o, d.tech_factor_bonus);
		}
	}

	#pragma warning restore 219, 162
}
