/*
 * Reads and writes one ConfGfxEffect.Gfx entry as binary: a presence flag, the attachBone and path
 * strings, gfxType as an int, lifeTime as a 4-byte float, and three one-byte booleans. Read and
 * Write must list these fields in the same order.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGfxEffect_GfxSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGfxEffect.Gfx)o);
    }
    public static ConfGfxEffect.Gfx Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfGfxEffect.Gfx();
        d.attachBone = StringSerializer.Read(o);
        // The raw int is cast to GfxEffectType without a range check, so a value with no named
        // member is kept as it is.
        d.gfxType = (GfxEffectType)o.ReadInt32();
        d.lifeTime = o.ReadSingle();
        d.path = StringSerializer.Read(o);
        d.unique = o.ReadBoolean();
        d.useInBattle = o.ReadBoolean();
        d.useInMainCity = o.ReadBoolean();
        return d;
    }

    public static void Write(BinaryWriter o, ConfGfxEffect.Gfx d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.attachBone);
        o.Write((int)d.gfxType);
        o.Write(d.lifeTime);
        StringSerializer.Write(o, d.path);
        o.Write(d.unique);
        o.Write(d.useInBattle);
        o.Write(d.useInMainCity);
    }
}

}
