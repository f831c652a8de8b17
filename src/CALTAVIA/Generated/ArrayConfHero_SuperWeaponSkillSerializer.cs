/*
 * Reads and writes arrays of ConfHero.SuperWeaponSkill as a presence byte, an Int32 count and then
 * each element, with the per-element work handed to ConfHero_SuperWeaponSkillSerializer. The
 * IConfigSerializer members box and unbox the typed static Read and Write so a caller can handle
 * the array as a plain object.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHero_SuperWeaponSkillSerializer : IConfigSerializer
    {
        /// <summary>
        /// Uses the same flag-and-count framing as Write but hands each element to the element
        /// serializer's LuaWrite, so only the element encoding can differ between the two outputs.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfHero.SuperWeaponSkill[] array)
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
                ConfHero_SuperWeaponSkillSerializer.LuaWrite(o, array[i]);
            }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // A value of any other type fails this cast with InvalidCastException; a null object
            // passes the cast and is written as a single false byte.
            Write(writer, (ConfHero.SuperWeaponSkill[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfHero.SuperWeaponSkill[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfHero.SuperWeaponSkill[])null);
            }
            
            ConfHero.SuperWeaponSkill[] @array = null;
            // A zero count yields an empty array rather than null, so null and empty come back
            // from a round trip as distinct values.
            int len = o.ReadInt32();
            @array = new ConfHero.SuperWeaponSkill[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfHero_SuperWeaponSkillSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfHero.SuperWeaponSkill[] array)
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
                ConfHero_SuperWeaponSkillSerializer.Write(o, array[i]);
            }
        }
    }
}
