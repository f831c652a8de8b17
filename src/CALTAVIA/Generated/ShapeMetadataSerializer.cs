/*
 * Serializes ShapeMetadata as a lone presence flag with no fields. Read therefore returns either
 * null or a newly constructed default instance.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ShapeMetadataSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.ShapeMetadata)o);
    }
        	
    public static Metadata.ShapeMetadata Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.ShapeMetadata();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.ShapeMetadata d) {
   		o.Write(d != null);
    	// After the true flag nothing more is written, which matches Read consuming only that
    	// byte.
    	if(d == null) return;
    }
}
}
