/*
 * Writes a ConfWeddingMainUIAnim for the Lua side: a presence flag, the left and right animation
 * name strings, then the type enum as a 4-byte int.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWeddingMainUIAnimSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWeddingMainUIAnim d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            StringSerializer.LuaWrite(o, d.left_anim_name);
            StringSerializer.LuaWrite(o, d.right_anim_name);
            o.Write((int)d.type);
        }
    }
}
