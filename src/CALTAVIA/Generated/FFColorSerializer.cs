/*
 * Reads and writes an FFColor as four consecutive 32-bit floats with no presence flag, so each
 * record is exactly 16 bytes.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    
    
    public class FFColorSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FFColor)(o)));
        }
        
        public static FFColor Read(BinaryReader o) {
            // Fields are taken in name order a, b, g, r rather than channel order, and Write uses
            // the same order; change both together, because the initializer assigns top to bottom.
            return new FFColor() {
                a = o.ReadSingle(),
                b = o.ReadSingle(),
                g = o.ReadSingle(),
                r = o.ReadSingle(),
            };
        }
        
        public static void Write(BinaryWriter o, FFColor d) {
            o.Write(d.a);
            o.Write(d.b);
            o.Write(d.g);
            o.Write(d.r);
        }
    }
}
