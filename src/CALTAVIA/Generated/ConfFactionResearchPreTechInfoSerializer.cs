/*
 * Converts a ConfFactionResearchPreTechInfo to and from a binary stream as a one-byte presence
 * flag, then pre_tech_id and pre_tech_level read as 4-byte integers; the interface members forward
 * to the static methods.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionResearchPreTechInfoSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			// The cast throws InvalidCastException for an object of another type, while null
			// passes it and is written as a false flag.
			Write(writer, (ConfFactionResearchPreTechInfo)o);
		}

		public static ConfFactionResearchPreTechInfo Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionResearchPreTechInfo d = new ConfFactionResearchPreTechInfo();
			d.pre_tech_id = o.ReadInt32();
			d.pre_tech_level = o.ReadInt32();
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionResearchPreTechInfo d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.pre_tech_id);
			o.Write(d.pre_tech_level);
		}
	}

	#pragma warning restore 219, 162
}
