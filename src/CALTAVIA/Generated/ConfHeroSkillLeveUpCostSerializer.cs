using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroSkillLeveUpCostSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroSkillLeveUpCost)o);
    }
    //Aot Generation Code End

    public static ConfHeroSkillLeveUpCost Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroSkillLeveUpCost d=new ConfHeroSkillLeveUpCost();
        d.id=o.ReadInt32();
        d.skillDatas=ArrayConfHeroSkillLeveUpDataSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroSkillLeveUpCost d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.id);
        ArrayConfHeroSkillLeveUpDataSerializer.Write(o,d.skillDatas);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
