/*
 * Reads and writes ConfBigNumAbbreClause as a presence flag, a dividor read as Int64, a format
 * string, an Int32 precision and a threadShold read as Int64.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBigNumAbbreClauseSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBigNumAbbreClause)o); }public static ConfBigNumAbbreClause Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBigNumAbbreClause() {
		dividor = o.ReadInt64(),
		formatStr = StringSerializer.Read(o),
		precision = o.ReadInt32(),
		threadShold = o.ReadInt64()
		};
		}
		/// <summary>
		/// The field order here must match Read exactly. Read expects eight bytes each for dividor
		/// and threadShold, so a change in width would misalign every field after it.
		/// </summary>
		public static void Write(BinaryWriter o, ConfBigNumAbbreClause d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write(d.dividor);
		StringSerializer.Write(o, d.formatStr);
		o.Write(d.precision);
		o.Write(d.threadShold);
		}
	}
}
