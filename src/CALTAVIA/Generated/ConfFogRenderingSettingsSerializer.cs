/*
 * Converts fog rendering settings to and from a binary stream. A leading boolean marks whether a
 * record exists. The colour, density, end distance, mode, start distance and fog flag follow in a
 * fixed order. The interface members forward to the static Read and Write, so Read must consume
 * the fields in exactly the order Write emits them.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFogRenderingSettingsSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFogRenderingSettings)o);
        }
        public static ConfFogRenderingSettings Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfFogRenderingSettings d = new ConfFogRenderingSettings();
            d.fogColor = FFColorSerializer.Read(o);
            d.fogDensity = o.ReadSingle();
            d.fogEndDistance = o.ReadSingle();
            // The mode travels as a 32-bit integer and is cast back to the enum, so its numeric
            // values must stay stable for stored data to read back correctly.
            d.fogMode = (UnityFogMode)o.ReadInt32();
            d.fogStartDistance = o.ReadSingle();
            d.useFog = o.ReadBoolean();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFogRenderingSettings d) {
            o.Write(d != null);
            if (d == null) return;
            FFColorSerializer.Write(o, d.fogColor);
            o.Write(d.fogDensity);
            o.Write(d.fogEndDistance);
            o.Write((int)d.fogMode);
            o.Write(d.fogStartDistance);
            o.Write(d.useFog);
        }
    }
}
