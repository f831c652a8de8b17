/*
 * Converts a ConfFortuneTipsConst to and from binary: a presence flag, max_count as a 32-bit int,
 * then the tips array. The IConfigSerializer members forward to the static Read and Write.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneTipsConstSerializer : IConfigSerializer {
		
    public ConfigFieldInfo[] Fields { 
        get { 
return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
         return Read(reader); 
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
         Write(writer, (ConfFortuneTipsConst)o); 
    }
    /// <summary>
    /// A false flag returns null after consuming one byte; otherwise the fields are read in the
    /// order Write emits them.
    /// </summary>
    public static ConfFortuneTipsConst Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFortuneTipsConst d = new ConfFortuneTipsConst();
        d.max_count = o.ReadInt32();
        d.tips = ArrayConfFortuneTipsConst_TipsSerializer.Read(o);
        return d;
    }
    public static void Write (BinaryWriter o, ConfFortuneTipsConst d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.max_count);
        ArrayConfFortuneTipsConst_TipsSerializer.Write(o, d.tips);
    }
	}
}
