/*
 * Serializes a RandomDialogueData entry as a presence flag, dialogueID read as an Int32, and
 * weight read as a Single.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ShowDialogueDescriptor_RandomDialogueDataSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.ShowDialogueDescriptor.RandomDialogueData)o);
    }
        	
    public static Metadata.ShowDialogueDescriptor.RandomDialogueData Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.ShowDialogueDescriptor.RandomDialogueData();
    	v.dialogueID = o.ReadInt32();
    	// weight is read with ReadSingle directly after dialogueID, mirroring the order of Write.
    	// Moving either field on only one side would reinterpret the other's bytes.
    	v.weight = o.ReadSingle();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.ShowDialogueDescriptor.RandomDialogueData d) {
   		o.Write(d != null);
    	if(d == null) return;
    	o.Write(d.dialogueID);
    	o.Write(d.weight);
    }
}
}
