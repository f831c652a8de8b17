/*
 * Serializes a gadget state change event value as a presence byte and two Int32 state indices,
 * current then previous, nine bytes when present.
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using GadgetStateChangedEventValue = Metadata.GadgetStateChangedEventValue;
    
    
    public class GadgetStateChangedEventValueSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((GadgetStateChangedEventValue)(o)));
        }
        
        public static GadgetStateChangedEventValue Read(BinaryReader o) {
            // A null value is a single zero byte.
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            GadgetStateChangedEventValue _dut = new GadgetStateChangedEventValue();
            // current is stored before previous. Reversing only one side would swap the old and
            // new state without any read error, since both are plain Int32 values.
            _dut.current = o.ReadInt32();
            _dut.previous = o.ReadInt32();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, GadgetStateChangedEventValue d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.current);
            o.Write(d.previous);
        }
    }
}
