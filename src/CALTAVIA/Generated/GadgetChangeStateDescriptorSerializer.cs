/*
 * Serializes a gadget state change descriptor: a presence byte, three Int32 fields
 * (gadgetTemplateID, layer and targetState) and a useLuaImpl bool, 14 bytes when present.
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using GadgetChangeStateDescriptor = Metadata.GadgetChangeStateDescriptor;
    
    
    public class GadgetChangeStateDescriptorSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((GadgetChangeStateDescriptor)(o)));
        }
        
        public static GadgetChangeStateDescriptor Read(BinaryReader o) {
            // A null descriptor costs one byte and reads back as null.
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            GadgetChangeStateDescriptor _dut = new GadgetChangeStateDescriptor();
            // The three Int32 values look the same on the wire and only their position tells them
            // apart, so Read and Write must list them in the same order.
            _dut.gadgetTemplateID = o.ReadInt32();
            _dut.layer = o.ReadInt32();
            _dut.targetState = o.ReadInt32();
            _dut.useLuaImpl = o.ReadBoolean();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, GadgetChangeStateDescriptor d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.gadgetTemplateID);
            o.Write(d.layer);
            o.Write(d.targetState);
            o.Write(d.useLuaImpl);
        }
    }
}
