using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroSkillLevelUpRestrictionSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroSkillLevelUpRestriction)o);
    }
    //Aot Generation Code End

    public static ConfHeroSkillLevelUpRestriction Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroSkillLevelUpRestriction d=new ConfHeroSkillLevelUpRestriction();
        d.heroGrade=o.ReadInt32();
        d.heroLevel=o.ReadInt32();
        d.skillLevel=o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroSkillLevelUpRestriction d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.heroGrade);
        o.Write(d.heroLevel);
        o.Write(d.skillLevel);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
