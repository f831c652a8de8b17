/*
 * Serializes SkillEffectSetting as a presence flag followed by twelve bools, each read with
 * ReadBoolean, in the effective_for_* order shown. With no lengths or tags, Read relies entirely
 * on position.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SkillEffectSettingSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (SkillEffectSetting)o);
    }
        	
    public static SkillEffectSetting Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new SkillEffectSetting();
    	// Every field here has the same type. A reordering on only one side would still decode
    	// without error but apply each flag to the wrong target; for example, swapping ally and
    	// avatar would exchange those two settings.
    	v.effective_for_ally = o.ReadBoolean();
    	v.effective_for_avatar = o.ReadBoolean();
    	v.effective_for_convoy_ally = o.ReadBoolean();
    	v.effective_for_coop_avatar = o.ReadBoolean();
    	v.effective_for_coop_eidolon = o.ReadBoolean();
    	v.effective_for_coop_other_hero = o.ReadBoolean();
    	v.effective_for_eidolon = o.ReadBoolean();
    	v.effective_for_enemy_hero = o.ReadBoolean();
    	v.effective_for_monster = o.ReadBoolean();
    	v.effective_for_other_partner_hero = o.ReadBoolean();
    	v.effective_for_partner = o.ReadBoolean();
    	v.effective_for_pvp = o.ReadBoolean();
    	return v;
    }

    public static void Write(BinaryWriter o, SkillEffectSetting d) {
   		o.Write(d != null);
    	if(d == null) return;
    	// The write order is identical to Read. A new flag has to be inserted at the same position
    	// in both methods, or every flag after it shifts by one.
    	o.Write(d.effective_for_ally);
    	o.Write(d.effective_for_avatar);
    	o.Write(d.effective_for_convoy_ally);
    	o.Write(d.effective_for_coop_avatar);
    	o.Write(d.effective_for_coop_eidolon);
    	o.Write(d.effective_for_coop_other_hero);
    	o.Write(d.effective_for_eidolon);
    	o.Write(d.effective_for_enemy_hero);
    	o.Write(d.effective_for_monster);
    	o.Write(d.effective_for_other_partner_hero);
    	o.Write(d.effective_for_partner);
    	o.Write(d.effective_for_pvp);
    }
}
}
