using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroShiftSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroShift)o);
    }
    //Aot Generation Code End

    public static ConfHeroShift Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroShift d=new ConfHeroShift();
        d.grade=o.ReadInt32();
        d.hero_shift_costs=ArrayConfHeroShift_ConfHeroShiftCostSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroShift d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.grade);
        ArrayConfHeroShift_ConfHeroShiftCostSerializer.Write(o,d.hero_shift_costs);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
