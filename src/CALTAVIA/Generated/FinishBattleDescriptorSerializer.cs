/*
 * Serializes a battle-finish descriptor as a presence byte followed by a bool fail flag, an Int32
 * layer and a bool useLuaImpl, seven bytes when present.
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using FinishBattleDescriptor = Metadata.FinishBattleDescriptor;
    
    
    public class FinishBattleDescriptorSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FinishBattleDescriptor)(o)));
        }
        
        public static FinishBattleDescriptor Read(BinaryReader o) {
            // A false presence byte ends the record after one byte and yields null; Write produces
            // this for a null descriptor.
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FinishBattleDescriptor _dut = new FinishBattleDescriptor();
            _dut.fail = o.ReadBoolean();
            _dut.layer = o.ReadInt32();
            // useLuaImpl is the last byte of the record, and the next record's data starts right
            // after it.
            _dut.useLuaImpl = o.ReadBoolean();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FinishBattleDescriptor d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.fail);
            o.Write(d.layer);
            o.Write(d.useLuaImpl);
        }
    }
}
