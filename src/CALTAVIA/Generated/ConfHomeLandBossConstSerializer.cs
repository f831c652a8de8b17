/*
 * Moves ConfHomeLandBossConst through three paths that share one field order. LuaWrite and Write
 * both emit a presence flag and nine fields, and Read rebuilds the object from Write's output. The
 * two writers differ only in which ArrayInt32Serializer method handles item_ids.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandBossConstSerializer : IConfigSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandBossConst d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.boss_npc_id);
      o.Write(d.challenge_times);
      // duration is stored as Ticks / 10,000,000 using integer division. For example, 15,000,000
      // Ticks becomes 1.
      o.Write(d.duration.Ticks / 10000000L);
      o.Write(d.fight_power_rate);
      o.Write(d.homeland_boss_challage_mail_id);
      o.Write(d.homeland_boss_kill_mail_id);
      ArrayInt32Serializer.LuaWrite(o, d.item_ids);
      o.Write(d.max_award_times);
      o.Write(d.number_of_top);
    }
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    /// <summary>
    /// Any object other than a ConfHomeLandBossConst makes the cast throw InvalidCastException;
    /// null is written as an absent record.
    /// </summary>
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHomeLandBossConst)o); }
    public static ConfHomeLandBossConst Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHomeLandBossConst a = new ConfHomeLandBossConst();
      a.boss_npc_id = o.ReadInt32();
      a.challenge_times = o.ReadInt32();
      // Scaling back by 10,000,000 reverses the division in Write, so a stored 1 yields 10,000,000
      // Ticks. A stored value above about 922 billion overflows Int64 in this multiplication.
      a.duration = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
      a.fight_power_rate = o.ReadInt32();
      a.homeland_boss_challage_mail_id = o.ReadInt32();
      a.homeland_boss_kill_mail_id = o.ReadInt32();
      a.item_ids = ArrayInt32Serializer.Read(o);
      a.max_award_times = o.ReadInt32();
      a.number_of_top = o.ReadInt32();
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHomeLandBossConst d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.boss_npc_id);
      o.Write(d.challenge_times);
      o.Write(d.duration.Ticks / 10000000L);
      o.Write(d.fight_power_rate);
      o.Write(d.homeland_boss_challage_mail_id);
      o.Write(d.homeland_boss_kill_mail_id);
      ArrayInt32Serializer.Write(o, d.item_ids);
      o.Write(d.max_award_times);
      o.Write(d.number_of_top);
    }
  }
}
