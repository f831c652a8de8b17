using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroTrialChapterSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHeroTrialChapter)o);
    }
    //Aot Generation Code End

    public static ConfHeroTrialChapter Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHeroTrialChapter d=new ConfHeroTrialChapter();
        d.chapter_count=o.ReadInt32();
        d.chapter_id=o.ReadInt32();
        d.chapter_name=StringSerializer.Read(o);
        d.first_pass_bonus=ListConfBonusSerializer.Read(o);
        d.hero_icon_path=StringSerializer.Read(o);
        d.rode_type=o.ReadInt32();
        d.round=o.ReadInt32();
        d.theme_hero_id=o.ReadInt32();
        d.unlocked_level=o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o,ConfHeroTrialChapter d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.chapter_count);
        o.Write(d.chapter_id);
        StringSerializer.Write(o,d.chapter_name);
        ListConfBonusSerializer.Write(o,d.first_pass_bonus);
        StringSerializer.Write(o,d.hero_icon_path);
        o.Write(d.rode_type);
        o.Write(d.round);
        o.Write(d.theme_hero_id);
        o.Write(d.unlocked_level);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
