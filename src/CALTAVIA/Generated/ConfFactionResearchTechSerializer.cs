/*
 * Serializes a ConfFactionResearchTech node as a presence flag, then strings, integers, two enums
 * stored as their int values, and two nested arrays, each delegated to a matching serializer.
 * Fields appear in ordinal order of their names, and Read must consume them in the same order
 * Write produces them.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionResearchTechSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionResearchTech)o);
		}

		public static ConfFactionResearchTech Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionResearchTech d = new ConfFactionResearchTech();
			d.description = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			// The int is cast with no range check, so a number with no named TechNodeType member
			// still loads as that raw value.
			d.node_type = (ConfFactionResearchTech.TechNodeType)o.ReadInt32();
			d.position_column = o.ReadInt32();
			d.position_row = o.ReadInt32();
			d.research_tech_levels = ArrayConfFactionResearchTechLevelSerializer.Read(o);
			d.tech_factor_type = (FactionTechFactorType)o.ReadInt32();
			d.unlock_pre_techs = ArrayConfFactionResearchPreTechInfoSerializer.Read(o);
			d.unlock_research_level = o.ReadInt32();
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionResearchTech d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.description);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			StringSerializer.Write(o, d.name);
			// Enums go out as ints, so the numeric values of their members must stay stable for
			// existing data to load correctly.
			o.Write((int)d.node_type);
			o.Write(d.position_column);
			o.Write(d.position_row);
			ArrayConfFactionResearchTechLevelSerializer.Write(o, d.research_tech_levels);
			o.Write((int)d.tech_factor_type);
			ArrayConfFactionResearchPreTechInfoSerializer.Write(o, d.unlock_pre_techs);
			o.Write(d.unlock_research_level);
		}
	}

	#pragma warning restore 219, 162
}
