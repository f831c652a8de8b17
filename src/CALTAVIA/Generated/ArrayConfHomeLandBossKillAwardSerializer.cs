/*
 * Writes arrays of ConfHomeLandBossKillAward for Lua output: a presence bool, then the Int32
 * length, then each element through ConfHomeLandBossKillAwardSerializer.LuaWrite, with no reading
 * counterpart here.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHomeLandBossKillAwardSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandBossKillAward[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfHomeLandBossKillAwardSerializer.LuaWrite(o, array[i]);
            }
        }
    }
    
}
