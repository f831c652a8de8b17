/*
 * Reads and writes SetMovieTimeParam as a presence flag followed by its ms field. A null value
 * takes a single false byte and nothing else.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SetMovieTimeParamSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Anim.Config.SetMovieTimeParam)o);
    }
        	
    public static Anim.Config.SetMovieTimeParam Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Anim.Config.SetMovieTimeParam();
    	// ms is the only field and sits directly after the flag, which is exactly where Write puts
    	// it.
    	v.ms = o.ReadInt32();
    	return v;
    }

    public static void Write(BinaryWriter o, Anim.Config.SetMovieTimeParam d) {
   		o.Write(d != null);
    	if(d == null) return;
    	o.Write(d.ms);
    }
}
}
