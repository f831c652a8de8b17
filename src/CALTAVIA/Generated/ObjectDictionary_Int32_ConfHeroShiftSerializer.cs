/*
 * Binary round trip for an int-keyed ObjectDictionary of ConfHeroShift records. Write emits a
 * presence flag, a count, and then each key followed by its record from ConfHeroShiftSerializer,
 * and Read consumes exactly that sequence.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroShiftSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroShift>)o); }

        public static ObjectDictionary<int, ConfHeroShift> Read(BinaryReader o)
        {
            // Return null on a false flag, matching Write's null branch.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroShift> temp = null;
            var len = o.ReadInt32();
            // Capacity comes from the stored count, so an empty dictionary round-trips as empty.
            temp = new ObjectDictionary<int, ConfHeroShift>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroShiftSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroShift> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Pairs follow d.Keys order, and Read re-adds them in that order.
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroShiftSerializer.Write(o, d[key]);
            }
        }
    }
}
