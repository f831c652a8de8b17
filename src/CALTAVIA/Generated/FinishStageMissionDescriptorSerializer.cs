/*
 * Serializes a stage-mission-finish descriptor: a presence byte, an Int32 id, an Int32 layer and a
 * bool useLuaImpl, ten bytes when present (1 + 4 + 4 + 1).
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using FinishStageMissionDescriptor = Metadata.FinishStageMissionDescriptor;
    
    
    public class FinishStageMissionDescriptorSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FinishStageMissionDescriptor)(o)));
        }
        
        public static FinishStageMissionDescriptor Read(BinaryReader o) {
            // Reading stops after the flag for a null descriptor.
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FinishStageMissionDescriptor _dut = new FinishStageMissionDescriptor();
            // id and layer are adjacent Int32 values. Swapping their order on only one side would
            // still read without error but would exchange the two values.
            _dut.id = o.ReadInt32();
            _dut.layer = o.ReadInt32();
            _dut.useLuaImpl = o.ReadBoolean();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FinishStageMissionDescriptor d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.id);
            o.Write(d.layer);
            o.Write(d.useLuaImpl);
        }
    }
}
