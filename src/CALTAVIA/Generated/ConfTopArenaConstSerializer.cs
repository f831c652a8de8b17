/*
 * Serializes the ConfTopArenaConst settings for both the object-based reader and the Lua side.
 * Read and Write are mirrors: a presence flag, then fields in alphabetical order, with strings and
 * bonus arrays delegated. Every SerializableTimeSpan is stored as a whole number of seconds in an
 * Int64. LuaWrite writes the same sequence, using the LuaWrite helpers for nested values.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTopArenaConstSerializer : IConfigSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfTopArenaConst d)
    {
      o.Write(d != null);
      if (d == null) return;
        o.Write(d.attackCountShopItemId);
        // Ticks are divided by TimeSpan.TicksPerSecond (10,000,000) with integer division. A span
        // of 1.5 seconds, or 15,000,000 ticks, is written as 1, and any fraction of a second is
        // dropped.
        o.Write(d.bonusAccumulateTimeLimit.Ticks / TimeSpan.TicksPerSecond);
        StringSerializer.LuaWrite(o, d.chairModelPath);
        o.Write(d.dailyFreeChallengeCount);
        o.Write(d.defenseSuccessed);
        o.Write(d.degradeMsgId);
        o.Write(d.dungeonId);
        o.Write((int)d.dungeonPlayType);
        o.Write(d.endTime.Ticks / TimeSpan.TicksPerSecond);
        StringSerializer.LuaWrite(o, d.fight_history_sprite_lose);
        StringSerializer.LuaWrite(o, d.fight_history_sprite_rank_down);
        StringSerializer.LuaWrite(o, d.fight_history_sprite_rank_up);
        StringSerializer.LuaWrite(o, d.fight_history_sprite_win);
        ArrayConfBonusSerializer.LuaWrite(o, d.loseBonuses);
        o.Write(d.openTime.Ticks / TimeSpan.TicksPerSecond);
        o.Write(d.produceInterval.Ticks / TimeSpan.TicksPerSecond);
        ArrayConfBonusSerializer.LuaWrite(o, d.revenuesType);
        o.Write((int)d.showAwardType);
        ArrayConfBonusSerializer.LuaWrite(o, d.winBonuses);
    }

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    /// <summary>
    /// A null argument casts to null and is written as a single false byte.
    /// </summary>
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTopArenaConst) o);
  
    public static ConfTopArenaConst Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTopArenaConst d = new ConfTopArenaConst();
      d.attackCountShopItemId = o.ReadInt32();
      // The stored second count is multiplied back into ticks: 90 becomes 900,000,000 ticks, a
      // 90-second span. A span written with a fractional second comes back shorter by that
      // fraction.
      d.bonusAccumulateTimeLimit = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
      d.chairModelPath = StringSerializer.Read(o);
      d.dailyFreeChallengeCount = o.ReadInt32();
      d.defenseSuccessed = o.ReadInt32();
      d.degradeMsgId = o.ReadInt32();
      d.dungeonId = o.ReadInt32();
      d.dungeonPlayType = (DungeonPlayType)o.ReadInt32();
      // endTime, like openTime below, is a time span encoded in seconds, not a date passed through
      // TimeUtil like ConfTitle's expired_time.
      d.endTime = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
      d.fight_history_sprite_lose = StringSerializer.Read(o);
      d.fight_history_sprite_rank_down = StringSerializer.Read(o);
      d.fight_history_sprite_rank_up = StringSerializer.Read(o);
      d.fight_history_sprite_win = StringSerializer.Read(o);
      d.loseBonuses = ArrayConfBonusSerializer.Read(o);
      d.openTime = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
      d.produceInterval = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
      d.revenuesType = ArrayConfBonusSerializer.Read(o);
      // EOneTimeRewardShowType, like DungeonPlayType above, is carried as its Int32 value and cast
      // without any range check.
      d.showAwardType = (EOneTimeRewardShowType)o.ReadInt32();
      // winBonuses is the last field. The three bonus arrays are separated by other fields, so
      // each one is read only at its own position.
      d.winBonuses = ArrayConfBonusSerializer.Read(o);
      return d;
    }

    public static void Write(BinaryWriter o, ConfTopArenaConst d)
    {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.attackCountShopItemId);
      o.Write(d.bonusAccumulateTimeLimit.Ticks / TimeSpan.TicksPerSecond);
      StringSerializer.Write(o, d.chairModelPath);
      o.Write(d.dailyFreeChallengeCount);
      o.Write(d.defenseSuccessed);
      o.Write(d.degradeMsgId);
      o.Write(d.dungeonId);
      o.Write((int)d.dungeonPlayType);
      o.Write(d.endTime.Ticks / TimeSpan.TicksPerSecond);
      StringSerializer.Write(o, d.fight_history_sprite_lose);
      StringSerializer.Write(o, d.fight_history_sprite_rank_down);
      StringSerializer.Write(o, d.fight_history_sprite_rank_up);
      StringSerializer.Write(o, d.fight_history_sprite_win);
      ArrayConfBonusSerializer.Write(o, d.loseBonuses);
      o.Write(d.openTime.Ticks / TimeSpan.TicksPerSecond);
      o.Write(d.produceInterval.Ticks / TimeSpan.TicksPerSecond);
      ArrayConfBonusSerializer.Write(o, d.revenuesType);
      o.Write((int)d.showAwardType);
      ArrayConfBonusSerializer.Write(o, d.winBonuses);
    }
  }
}
