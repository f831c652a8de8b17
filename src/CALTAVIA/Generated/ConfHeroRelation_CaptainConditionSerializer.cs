using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroRelation_CaptainConditionSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public static void LuaWrite(BinaryWriter o,ConfHeroRelation.CaptainCondition d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.captain_id);
        o.Write(d.grade);
    }
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroRelation.CaptainCondition)o);
    }
    //Aot Generation Code End

    public static ConfHeroRelation.CaptainCondition Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroRelation.CaptainCondition d=new ConfHeroRelation.CaptainCondition();
        d.captain_id=o.ReadInt32();
        d.grade=o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroRelation.CaptainCondition d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.captain_id);
        o.Write(d.grade);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
