/*
 * Reads and writes one system-icon effect record: a red-dot flag, an effect path, an id and a
 * module, in one field order shared by Read and Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfSystemIconGfxSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSystemIconGfx)o); }
		public static ConfSystemIconGfx Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfSystemIconGfx();
			// A non-null record takes 10 bytes plus the encoded gfxpath: 1 presence byte, 1 flag
			// byte, 4 for id and 4 for module.
			d.activewithreddot = o.ReadBoolean();
			d.gfxpath = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.module = (ModuleName)o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfSystemIconGfx d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.activewithreddot);
			StringSerializer.Write(o, d.gfxpath);
			o.Write(d.id);
			o.Write((int)d.module);
		}
	}
}
