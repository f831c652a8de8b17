/*
 * Writes a ConfWeddingRingResonance for the Lua side: a presence flag, the attrs array, then
 * level_sum.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWeddingRingResonanceSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWeddingRingResonance d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.attrs);
            o.Write(d.level_sum);
        }
    }
}
