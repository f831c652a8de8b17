/*
 * Serializes SpawnMonsterDescriptor as a presence flag and twelve fields in fixed order. These are
 * five Int32 reads, two bools, a rotation through FFVector3Serializer, templateId, and then three
 * more bools. Read and Write list them identically.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SpawnMonsterDescriptorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (Metadata.SpawnMonsterDescriptor)o);
    }
        	
    public static Metadata.SpawnMonsterDescriptor Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new Metadata.SpawnMonsterDescriptor();
    	// The first five Int32 reads cannot be told apart in the stream. areaId, count, group,
    	// layer and metaId are distinguished only by their position.
    	v.areaId = o.ReadInt32();
    	v.count = o.ReadInt32();
    	v.group = o.ReadInt32();
    	v.layer = o.ReadInt32();
    	v.metaId = o.ReadInt32();
    	// rotation sits between the bool pair and templateId. Both sides must keep it there for
    	// templateId and the trailing bools to line up.
    	v.randomPosition = o.ReadBoolean();
    	v.rotatedToLeader = o.ReadBoolean();
    	v.rotation = FFVector3Serializer.Read(o);
    	v.templateId = o.ReadInt32();
    	v.useLuaImpl = o.ReadBoolean();
    	v.useMetadata = o.ReadBoolean();
    	v.visible = o.ReadBoolean();
    	return v;
    }

    public static void Write(BinaryWriter o, Metadata.SpawnMonsterDescriptor d) {
   		o.Write(d != null);
    	if(d == null) return;
    	o.Write(d.areaId);
    	o.Write(d.count);
    	o.Write(d.group);
    	o.Write(d.layer);
    	o.Write(d.metaId);
    	o.Write(d.randomPosition);
    	o.Write(d.rotatedToLeader);
    	FFVector3Serializer.Write(o, d.rotation);
    	o.Write(d.templateId);
    	o.Write(d.useLuaImpl);
    	o.Write(d.useMetadata);
    	o.Write(d.visible);
    }
}
}
