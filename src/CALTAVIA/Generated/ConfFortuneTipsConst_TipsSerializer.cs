/*
 * Converts one ConfFortuneTipsConst.Tips to and from binary: a presence flag, then activity_id,
 * priority, the texture string and textureHeight.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneTipsConst_TipsSerializer : IConfigSerializer {
		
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
         // A null o casts cleanly and writes just a false flag; an object of another type throws
         // InvalidCastException.
         Write(writer, (ConfFortuneTipsConst.Tips)o); 
    }
    /// <summary>
    /// Reads in exactly Write's order; moving one field in either method misaligns every later
    /// read.
    /// </summary>
    public static ConfFortuneTipsConst.Tips Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFortuneTipsConst.Tips d = new ConfFortuneTipsConst.Tips();
        d.activity_id = o.ReadInt32();
        d.priority = o.ReadInt32();
        d.texture = StringSerializer.Read(o);
        d.textureHeight = o.ReadInt32();
        return d;
    }
    public static void Write (BinaryWriter o, ConfFortuneTipsConst.Tips d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        o.Write(d.priority);
        StringSerializer.Write(o, d.texture);
        o.Write(d.textureHeight);
    }
	}
}
