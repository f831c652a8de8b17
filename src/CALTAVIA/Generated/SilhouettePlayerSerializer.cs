/*
 * Serializes SilhouettePlayer as a presence flag followed by careerId, faceId, hairId and heroId,
 * each read as an Int32. LuaWrite emits the same sequence as Write, so Read can decode the output
 * of either.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SilhouettePlayerSerializer : IConfigSerializer {
	/// <summary>
	/// LuaWrite must stay in step with Write: any change to the field order has to be made here, in
	/// Write and in Read together.
	/// </summary>
	static public void LuaWrite(BinaryWriter o, SilhouettePlayer d) {
		o.Write(d != null);
		if(d == null) return;
		o.Write(d.careerId);
		o.Write(d.faceId);
		o.Write(d.hairId);
		o.Write(d.heroId);
	}
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (SilhouettePlayer)o);
    }
        	
    public static SilhouettePlayer Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new SilhouettePlayer();
    	v.careerId = o.ReadInt32();
    	v.faceId = o.ReadInt32();
    	v.hairId = o.ReadInt32();
    	v.heroId = o.ReadInt32();
    	return v;
    }

    public static void Write(BinaryWriter o, SilhouettePlayer d) {
   		o.Write(d != null);
    	if(d == null) return;
    	o.Write(d.careerId);
    	o.Write(d.faceId);
    	o.Write(d.hairId);
    	o.Write(d.heroId);
    }
}
}
