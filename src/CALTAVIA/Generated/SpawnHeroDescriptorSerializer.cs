/*
 * Serializes SpawnHeroDescriptor as a presence flag, index and layer read as Int32s, position and
 * rotation through FFVector3Serializer, and finally the useLuaImpl bool.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SpawnHeroDescriptorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.SpawnHeroDescriptor)o);
    }
        	
    public static Metadata.SpawnHeroDescriptor Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.SpawnHeroDescriptor();
    	v.index = o.ReadInt32();
    	v.layer = o.ReadInt32();
    	// position and rotation use the same serializer back to back. Their order must match
    	// Write, or the two vectors trade places without any error being raised.
    	v.position = FFVector3Serializer.Read(o);
    	v.rotation = FFVector3Serializer.Read(o);
    	v.useLuaImpl = o.ReadBoolean();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.SpawnHeroDescriptor d) {
   		o.Write(d != null);
    	if(d == null) return;
    	o.Write(d.index);
    	o.Write(d.layer);
    	FFVector3Serializer.Write(o, d.position);
    	FFVector3Serializer.Write(o, d.rotation);
    	o.Write(d.useLuaImpl);
    }
}
}
