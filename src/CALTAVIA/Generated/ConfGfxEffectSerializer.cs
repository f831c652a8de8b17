/*
 * Serializes a ConfGfxEffect, whose only field is the gfxs array, by writing a presence flag and
 * handing the array to ArrayConfGfxEffect_GfxSerializer.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGfxEffectSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGfxEffect)o);
    }
    public static ConfGfxEffect Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfGfxEffect();
        d.gfxs = ArrayConfGfxEffect_GfxSerializer.Read(o);
        return d;
    }

    public static void Write(BinaryWriter o, ConfGfxEffect d) {
        o.Write(d != null);
        // A null effect ends after the single false byte, so the array serializer is never called
        // for it.
        if (d == null) return;
        ArrayConfGfxEffect_GfxSerializer.Write(o, d.gfxs);
    }
}

}
