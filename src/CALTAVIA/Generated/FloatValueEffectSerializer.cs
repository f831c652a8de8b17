/*
 * Serializes a float effect value as a presence byte, a useDefault bool and a 32-bit float, six
 * bytes when present.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using FloatValueEffect = Anim.Config.FloatValueEffect;
    
    
    public class FloatValueEffectSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FloatValueEffect)(o)));
        }
        
        public static FloatValueEffect Read(BinaryReader o) {
            // A missing effect is one zero byte and comes back as null.
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FloatValueEffect _dut = new FloatValueEffect();
            // value is stored even when useDefault is true; the reader keeps both and leaves the
            // choice between them to the code that uses the object.
            _dut.useDefault = o.ReadBoolean();
            _dut.value = o.ReadSingle();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FloatValueEffect d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.useDefault);
            o.Write(d.value);
        }
    }
}
