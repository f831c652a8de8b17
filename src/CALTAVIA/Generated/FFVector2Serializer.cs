/*
 * Serializes an FFVector2 as two raw 32-bit floats, x then y, for 8 bytes per record.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    
    
    public class FFVector2Serializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FFVector2)(o)));
        }
        
        public static FFVector2 Read(BinaryReader o) {
            // No presence flag is read here, so a caller embedding a vector must not expect one
            // before the x component.
            return new FFVector2() {
                x = o.ReadSingle(),
                y = o.ReadSingle(),
            };
        }
        
        public static void Write(BinaryWriter o, FFVector2 d) {
            o.Write(d.x);
            o.Write(d.y);
        }
    }
}
