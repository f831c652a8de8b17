/*
 * Serializes SkillComboInfo as a presence flag and five fields in fixed order. combo_show_type is
 * stored as the Int32 of its SkillComboType and combo_value_corrected is read as a Single. The
 * sprite and the destiny and no-destiny values go through StringSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SkillComboInfoSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (SkillComboInfo)o);
    }
        	
    public static SkillComboInfo Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new SkillComboInfo();
    	v.combo_effect_sprite = StringSerializer.Read(o);
    	// The enum is cast to int on write and cast back on read. The cast accepts any Int32, even
    	// one outside the defined SkillComboType members.
    	v.combo_show_type = (SkillComboType)o.ReadInt32();
    	v.combo_value_corrected = o.ReadSingle();
    	v.combo_value_destiny = StringSerializer.Read(o);
    	v.combo_value_no_destiny = StringSerializer.Read(o);
    	return v;
    }

    public static void Write(BinaryWriter o, SkillComboInfo d) {
   		o.Write(d != null);
    	if(d == null) return;
    	StringSerializer.Write(o, d.combo_effect_sprite);
    	o.Write((int)d.combo_show_type);
    	o.Write(d.combo_value_corrected);
    	StringSerializer.Write(o, d.combo_value_destiny);
    	StringSerializer.Write(o, d.combo_value_no_destiny);
    }
}
}
