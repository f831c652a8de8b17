/*
 * Serializes SpawnStageUnitDescriptor as a presence flag, layer read as an Int32, metaList through
 * ListObjectMetaSerializer, then the useLuaImpl and visible bools.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SpawnStageUnitDescriptorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.SpawnStageUnitDescriptor)o);
    }
        	
    public static Metadata.SpawnStageUnitDescriptor Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.SpawnStageUnitDescriptor();
    	v.layer = o.ReadInt32();
    	// metaList has a variable size. The two bools after it are located only once
    	// ListObjectMetaSerializer has read all of it, so Write must keep them after the list as
    	// well.
    	v.metaList = ListObjectMetaSerializer.Read(o);
    	v.useLuaImpl = o.ReadBoolean();
    	v.visible = o.ReadBoolean();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.SpawnStageUnitDescriptor d) {
   		o.Write(d != null);
    	if(d == null) return;
    	o.Write(d.layer);
    	ListObjectMetaSerializer.Write(o, d.metaList);
    	o.Write(d.useLuaImpl);
    	o.Write(d.visible);
    }
}
}
