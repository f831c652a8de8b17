/*
 * Converts a ConfFunctionMaskConst.StageWormHole to and from binary as a presence flag followed by
 * two 32-bit ints, stage then wormhole. LuaWrite writes the identical layout with the same writer
 * calls.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFunctionMaskConst_StageWormHoleSerializer : IConfigSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFunctionMaskConst.StageWormHole d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.stage);
        o.Write(d.wormhole);
    }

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
         Write(writer, (ConfFunctionMaskConst.StageWormHole)o); 
    }

    /// <summary>
    /// A non-null entry takes nine bytes (one for the flag and four for each int); a null entry
    /// takes one.
    /// </summary>
    public static ConfFunctionMaskConst.StageWormHole Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFunctionMaskConst.StageWormHole d = new ConfFunctionMaskConst.StageWormHole();
        d.stage = o.ReadInt32();
        d.wormhole = o.ReadInt32();
        return d;
    }
    public static void Write (BinaryWriter o, ConfFunctionMaskConst.StageWormHole d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.stage);
        o.Write(d.wormhole);
    }
	}
}
