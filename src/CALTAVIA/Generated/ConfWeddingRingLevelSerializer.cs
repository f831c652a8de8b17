/*
 * Writes a ConfWeddingRingLevel for the Lua side as a presence flag, the attrs array, then exp and
 * role_level in that order.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWeddingRingLevelSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWeddingRingLevel d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.attrs);
            o.Write(d.exp);
            o.Write(d.role_level);
        }
    }
}
