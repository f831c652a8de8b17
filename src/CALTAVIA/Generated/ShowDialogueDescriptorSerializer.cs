/*
 * Serializes ShowDialogueDescriptor as a presence flag and a fixed sequence of fields. dialogueID
 * and layer are read as Int32s, randomDialogues goes through its dedicated array serializer, and
 * three bools follow. Read and Write walk the fields in the same order because nothing in the
 * stream names them.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ShowDialogueDescriptorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.ShowDialogueDescriptor)o);
    }
        	
    public static Metadata.ShowDialogueDescriptor Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.ShowDialogueDescriptor();
    	v.dialogueID = o.ReadInt32();
    	v.layer = o.ReadInt32();
    	// The nested array has a variable length. The three bools after it can only be located
    	// once the array has been fully consumed.
    	v.randomDialogues = ArrayShowDialogueDescriptor_RandomDialogueDataSerializer.Read(o);
    	v.useLuaImpl = o.ReadBoolean();
    	v.useRandomDialogue = o.ReadBoolean();
    	v.waitEnd = o.ReadBoolean();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.ShowDialogueDescriptor d) {
   		o.Write(d != null);
    	if(d == null) return;
    	o.Write(d.dialogueID);
    	o.Write(d.layer);
    	ArrayShowDialogueDescriptor_RandomDialogueDataSerializer.Write(o, d.randomDialogues);
    	o.Write(d.useLuaImpl);
    	o.Write(d.useRandomDialogue);
    	o.Write(d.waitEnd);
    }
}
}
