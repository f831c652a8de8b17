/*
 * Round-trips ConfBigNumAbbreRule as a presence flag, then the clauses array through the
 * clause-array serializer, then the id.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBigNumAbbreRuleSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBigNumAbbreRule)o); }public static ConfBigNumAbbreRule Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBigNumAbbreRule() {
		clauses = ArrayConfBigNumAbbreClauseSerializer.Read(o),
		id = o.ReadInt32()
		};
		}
		/// <summary>
		/// A null record writes only the false flag. Read then returns null without touching the
		/// clause-array serializer.
		/// </summary>
		public static void Write(BinaryWriter o, ConfBigNumAbbreRule d) {
		o.Write(d != null);
		if (d == null) return; 
		ArrayConfBigNumAbbreClauseSerializer.Write(o, d.clauses);
		o.Write(d.id);
		}
	}
}
