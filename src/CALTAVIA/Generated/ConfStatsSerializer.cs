/*
 * Serializes the stats record, which holds only an anim_ids int array. A presence flag comes
 * first, then the array through ArrayInt32Serializer, so a null record takes one byte and a
 * non-null one takes one byte plus the array's encoding.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStatsSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfStats)o); }
        public static ConfStats Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfStats a = new ConfStats();
                a.anim_ids = ArrayInt32Serializer.Read(o);
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfStats d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayInt32Serializer.Write(o, d.anim_ids);
        }
    }
}
