/*
 * Serializes a gadget enable/disable descriptor: presence byte, enable bool, Int32
 * gadgetTemplateID, Int32 layer and useLuaImpl bool, 11 bytes when present.
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using GadgetEnableChangeDescriptor = Metadata.GadgetEnableChangeDescriptor;
    
    
    public class GadgetEnableChangeDescriptorSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((GadgetEnableChangeDescriptor)(o)));
        }
        
        public static GadgetEnableChangeDescriptor Read(BinaryReader o) {
            // A zero presence byte means the descriptor was null, and nothing more is read for it.
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            GadgetEnableChangeDescriptor _dut = new GadgetEnableChangeDescriptor();
            // Here enable comes before the template id, while in the state change descriptor the
            // id leads; each serializer's order is set only by its own Read and Write.
            _dut.enable = o.ReadBoolean();
            _dut.gadgetTemplateID = o.ReadInt32();
            _dut.layer = o.ReadInt32();
            _dut.useLuaImpl = o.ReadBoolean();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, GadgetEnableChangeDescriptor d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.enable);
            o.Write(d.gadgetTemplateID);
            o.Write(d.layer);
            o.Write(d.useLuaImpl);
        }
    }
}
