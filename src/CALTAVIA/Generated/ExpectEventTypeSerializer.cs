/*
 * Converts an expect-event record to and from a binary stream. The record is a one-byte presence
 * flag, two Int32 fields, then a nested event value handled by
 * Poli_EditableEventValueBaseSerializer. Read and Write must handle fields in the same order,
 * since the stream carries no field names.
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using ExpectEventType = Metadata.ExpectEventType;
    
    
    public class ExpectEventTypeSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ExpectEventType)(o)));
        }
        
        public static ExpectEventType Read(BinaryReader o) {
            // A false flag means Write was given null, so nothing else follows for this record and
            // reading stops here.
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            ExpectEventType _dut = new ExpectEventType();
            _dut.eventGroup = o.ReadInt32();
            _dut.eventType = o.ReadInt32();
            _dut.value = Poli_EditableEventValueBaseSerializer.Read(o);
            return _dut;
        }
        
        public static void Write(BinaryWriter o, ExpectEventType d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.eventGroup);
            o.Write(d.eventType);
            Poli_EditableEventValueBaseSerializer.Write(o, d.value);
        }
    }
}
