/*
 * Converts a SerializableDictionary with SystemIconType keys and string values to and from a
 * binary stream. The layout is a presence flag, an Int32 entry count, and then, for each entry,
 * the key as an Int32 followed by the value through StringSerializer. The interface members only
 * forward to the static Read and Write.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SerializableDictionary_SystemIconType_StringSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (SerializableDictionary<SystemIconType, string>)o);
    }
        	
    public static SerializableDictionary<SystemIconType, string> Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	SerializableDictionary<SystemIconType, string> d = null;
    	// Entries are read back in the order that Write enumerated them, and the count written up
    	// front bounds the loop. For example, a count of 2 yields two key/value pairs and leaves
    	// the stream positioned after the second value.
    	var length = o.ReadInt32();
        d = new SerializableDictionary<SystemIconType, string>(length, Singleton<SystemIconTypeEqualityComparer>.Instance);
        for(int i = 0; i < length; i++) {
            var k = (SystemIconType)o.ReadInt32();
            var v = StringSerializer.Read(o);
            d.Add(k, v);
        }
    	return d;
    }

    public static void Write(BinaryWriter o, SerializableDictionary<SystemIconType, string> d) {
   		o.Write(d != null);
    	if(d == null) return;
    	var length = d.Count;
        o.Write(length);
        foreach(var p in d) {
            o.Write((int)p.Key);
            StringSerializer.Write(o, p.Value);
        }
    }
}
}
