/*
 * Serializes SpawnStageUnitByGroupDescriptor as a presence flag, the configs array through its own
 * array serializer, and then layer, useLuaImpl and visible. Read and Write follow this same order.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SpawnStageUnitByGroupDescriptorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.SpawnStageUnitByGroupDescriptor)o);
    }
        	
    public static Metadata.SpawnStageUnitByGroupDescriptor Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.SpawnStageUnitByGroupDescriptor();
    	// configs has a variable length and is read first. layer and the two bools can only be
    	// found after the whole array has been consumed.
    	v.configs = ArraySpawnStageUnitByGroupDescriptor_GroupConfigSerializer.Read(o);
    	v.layer = o.ReadInt32();
    	v.useLuaImpl = o.ReadBoolean();
    	v.visible = o.ReadBoolean();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.SpawnStageUnitByGroupDescriptor d) {
   		o.Write(d != null);
    	if(d == null) return;
    	ArraySpawnStageUnitByGroupDescriptor_GroupConfigSerializer.Write(o, d.configs);
    	o.Write(d.layer);
    	// useLuaImpl and visible are both bools. Swapping them on one side would decode silently
    	// with their values exchanged.
    	o.Write(d.useLuaImpl);
    	o.Write(d.visible);
    }
}
}
