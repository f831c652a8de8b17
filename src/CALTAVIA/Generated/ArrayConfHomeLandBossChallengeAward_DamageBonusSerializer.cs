/*
 * Writes arrays of ConfHomeLandBossChallengeAward.DamageBonus as a presence bool, an Int32 length
 * and each element via the element serializer's LuaWrite.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHomeLandBossChallengeAward_DamageBonusSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandBossChallengeAward.DamageBonus[] array)
        {
            // A null array produces just the false byte and nothing after it.
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfHomeLandBossChallengeAward_DamageBonusSerializer.LuaWrite(o, array[i]);
            }
        }
    }
    
}
