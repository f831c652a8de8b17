/*
 * Turns a ConfHeroTrialConst record into a flat binary stream and back. Write emits a one-byte
 * presence flag and then every field in a fixed sequence, and Read consumes that same sequence to
 * build a fresh object. Strings and costs are delegated to StringSerializer and ConfCostSerializer
 * on the same stream, so the two methods stay compatible only while their field lists match in
 * order and type. Fields here follow ordinal name order. Time spans travel as Ticks divided by
 * 10,000,000.
 */
namespace CALTAVIA.Generated {
  public class ConfHeroTrialConstSerializer : IConfigSerializer {
    /// <summary>
    /// No field metadata is supplied; this property always returns null.
    /// </summary>
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    /// <summary>
    /// The object is cast without a check, so any type other than ConfHeroTrialConst throws
    /// InvalidCastException. Null passes the cast and is written as an absent record.
    /// </summary>
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHeroTrialConst)o); }
    public static ConfHeroTrialConst Read(System.IO.BinaryReader o) {
      // A false flag means Write was given null. Returning here consumes only that one byte, so
      // the stream is positioned at the next record.
      if (!o.ReadBoolean()) return null;
      ConfHeroTrialConst a = new ConfHeroTrialConst();
      a.PreLoadBundlePath0 = StringSerializer.Read(o);
      a.PreLoadBundlePath1 = StringSerializer.Read(o);
      a.PreLoadBundlePath2 = StringSerializer.Read(o);
      a.PreLoadBundlePath3 = StringSerializer.Read(o);
      a.SpNameCanAwardFirstPass = StringSerializer.Read(o);
      a.SpNameCannotAwardFirstPass = StringSerializer.Read(o);
      a.SpNameHasAwardedFirstPass = StringSerializer.Read(o);
      a.beginDayOfWeek = o.ReadInt32();
      a.beginDaysAfterServerBornTime = o.ReadInt32();
      // The stored Int64 is scaled back up by 10,000,000, so a stored 3600 becomes a span of
      // 36,000,000,000 Ticks.
      a.beginTime = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
      a.buy_challenge_cost = ConfCostSerializer.Read(o);
      a.buy_cleanout_reminder = StringSerializer.Read(o);
      a.challenge_level_repeatedly_reminder = StringSerializer.Read(o);
      a.chapter_cleanout_reset_time = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
      a.chapter_locked_reminder = StringSerializer.Read(o);
      a.cleanoutShopHideID = o.ReadInt32();
      a.cleanout_cost = ConfCostSerializer.Read(o);
      a.critical_rate = o.ReadInt32();
      a.endDayOfWeek = o.ReadInt32();
      a.endTime = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
      a.level_challenge_reset_time = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
      a.level_locked_reminder = StringSerializer.Read(o);
      a.max_cleanout_to_chapter = o.ReadInt32();
      a.max_cleanout_to_levelindex = o.ReadInt32();
      a.max_free_cleanout_count = o.ReadInt32();
      a.max_level_challenge_reset_count = o.ReadInt32();
      // ReadSingle takes the four bytes of the float that Write puts at this same position.
      a.new_cleanout_fightpower_ratio = o.ReadSingle();
      a.new_cleanout_level = o.ReadInt32();
      a.none_of_cleanouts_reminder = StringSerializer.Read(o);
      a.partner_difficulty_decrease_ration = o.ReadSingle();
      a.refreshTimeInterval = o.ReadInt32();
      a.reset_challenge_times_costs_diamond_reminder = StringSerializer.Read(o);
      a.rule = StringSerializer.Read(o);
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHeroTrialConst d) {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.Write(o, d.PreLoadBundlePath0);
      StringSerializer.Write(o, d.PreLoadBundlePath1);
      StringSerializer.Write(o, d.PreLoadBundlePath2);
      StringSerializer.Write(o, d.PreLoadBundlePath3);
      StringSerializer.Write(o, d.SpNameCanAwardFirstPass);
      StringSerializer.Write(o, d.SpNameCannotAwardFirstPass);
      StringSerializer.Write(o, d.SpNameHasAwardedFirstPass);
      o.Write(d.beginDayOfWeek);
      o.Write(d.beginDaysAfterServerBornTime);
      // Integer division drops any remainder below 10,000,000 Ticks. For example, 25,000,000 Ticks
      // is written as 2 and reads back as 20,000,000.
      o.Write(d.beginTime.Ticks / 10000000L);
      ConfCostSerializer.Write(o, d.buy_challenge_cost);
      StringSerializer.Write(o, d.buy_cleanout_reminder);
      StringSerializer.Write(o, d.challenge_level_repeatedly_reminder);
      o.Write(d.chapter_cleanout_reset_time.Ticks / 10000000L);
      StringSerializer.Write(o, d.chapter_locked_reminder);
      o.Write(d.cleanoutShopHideID);
      ConfCostSerializer.Write(o, d.cleanout_cost);
      o.Write(d.critical_rate);
      o.Write(d.endDayOfWeek);
      o.Write(d.endTime.Ticks / 10000000L);
      o.Write(d.level_challenge_reset_time.Ticks / 10000000L);
      StringSerializer.Write(o, d.level_locked_reminder);
      o.Write(d.max_cleanout_to_chapter);
      o.Write(d.max_cleanout_to_levelindex);
      o.Write(d.max_free_cleanout_count);
      o.Write(d.max_level_challenge_reset_count);
      o.Write(d.new_cleanout_fightpower_ratio);
      o.Write(d.new_cleanout_level);
      StringSerializer.Write(o, d.none_of_cleanouts_reminder);
      o.Write(d.partner_difficulty_decrease_ration);
      o.Write(d.refreshTimeInterval);
      StringSerializer.Write(o, d.reset_challenge_times_costs_diamond_reminder);
      StringSerializer.Write(o, d.rule);
    }
  }
}
