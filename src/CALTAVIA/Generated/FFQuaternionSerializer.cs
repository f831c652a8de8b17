/*
 * Reads and writes an FFQuaternion as four raw 32-bit floats in w, x, y, z order, 16 bytes per
 * record with no presence flag.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    
    
    public class FFQuaternionSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FFQuaternion)(o)));
        }
        
        public static FFQuaternion Read(BinaryReader o) {
            // The object initializer runs its assignments top to bottom, which is what ties each
            // ReadSingle to the component Write emitted at that position.
            return new FFQuaternion() {
                w = o.ReadSingle(),
                x = o.ReadSingle(),
                y = o.ReadSingle(),
                z = o.ReadSingle(),
            };
        }
        
        public static void Write(BinaryWriter o, FFQuaternion d) {
            o.Write(d.w);
            o.Write(d.x);
            o.Write(d.y);
            o.Write(d.z);
        }
    }
}
