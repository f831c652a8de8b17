/*
 * Serializes a nullable float wrapper as a presence byte followed, when set, by one 32-bit float.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    
    
    public class FFNullable_Single_Serializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FFNullable<float>)(o)));
        }
        
        public static FFNullable<float> Read(BinaryReader o) {
            // A present value takes 5 bytes, the flag plus the float; an absent one takes only the
            // flag byte, and Read returns null without reading further.
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FFNullable<float> _dut = new FFNullable<float>();
            // ReadSingle restores the exact bits that were written, so NaN and infinity come back
            // unchanged.
            _dut.value = o.ReadSingle();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FFNullable<float> d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.value);
        }
    }
}
