/*
 * Serializes SpawnRecommendPlayerDescriptor as a presence flag, the layer read as an Int32 and the
 * useLuaImpl bool, in that order on both sides.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SpawnRecommendPlayerDescriptorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.SpawnRecommendPlayerDescriptor)o);
    }
        	
    public static Metadata.SpawnRecommendPlayerDescriptor Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.SpawnRecommendPlayerDescriptor();
    	v.layer = o.ReadInt32();
    	v.useLuaImpl = o.ReadBoolean();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.SpawnRecommendPlayerDescriptor d) {
   		o.Write(d != null);
    	// For null, only the false flag is written, and Read returns null after consuming that
    	// single byte.
    	if(d == null) return;
    	o.Write(d.layer);
    	o.Write(d.useLuaImpl);
    }
}
}
