using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroShift_ConfHeroShiftCostSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroShift.ConfHeroShiftCost)o);
    }
    //Aot Generation Code End

    public static ConfHeroShift.ConfHeroShiftCost Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroShift.ConfHeroShiftCost d=new ConfHeroShift.ConfHeroShiftCost();
        d.equal_shift=ArrayConfCostSerializer.Read(o);
        d.lower_shift=ArrayConfCostSerializer.Read(o);
        d.quality=o.ReadInt32();
        d.upper_shift=ArrayConfCostSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroShift.ConfHeroShiftCost d) {
        o.Write(d!=null);
        if (d==null) return ;
        ArrayConfCostSerializer.Write(o,d.equal_shift);
        ArrayConfCostSerializer.Write(o,d.lower_shift);
        o.Write(d.quality);
        ArrayConfCostSerializer.Write(o,d.upper_shift);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
