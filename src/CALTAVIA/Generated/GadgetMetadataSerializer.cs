/*
 * Serializes placed-gadget metadata. The record holds a presence byte, three Int32 ids,
 * orientation and position as bare 12-byte vectors, a float scale, an Int32 start state index and
 * the unit type as an Int32. A present record is 49 bytes: 1 + 12 + 24 + 4 + 4 + 4.
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using GadgetMetadata = Metadata.GadgetMetadata;
    
    
    public class GadgetMetadataSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((GadgetMetadata)(o)));
        }
        
        public static GadgetMetadata Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            GadgetMetadata _dut = new GadgetMetadata();
            _dut.gadgetTemplateID = o.ReadInt32();
            _dut.group = o.ReadInt32();
            _dut.id = o.ReadInt32();
            // The vectors carry no presence flag of their own, so neither can be read back as
            // null.
            _dut.orientation = FFVector3Serializer.Read(o);
            _dut.position = FFVector3Serializer.Read(o);
            _dut.scale = o.ReadSingle();
            _dut.startStateIndex = o.ReadInt32();
            // Any Int32 is cast to StageUnitMetadataType as read, including values with no named
            // member; Write stores the enum through an (int) cast to match.
            _dut.type = ((Metadata.StageUnitMetadataType)(o.ReadInt32()));
            return _dut;
        }
        
        public static void Write(BinaryWriter o, GadgetMetadata d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.gadgetTemplateID);
            o.Write(d.group);
            o.Write(d.id);
            FFVector3Serializer.Write(o, d.orientation);
            FFVector3Serializer.Write(o, d.position);
            o.Write(d.scale);
            o.Write(d.startStateIndex);
            o.Write(((int)(d.type)));
        }
    }
}
