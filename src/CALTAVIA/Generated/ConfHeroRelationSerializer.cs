using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroRelationSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public static void LuaWrite(BinaryWriter o,ConfHeroRelation d) {
        o.Write(d!=null);
        if (d==null) return ;
        ArrayConfHeroRelation_RelationAttrSerializer.LuaWrite(o,d.capatain_attrs);
        ConfHeroRelation_CaptainConditionSerializer.LuaWrite(o,d.captain_condition);
        o.Write(d.id);
        ArrayInt32Serializer.LuaWrite(o,d.ids);
        StringSerializer.LuaWrite(o,d.name);
        ArrayConfHeroRelation_RelationAttrSerializer.LuaWrite(o,d.relation_attrs);
        o.Write((int)d.type);
    }
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroRelation)o);
    }
    //Aot Generation Code End

    public static ConfHeroRelation Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroRelation d=new ConfHeroRelation();
        d.capatain_attrs=ArrayConfHeroRelation_RelationAttrSerializer.Read(o);
        d.captain_condition=ConfHeroRelation_CaptainConditionSerializer.Read(o);
        d.id=o.ReadInt32();
        d.ids=ArrayInt32Serializer.Read(o);
        d.name=StringSerializer.Read(o);
        d.relation_attrs=ArrayConfHeroRelation_RelationAttrSerializer.Read(o);
        d.type=(ConfHeroRelation.HeroRelationType)o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroRelation d) {
        o.Write(d!=null);
        if (d==null) return ;
        ArrayConfHeroRelation_RelationAttrSerializer.Write(o,d.capatain_attrs);
        ConfHeroRelation_CaptainConditionSerializer.Write(o,d.captain_condition);
        o.Write(d.id);
        ArrayInt32Serializer.Write(o,d.ids);
        StringSerializer.Write(o,d.name);
        ArrayConfHeroRelation_RelationAttrSerializer.Write(o,d.relation_attrs);
        o.Write((int)d.type);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
