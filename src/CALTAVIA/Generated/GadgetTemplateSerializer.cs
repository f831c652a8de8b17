/*
 * Serializes a gadget template. After a presence byte come the action type as an Int32, id,
 * interact radius, nested present data, the selection box collider, mark display settings, a list
 * of states, a text string and a title height. Nested parts use their own serializers, so the
 * length varies; this class fixes only the field order, which Read and Write must keep identical.
 */
using Metadata;
namespace CALTAVIA.Generated {
    using System.IO;
    using GadgetTemplate = Metadata.GadgetTemplate;
    
    
    public class GadgetTemplateSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((GadgetTemplate)(o)));
        }
        
        public static GadgetTemplate Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            GadgetTemplate _dut = new GadgetTemplate();
            // The Int32 is cast straight to GadgetActionType, so values with no named member pass
            // through unchanged.
            _dut.actionType = ((Metadata.GadgetActionType)(o.ReadInt32()));
            _dut.id = o.ReadInt32();
            _dut.interactRadius = o.ReadSingle();
            _dut.present = PresentDataSerializer.Read(o);
            _dut.selectCollider = BoxColliderDataSerializer.Read(o);
            _dut.showMark = o.ReadBoolean();
            _dut.showMarkDistance = o.ReadSingle();
            // The states list is encoded by ListGadgetTemplate_StateDataSerializer, and text and
            // titleHeight can be read only after it is fully consumed.
            _dut.states = ListGadgetTemplate_StateDataSerializer.Read(o);
            _dut.text = StringSerializer.Read(o);
            _dut.titleHeight = o.ReadSingle();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, GadgetTemplate d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(((int)(d.actionType)));
            o.Write(d.id);
            o.Write(d.interactRadius);
            PresentDataSerializer.Write(o, d.present);
            BoxColliderDataSerializer.Write(o, d.selectCollider);
            o.Write(d.showMark);
            o.Write(d.showMarkDistance);
            ListGadgetTemplate_StateDataSerializer.Write(o, d.states);
            StringSerializer.Write(o, d.text);
            o.Write(d.titleHeight);
        }
    }
}
