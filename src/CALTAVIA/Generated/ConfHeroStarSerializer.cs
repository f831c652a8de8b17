using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroStarSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroStar)o);
    }
    //Aot Generation Code End

    public static ConfHeroStar Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroStar d=new ConfHeroStar();
        d.attr_growth_id=o.ReadInt32();
        d.attr_init_id=o.ReadInt32();
        d.costs=ArrayConfCostSerializer.Read(o);
        d.id=o.ReadInt32();
        d.qualification=o.ReadInt32();
        d.robotAttrId=o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroStar d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.attr_growth_id);
        o.Write(d.attr_init_id);
        ArrayConfCostSerializer.Write(o,d.costs);
        o.Write(d.id);
        o.Write(d.qualification);
        o.Write(d.robotAttrId);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
