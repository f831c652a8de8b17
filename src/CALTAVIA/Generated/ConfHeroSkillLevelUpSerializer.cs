using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroSkillLevelUpSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroSkillLevelUp)o);
    }
    //Aot Generation Code End

    public static ConfHeroSkillLevelUp Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroSkillLevelUp d=new ConfHeroSkillLevelUp();
        d.constraintRefId=o.ReadInt32();
        d.costRefId=o.ReadInt32();
        d.skillId=o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroSkillLevelUp d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.constraintRefId);
        o.Write(d.costRefId);
        o.Write(d.skillId);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
