/*
 * Reads and writes the cellphone-bind award record in binary: a presence flag, then activity id,
 * bonus array and id, in that order. The IConfigSerializer members forward to the static pair,
 * casting the object on write.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneCellphoneBindAwardSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneCellphoneBindAward)o);
        }
        public static ConfFortuneCellphoneBindAward Read(System.IO.BinaryReader o) {
            // A false flag yields null without reading further, which matches Write emitting only
            // the flag for a null record.
            if (!o.ReadBoolean()) return null;
            ConfFortuneCellphoneBindAward d = new ConfFortuneCellphoneBindAward();
            d.activity_id = o.ReadInt32();
            d.bonuses = ArrayConfBonusSerializer.Read(o);
            d.id = o.ReadInt32();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFortuneCellphoneBindAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.id);
        }
    }
}
