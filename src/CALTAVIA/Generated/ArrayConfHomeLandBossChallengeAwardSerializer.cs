/*
 * Writes arrays of ConfHomeLandBossChallengeAward for the Lua side: a bool telling whether the
 * array exists, then its Int32 length, then each element through
 * ConfHomeLandBossChallengeAwardSerializer.LuaWrite. The class has no reading method.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHomeLandBossChallengeAwardSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandBossChallengeAward[] array)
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
                ConfHomeLandBossChallengeAwardSerializer.LuaWrite(o, array[i]);
            }
        }
    }
    
}
