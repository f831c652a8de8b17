/*
 * Serializes SettingData as a presence flag followed by three nested arrays, each handled by its
 * own array serializer. defaults and qualitys go through the Int32 array serializer, then values
 * through the SettingValue array serializer.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SettingDataSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.SettingData)o);
    }
        	
    public static Metadata.SettingData Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.SettingData();
    	// Read order must stay defaults, qualitys, values to match Write. Swapping the two Int32
    	// arrays would still parse, but it would load each array into the other field.
    	v.defaults = ArrayInt32Serializer.Read(o);
    	v.qualitys = ArrayInt32Serializer.Read(o);
    	v.values = ArraySettingValueSerializer.Read(o);
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.SettingData d) {
   		o.Write(d != null);
    	if(d == null) return;
    	ArrayInt32Serializer.Write(o, d.defaults);
    	ArrayInt32Serializer.Write(o, d.qualitys);
    	ArraySettingValueSerializer.Write(o, d.values);
    }
}
}
