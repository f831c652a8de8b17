/*
 * Serializes one gadget state entry: a presence byte, animation and audio clip names as strings, a
 * float audio radius, interactive and passable bools, an Int32 stateID and a float switchTime.
 * After the two variable-length strings the fixed tail is 14 bytes (4 + 1 + 1 + 4 + 4).
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using StateData = Metadata.GadgetTemplate.StateData;
    
    
    public class GadgetTemplate_StateDataSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((StateData)(o)));
        }
        
        public static StateData Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            StateData _dut = new StateData();
            _dut.animationName = StringSerializer.Read(o);
            _dut.audioClip = StringSerializer.Read(o);
            _dut.audioRadius = o.ReadSingle();
            _dut.interactive = o.ReadBoolean();
            _dut.passable = o.ReadBoolean();
            _dut.stateID = o.ReadInt32();
            _dut.switchTime = o.ReadSingle();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, StateData d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            StringSerializer.Write(o, d.animationName);
            StringSerializer.Write(o, d.audioClip);
            o.Write(d.audioRadius);
            o.Write(d.interactive);
            o.Write(d.passable);
            o.Write(d.stateID);
            o.Write(d.switchTime);
        }
    }
}
