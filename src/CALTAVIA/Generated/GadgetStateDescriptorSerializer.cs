/*
 * Serializes a gadget state check. The record is a presence byte, two bools (completeWhenError and
 * expectResult), an Int32 id, a nested target object via ObjectDataSerializer, then an Int32
 * targetState. Its length varies with the target's encoding.
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using GadgetStateDescriptor = Metadata.GadgetStateDescriptor;
    
    
    public class GadgetStateDescriptorSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((GadgetStateDescriptor)(o)));
        }
        
        public static GadgetStateDescriptor Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            GadgetStateDescriptor _dut = new GadgetStateDescriptor();
            // The two leading bools take one byte each.
            _dut.completeWhenError = o.ReadBoolean();
            _dut.expectResult = o.ReadBoolean();
            _dut.id = o.ReadInt32();
            // targetState follows the variable-length target, so its position depends on what
            // ObjectDataSerializer consumed, and the target must be read fully first.
            _dut.target = ObjectDataSerializer.Read(o);
            _dut.targetState = o.ReadInt32();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, GadgetStateDescriptor d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.completeWhenError);
            o.Write(d.expectResult);
            o.Write(d.id);
            ObjectDataSerializer.Write(o, d.target);
            o.Write(d.targetState);
        }
    }
}
