/*
 * Serializes SkillDialog as a presence flag, dialogID read as an Int32, showDialogChance read as a
 * Single, then showDialogCount and skillID read as Int32s.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SkillDialogSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.SkillDialog)o);
    }
        	
    public static Metadata.SkillDialog Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.SkillDialog();
    	v.dialogID = o.ReadInt32();
    	v.showDialogChance = o.ReadSingle();
    	v.showDialogCount = o.ReadInt32();
    	v.skillID = o.ReadInt32();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.SkillDialog d) {
   		o.Write(d != null);
    	if(d == null) return;
    	// dialogID and skillID are both Int32s separated by two other fields. Keeping this order
    	// on both sides is what stops Read from mixing the two ids.
    	o.Write(d.dialogID);
    	o.Write(d.showDialogChance);
    	o.Write(d.showDialogCount);
    	o.Write(d.skillID);
    }
}
}
