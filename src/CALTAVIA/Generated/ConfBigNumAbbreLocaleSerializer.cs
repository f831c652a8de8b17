/*
 * Round-trips ConfBigNumAbbreLocale as a presence flag, then the bigNumAbbreRules Int32 array,
 * then the id.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBigNumAbbreLocaleSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBigNumAbbreLocale)o); }public static ConfBigNumAbbreLocale Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBigNumAbbreLocale() {
		bigNumAbbreRules = ArrayInt32Serializer.Read(o),
		id = o.ReadInt32()
		};
		}
		/// <summary>
		/// The array is written before id because Read consumes them in that order. Swapping the
		/// two lines would make Read take array bytes as the id.
		/// </summary>
		public static void Write(BinaryWriter o, ConfBigNumAbbreLocale d) {
		o.Write(d != null);
		if (d == null) return; 
		ArrayInt32Serializer.Write(o, d.bigNumAbbreRules);
		o.Write(d.id);
		}
	}
}
