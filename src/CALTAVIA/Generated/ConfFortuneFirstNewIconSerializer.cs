/*
 * Serializes the first-new icon settings in two layouts, LuaWrite and a binary Read/Write pair
 * behind IConfigSerializer. All of them share one field order: sprite name, height, localX,
 * localY, width. The static methods are also called directly by ConfFortuneConstSerializer, which
 * embeds this record inside its own stream.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneFirstNewIconSerializer : IConfigSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFirstNewIcon d) {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.LuaWrite(o, d.firstNewSprite);
            o.Write(d.height);
            o.Write(d.localX);
            o.Write(d.localY);
            o.Write(d.width);
        }
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneFirstNewIcon)o);
        }
        public static ConfFortuneFirstNewIcon Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfFortuneFirstNewIcon d = new ConfFortuneFirstNewIcon();
            d.firstNewSprite = StringSerializer.Read(o);
            d.height = o.ReadInt32();
            // Height and width are Int32 while localX and localY are floats; both take four bytes,
            // so reading one as the other gives no error but yields a wrong value.
            d.localX = o.ReadSingle();
            d.localY = o.ReadSingle();
            d.width = o.ReadInt32();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFortuneFirstNewIcon d) {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.firstNewSprite);
            o.Write(d.height);
            o.Write(d.localX);
            o.Write(d.localY);
            o.Write(d.width);
        }
    }
}
