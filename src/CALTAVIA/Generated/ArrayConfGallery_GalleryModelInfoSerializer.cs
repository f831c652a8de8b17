/*
 * Frames arrays of ConfGallery.GalleryModelInfo for a binary stream: a bool saying whether the
 * array exists, its length as a four-byte Int32, then each element written or read by
 * ConfGallery_GalleryModelInfoSerializer. The explicit interface members let callers that hold
 * only an IConfigSerializer use the static Read and Write.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfGallery_GalleryModelInfoSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o,ConfGallery.GalleryModelInfo[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGallery_GalleryModelInfoSerializer.LuaWrite(o,d[i]);
            }
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfGallery.GalleryModelInfo[])o); }
        public static ConfGallery.GalleryModelInfo[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfGallery.GalleryModelInfo[] rd = null;
            int len = o.ReadInt32();
            // A stored length of 0 yields an empty array, which the flag keeps distinct from null;
            // a negative length makes this allocation throw.
            rd = new ConfGallery.GalleryModelInfo[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfGallery_GalleryModelInfoSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfGallery.GalleryModelInfo[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGallery_GalleryModelInfoSerializer.Write(o,d[i]);
            }
        }
    }
}
