using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroStarAttrSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroStarAttr)o);
    }
    //Aot Generation Code End

    public static ConfHeroStarAttr Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroStarAttr d=new ConfHeroStarAttr();
        d.id=o.ReadInt32();
        d.star_attrs=ArrayConfCommonAttrSetPackSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroStarAttr d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.id);
        ArrayConfCommonAttrSetPackSerializer.Write(o,d.star_attrs);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
