/*
 * Serializes SettingValue as a presence flag, then desc_locale through StringSerializer, the
 * use_desc bool, and finally value read as an Int32.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SettingValueSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.SettingValue)o);
    }
        	
    /// <summary>
    /// Fields are read in exactly the order Write emits them. A mismatch on either side shifts
    /// every later field onto the wrong bytes.
    /// </summary>
    public static Metadata.SettingValue Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.SettingValue();
    	v.desc_locale = StringSerializer.Read(o);
    	v.use_desc = o.ReadBoolean();
    	v.value = o.ReadInt32();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.SettingValue d) {
   		o.Write(d != null);
    	if(d == null) return;
    	StringSerializer.Write(o, d.desc_locale);
    	o.Write(d.use_desc);
    	o.Write(d.value);
    }
}
}
