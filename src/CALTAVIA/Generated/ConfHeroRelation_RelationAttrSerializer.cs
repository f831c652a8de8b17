using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroRelation_RelationAttrSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public static void LuaWrite(BinaryWriter o,ConfHeroRelation.RelationAttr d) {
        o.Write(d!=null);
        if (d==null) return ;
        ArrayConfCommonAttrSetPackSerializer.LuaWrite(o,d.attrs);
        o.Write(d.need_lv);
    }
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroRelation.RelationAttr)o);
    }
    //Aot Generation Code End

    public static ConfHeroRelation.RelationAttr Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroRelation.RelationAttr d=new ConfHeroRelation.RelationAttr();
        d.attrs=ArrayConfCommonAttrSetPackSerializer.Read(o);
        d.need_lv=o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroRelation.RelationAttr d) {
        o.Write(d!=null);
        if (d==null) return ;
        ArrayConfCommonAttrSetPackSerializer.Write(o,d.attrs);
        o.Write(d.need_lv);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
