/*
 * Serializes ShowWarningTipsDescriptor as a presence flag, layer read as an Int32, the useLuaImpl
 * bool, and warningMessage through StringSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ShowWarningTipsDescriptorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.ShowWarningTipsDescriptor)o);
    }
        	
    public static Metadata.ShowWarningTipsDescriptor Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.ShowWarningTipsDescriptor();
    	v.layer = o.ReadInt32();
    	v.useLuaImpl = o.ReadBoolean();
    	// The string is read last, so its length handling is left to StringSerializer after the
    	// fixed fields have already been consumed in Write's order.
    	v.warningMessage = StringSerializer.Read(o);
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.ShowWarningTipsDescriptor d) {
   		o.Write(d != null);
    	if(d == null) return;
    	o.Write(d.layer);
    	o.Write(d.useLuaImpl);
    	StringSerializer.Write(o, d.warningMessage);
    }
}
}
