/*
 * Serializes ShowStageProgressDescriptor as a presence flag, the layer read as an Int32 and the
 * useLuaImpl bool. Read and Write visit these two fields in the same order.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ShowStageProgressDescriptorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.ShowStageProgressDescriptor)o);
    }
        	
    public static Metadata.ShowStageProgressDescriptor Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.ShowStageProgressDescriptor();
    	v.layer = o.ReadInt32();
    	v.useLuaImpl = o.ReadBoolean();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.ShowStageProgressDescriptor d) {
   		o.Write(d != null);
    	// A null descriptor produces only the false flag, which Read turns back into null without
    	// reading any further bytes.
    	if(d == null) return;
    	o.Write(d.layer);
    	o.Write(d.useLuaImpl);
    }
}
}
