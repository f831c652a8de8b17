/*
 * Reads and writes the cellphone constants as a presence flag followed by three 32-bit integers:
 * coolDownTime, effectiveTime and maxGetCaptchaCount. The interface Read and Write forward to the
 * static versions, and Fields returns null.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneCellphoneConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneCellphoneConst)o);
        }
        /// <summary>
        /// After the flag a record is exactly 12 bytes, three Int32 values read in the order Write
        /// produced them.
        /// </summary>
        public static ConfFortuneCellphoneConst Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfFortuneCellphoneConst d = new ConfFortuneCellphoneConst();
            d.coolDownTime = o.ReadInt32();
            d.effectiveTime = o.ReadInt32();
            d.maxGetCaptchaCount = o.ReadInt32();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFortuneCellphoneConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.coolDownTime);
            o.Write(d.effectiveTime);
            o.Write(d.maxGetCaptchaCount);
        }
    }
}
