/*
 * Wraps an FFColor in a nullable container for the binary stream: a presence byte, then the
 * 16-byte color from FFColorSerializer when present.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    
    
    public class FFNullable_FFColor_Serializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FFNullable<FFColor>)(o)));
        }
        
        public static FFNullable<FFColor> Read(BinaryReader o) {
            // With the flag set a record spans 17 bytes; a null wrapper costs only the 1-byte
            // flag.
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FFNullable<FFColor> _dut = new FFNullable<FFColor>();
            _dut.value = FFColorSerializer.Read(o);
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FFNullable<FFColor> d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            // Only the wrapper gets a flag, and the inner color is written bare, as
            // FFColorSerializer never writes one.
            FFColorSerializer.Write(o, d.value);
        }
    }
}
