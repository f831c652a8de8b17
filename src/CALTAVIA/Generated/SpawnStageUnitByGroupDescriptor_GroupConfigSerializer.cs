/*
 * Serializes a GroupConfig as a presence flag followed by group and weight, both read as Int32s.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SpawnStageUnitByGroupDescriptor_GroupConfigSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig)o);
    }
        	
    public static Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig();
    	// group and weight are both read as Int32s, so only their position tells them apart. Write
    	// must emit group first, as it does below.
    	v.group = o.ReadInt32();
    	v.weight = o.ReadInt32();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig d) {
   		o.Write(d != null);
    	if(d == null) return;
    	o.Write(d.group);
    	o.Write(d.weight);
    }
}
}
