/*
 * Serializes ConfDailyPlay and its nested ConfDailyRules. The play serializer writes a presence
 * byte and the play's fields, ending with rules, which it hands to ConfDailyRulesSerializer. That
 * serializer writes its own presence byte and three string arrays. Dates go out as 64-bit values
 * through TimeUtil.DateToCTime and come back through TimeUtil.CTimeToDate, so a round trip keeps a
 * date only as far as those two conversions agree.
 */
namespace CALTAVIA.Generated
{
  public class ConfDailyPlaySerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfDailyPlay)o);
    }
    public static ConfDailyPlay Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfDailyPlay();
      // These 8 bytes are the value DateToCTime produced in Write. Reading them as Int32 would
      // shift begin_time and every field after it by four bytes.
      r.begin_date = TimeUtil.CTimeToDate(o.ReadInt64());
      r.begin_time = Metadata.StringSerializer.Read(o);
      r.days_of_week = o.ReadInt32();
      r.desc = Metadata.StringSerializer.Read(o);
      r.dungeon_difficulty_sprite = Metadata.StringSerializer.Read(o);
      r.end_date = TimeUtil.CTimeToDate(o.ReadInt64());
      r.end_time = Metadata.StringSerializer.Read(o);
      r.hasChild = o.ReadBoolean();
      r.icon = Metadata.StringSerializer.Read(o);
      r.icon_background = Metadata.StringSerializer.Read(o);
      r.icon_big = Metadata.StringSerializer.Read(o);
      r.id = o.ReadInt32();
      r.main_drop_icons = ArrayStringSerializer.Read(o);
      r.module = (ModuleName)o.ReadInt32();
      r.name = Metadata.StringSerializer.Read(o);
      r.parent_id = o.ReadInt32();
      r.play_times = o.ReadInt32();
      r.play_type = (DailyPlayType)o.ReadInt32();
      // rules is read last and carries its own presence byte, so a play with no rules ends with a
      // single false byte.
      r.rules = ConfDailyRulesSerializer.Read(o);
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfDailyPlay d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(TimeUtil.DateToCTime(d.begin_date));
      Metadata.StringSerializer.Write(o, d.begin_time);
      o.Write(d.days_of_week);
      Metadata.StringSerializer.Write(o, d.desc);
      Metadata.StringSerializer.Write(o, d.dungeon_difficulty_sprite);
      o.Write(TimeUtil.DateToCTime(d.end_date));
      Metadata.StringSerializer.Write(o, d.end_time);
      o.Write(d.hasChild);
      Metadata.StringSerializer.Write(o, d.icon);
      Metadata.StringSerializer.Write(o, d.icon_background);
      Metadata.StringSerializer.Write(o, d.icon_big);
      o.Write(d.id);
      ArrayStringSerializer.Write(o, d.main_drop_icons);
      o.Write((int)d.module);
      Metadata.StringSerializer.Write(o, d.name);
      o.Write(d.parent_id);
      o.Write(d.play_times);
      o.Write((int)d.play_type);
      ConfDailyRulesSerializer.Write(o, d.rules);
    }
      
  }
  /// <summary>
  /// Encodes ConfDailyRules as a presence byte and three string arrays, in the order difficulty,
  /// reward, rule.
  /// </summary>
  public class ConfDailyRulesSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfDailyRules)o);
    }
    public static ConfDailyRules Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfDailyRules();
      // The three arrays share one type, so swapping two of them in one method would raise no
      // error but would silently exchange their contents on load.
      r.difficulty_des_array = ArrayStringSerializer.Read(o);
      r.reward_des_array = ArrayStringSerializer.Read(o);
      r.rule_des_array = ArrayStringSerializer.Read(o);
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfDailyRules d)
    {
      o.Write(d != null);
      if(d == null) return;
      ArrayStringSerializer.Write(o, d.difficulty_des_array);
      ArrayStringSerializer.Write(o, d.reward_des_array);
      ArrayStringSerializer.Write(o, d.rule_des_array);
    }
      
  }
}
