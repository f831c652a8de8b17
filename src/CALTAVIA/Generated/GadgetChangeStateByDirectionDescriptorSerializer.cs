/*
 * Serializes a gadget state change chosen by direction. The record is a presence byte, a forward
 * bool, an Int32 gadgetTemplateID, an Int32 layer and a useLuaImpl bool, 11 bytes when present (1
 * + 1 + 4 + 4 + 1). Read and Write share that exact order.
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using GadgetChangeStateByDirectionDescriptor = Metadata.GadgetChangeStateByDirectionDescriptor;
    
    
    public class GadgetChangeStateByDirectionDescriptorSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((GadgetChangeStateByDirectionDescriptor)(o)));
        }
        
        public static GadgetChangeStateByDirectionDescriptor Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            GadgetChangeStateByDirectionDescriptor _dut = new GadgetChangeStateByDirectionDescriptor();
            // forward is one byte on the wire; ReadBoolean maps any nonzero byte to true, so a
            // stream holding 2 there still reads as forward.
            _dut.forward = o.ReadBoolean();
            _dut.gadgetTemplateID = o.ReadInt32();
            _dut.layer = o.ReadInt32();
            _dut.useLuaImpl = o.ReadBoolean();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, GadgetChangeStateByDirectionDescriptor d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.forward);
            o.Write(d.gadgetTemplateID);
            o.Write(d.layer);
            o.Write(d.useLuaImpl);
        }
    }
}
