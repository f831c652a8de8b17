/*
 * Serializes a feature bag. After a presence byte come an array of action entries, an Int32 array
 * of model ids, two Int32 ids and an array of voice entries. The array serializers define their
 * own lengths and element layout; this class fixes only the order of the five fields.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using FeatureBag = FeatureBag;
    
    
    public class FeatureBagSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FeatureBag)(o)));
        }
        
        public static FeatureBag Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FeatureBag _dut = new FeatureBag();
            _dut.actions = ArrayActionCeilSerializer.Read(o);
            _dut.modelIds = ArrayInt32Serializer.Read(o);
            // targetId and viewId sit after two variable-length arrays, so their byte offset
            // depends on the sizes of actions and modelIds.
            _dut.targetId = o.ReadInt32();
            _dut.viewId = o.ReadInt32();
            _dut.voices = ArrayVoiceCeilSerializer.Read(o);
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FeatureBag d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArrayActionCeilSerializer.Write(o, d.actions);
            ArrayInt32Serializer.Write(o, d.modelIds);
            o.Write(d.targetId);
            o.Write(d.viewId);
            ArrayVoiceCeilSerializer.Write(o, d.voices);
        }
    }
}
