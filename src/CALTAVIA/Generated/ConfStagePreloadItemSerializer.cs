/*
 * Serializes a stage preload item as a presence flag, an anims list handled by ListInt32Serializer
 * and then an int id. Read mirrors Write in that order, and the IConfigSerializer members forward
 * to the static methods.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStagePreloadItemSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfStagePreloadItem)o); }
        public static ConfStagePreloadItem Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfStagePreloadItem a = new ConfStagePreloadItem();
                // anims uses the List serializer rather than the Array one used elsewhere, so its
                // field type and serializer must change together.
                a.anims = ListInt32Serializer.Read(o);
                a.id = o.ReadInt32();
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfStagePreloadItem d)
        {
            o.Write(d != null);
            if (d == null) return;
            ListInt32Serializer.Write(o, d.anims);
            o.Write(d.id);
        }
    }
}
