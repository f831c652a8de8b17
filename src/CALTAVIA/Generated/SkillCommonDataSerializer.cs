/*
 * Serializes SkillCommonData as a presence flag followed by thirty-one fields in one fixed order.
 * RealAttributeType values travel as Int32s, and most numeric values go through sfloatSerializer.
 * DamageBaseValue is read with ReadSingle instead, and the two attribute-set arrays at the end use
 * ArrayConfCommonAttrSetPackSerializer. Read and Write must list the fields identically because
 * nothing in the stream identifies them.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class SkillCommonDataSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {
        get {
            return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (SkillCommonData)o);
    }
        	
    public static SkillCommonData Read(BinaryReader o) {
    	if(!o.ReadBoolean()) return null;
    	var v = new SkillCommonData();
    	// Each attribute type is stored as the Int32 of its RealAttributeType and cast back.
    	// Values outside the enum's members pass through unchanged.
    	v.BuffDamageAttribute1 = (RealAttributeType)o.ReadInt32();
    	// Parameter values are delegated to sfloatSerializer, whose encoding decides how many
    	// bytes each takes. Read and Write call it at matching positions.
    	v.BuffDamageAttribute1Param = sfloatSerializer.Read(o);
    	v.BuffDamageAttribute2 = (RealAttributeType)o.ReadInt32();
    	v.BuffDamageAttribute2Param = sfloatSerializer.Read(o);
    	v.BuffDamageBaseValue = sfloatSerializer.Read(o);
    	v.ChanceFactor = sfloatSerializer.Read(o);
    	v.CoolTime = sfloatSerializer.Read(o);
    	v.DamageAttributeParam1 = sfloatSerializer.Read(o);
    	v.DamageAttributeParam2 = sfloatSerializer.Read(o);
    	v.DamageAttributeType1 = (RealAttributeType)o.ReadInt32();
    	v.DamageAttributeType2 = (RealAttributeType)o.ReadInt32();
    	// DamageBaseValue is the one numeric field read directly with ReadSingle rather than
    	// through sfloatSerializer. Write mirrors this with the plain Write overload, so the two
    	// must change together.
    	v.DamageBaseValue = o.ReadSingle();
    	v.DamageExtraCriticalDamage = sfloatSerializer.Read(o);
    	v.DamageExtraCriticalRate = sfloatSerializer.Read(o);
    	v.DamageExtraMissRate = sfloatSerializer.Read(o);
    	v.DamageParam3 = sfloatSerializer.Read(o);
    	v.DamageParam4 = sfloatSerializer.Read(o);
    	v.DamageParam5 = sfloatSerializer.Read(o);
    	v.StartCoolTime = sfloatSerializer.Read(o);
    	// The summon monster fields repeat a pattern of type, base value and parameter, first for
    	// the HP group and then for the PhysicAttack group.
    	v.SummonMonsterHPAttributeType = (RealAttributeType)o.ReadInt32();
    	v.SummonMonsterHPBaseValue = sfloatSerializer.Read(o);
    	v.SummonMonsterHPParam = sfloatSerializer.Read(o);
    	v.SummonMonsterPhysicAttackAttributeType = (RealAttributeType)o.ReadInt32();
    	v.SummonMonsterPhysicAttackBaseValue = sfloatSerializer.Read(o);
    	v.SummonMonsterPhysicAttackParam = sfloatSerializer.Read(o);
    	v.WeaknessChance = sfloatSerializer.Read(o);
    	v.WeaknessElapseTime = sfloatSerializer.Read(o);
    	v.WeaknessStartTime = sfloatSerializer.Read(o);
    	v.buff_status_change_value = sfloatSerializer.Read(o);
    	// Both attribute-set arrays share one serializer. personal_attrs must precede team_attrs
    	// on both sides, or the two would swap silently.
    	v.personal_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
    	v.team_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
    	return v;
    }

    public static void Write(BinaryWriter o, SkillCommonData d) {
   		o.Write(d != null);
    	if(d == null) return;
    	// The field order here is the wire order and must equal Read line for line. For example,
    	// moving CoolTime before ChanceFactor would make Read load each value into the other
    	// field.
    	o.Write((int)d.BuffDamageAttribute1);
    	sfloatSerializer.Write(o, d.BuffDamageAttribute1Param);
    	o.Write((int)d.BuffDamageAttribute2);
    	sfloatSerializer.Write(o, d.BuffDamageAttribute2Param);
    	sfloatSerializer.Write(o, d.BuffDamageBaseValue);
    	sfloatSerializer.Write(o, d.ChanceFactor);
    	sfloatSerializer.Write(o, d.CoolTime);
    	sfloatSerializer.Write(o, d.DamageAttributeParam1);
    	sfloatSerializer.Write(o, d.DamageAttributeParam2);
    	o.Write((int)d.DamageAttributeType1);
    	o.Write((int)d.DamageAttributeType2);
    	o.Write(d.DamageBaseValue);
    	sfloatSerializer.Write(o, d.DamageExtraCriticalDamage);
    	sfloatSerializer.Write(o, d.DamageExtraCriticalRate);
    	sfloatSerializer.Write(o, d.DamageExtraMissRate);
    	sfloatSerializer.Write(o, d.DamageParam3);
    	sfloatSerializer.Write(o, d.DamageParam4);
    	sfloatSerializer.Write(o, d.DamageParam5);
    	sfloatSerializer.Write(o, d.StartCoolTime);
    	o.Write((int)d.SummonMonsterHPAttributeType);
    	sfloatSerializer.Write(o, d.SummonMonsterHPBaseValue);
    	sfloatSerializer.Write(o, d.SummonMonsterHPParam);
    	o.Write((int)d.SummonMonsterPhysicAttackAttributeType);
    	sfloatSerializer.Write(o, d.SummonMonsterPhysicAttackBaseValue);
    	sfloatSerializer.Write(o, d.SummonMonsterPhysicAttackParam);
    	sfloatSerializer.Write(o, d.WeaknessChance);
    	sfloatSerializer.Write(o, d.WeaknessElapseTime);
    	sfloatSerializer.Write(o, d.WeaknessStartTime);
    	sfloatSerializer.Write(o, d.buff_status_change_value);
    	ArrayConfCommonAttrSetPackSerializer.Write(o, d.personal_attrs);
    	ArrayConfCommonAttrSetPackSerializer.Write(o, d.team_attrs);
    }
}
}
