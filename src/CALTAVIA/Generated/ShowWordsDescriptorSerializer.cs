/*
 * Serializes ShowWordsDescriptor as a presence flag, then bottomColor, layer, time, topColor, the
 * useLuaImpl bool and the words string. Both colours go through ColorSerializer, and Read and
 * Write keep the same field order.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ShowWordsDescriptorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.ShowWordsDescriptor)o);
    }
        	
    public static Metadata.ShowWordsDescriptor Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.ShowWordsDescriptor();
    	// The two colours share one serializer. Exchanging their read positions would still parse,
    	// but bottom and top would swap.
    	v.bottomColor = ColorSerializer.Read(o);
    	v.layer = o.ReadInt32();
    	v.time = o.ReadSingle();
    	v.topColor = ColorSerializer.Read(o);
    	v.useLuaImpl = o.ReadBoolean();
    	v.words = StringSerializer.Read(o);
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.ShowWordsDescriptor d) {
   		o.Write(d != null);
    	if(d == null) return;
    	ColorSerializer.Write(o, d.bottomColor);
    	o.Write(d.layer);
    	o.Write(d.time);
    	ColorSerializer.Write(o, d.topColor);
    	o.Write(d.useLuaImpl);
    	StringSerializer.Write(o, d.words);
    }
}
}
