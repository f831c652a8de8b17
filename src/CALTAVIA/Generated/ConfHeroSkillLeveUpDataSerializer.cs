using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroSkillLeveUpDataSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroSkillLeveUpData)o);
    }
    //Aot Generation Code End

    public static ConfHeroSkillLeveUpData Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroSkillLeveUpData d=new ConfHeroSkillLeveUpData();
        d.costs=ArrayConfCostSerializer.Read(o);
        d.level=o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroSkillLeveUpData d) {
        o.Write(d!=null);
        if (d==null) return ;
        ArrayConfCostSerializer.Write(o,d.costs);
        o.Write(d.level);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
