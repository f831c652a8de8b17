/*
 * Reads and writes ConfModuleOpenAnim records as a presence flag followed by two floats, an enum
 * stored as Int32 and two strings, with Read following Write's field order.
 */
namespace CALTAVIA.Generated
{
	public class ConfModuleOpenAnimSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o)
		{
			Write(writer,(ConfModuleOpenAnim)o);
		}

		public static ConfModuleOpenAnim Read(System.IO.BinaryReader o)
		{
            // Example: a non-null record starts with a one-byte true flag, then twelve bytes for
            // the two floats and the enum, and only then the first string.
            if (!o.ReadBoolean())
				return null;
            ConfModuleOpenAnim d = new ConfModuleOpenAnim();
			d.animDuration = o.ReadSingle();
			d.idelDuration = o.ReadSingle();
			d.module = (OpenAnimModule)o.ReadInt32();
			d.moduleIconPath =  StringSerializer.Read (o);
			d.moduleName =  StringSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfModuleOpenAnim d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write(d.animDuration);
			o.Write(d.idelDuration);
			o.Write((int)d.module);
			 StringSerializer.Write (o, d.moduleIconPath );
			 StringSerializer.Write (o, d.moduleName );		}
	}

}
