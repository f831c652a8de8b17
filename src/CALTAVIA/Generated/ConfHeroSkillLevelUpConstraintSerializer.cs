using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroSkillLevelUpConstraintSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroSkillLevelUpConstraint)o);
    }
    //Aot Generation Code End

    public static ConfHeroSkillLevelUpConstraint Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroSkillLevelUpConstraint d=new ConfHeroSkillLevelUpConstraint();
        d.id=o.ReadInt32();
        d.restrictions=ArrayConfHeroSkillLevelUpRestrictionSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroSkillLevelUpConstraint d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.id);
        ArrayConfHeroSkillLevelUpRestrictionSerializer.Write(o,d.restrictions);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
