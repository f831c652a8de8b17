/*
 * Converts arrays of ConfHero.SkillSlot to and from a binary stream by framing them with a
 * presence flag and an Int32 count and passing each element to ConfHero_SkillSlotSerializer; Read
 * must consume exactly the bytes Write produced.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHero_SkillSlotSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHero.SkillSlot[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                // An array serializer describes no fields of its own, so callers get null rather
                // than a field list.
                return null;
            }
        }
        public static ConfHero.SkillSlot[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfHero.SkillSlot[])null);
            }
            
            ConfHero.SkillSlot[] @array = null;
            // For a 3-element array the stream holds one true byte, then 3 as a four-byte
            // little-endian Int32, then the three element encodings in index order.
            int len = o.ReadInt32();
            @array = new ConfHero.SkillSlot[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfHero_SkillSlotSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfHero.SkillSlot[] array)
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
                ConfHero_SkillSlotSerializer.Write(o, array[i]);
            }
        }
    }
}
