/*
 * Serializes the ConfTeamRandomDungeonConst settings in two ways. Read and Write form a matched
 * binary pair used through IConfigSerializer. LuaWrite emits the same field order but sends the
 * nested costs and time spans through their LuaWrite counterparts. Every path starts with a
 * one-byte presence flag, and a null record stops right after it.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTeamRandomDungeonConstSerializer : IConfigSerializer
  {
    /// <summary>
    /// For the integer fields LuaWrite produces the same bytes as Write. Only the nested cost and
    /// time-span encodings can differ, since they go to other helpers.
    /// </summary>
    public static void LuaWrite(BinaryWriter o, ConfTeamRandomDungeonConst d)
    {
      o.Write(d != null);
      if (d == null) return;
        o.Write(d.closeness_id);
        o.Write(d.daily_reward_times);
        ConfCostSerializer.LuaWrite(o, d.refresh_cost_currency);
        ConfCostSerializer.LuaWrite(o, d.refresh_cost_item);
        ArraySerializableTimeSpanSerializer.LuaWrite(o, d.refresh_times);
        o.Write(d.reward_count_shop_hide_id);
        ConfCostSerializer.LuaWrite(o, d.second_random_position_cost);
    }

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTeamRandomDungeonConst) o);
  
    public static ConfTeamRandomDungeonConst Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTeamRandomDungeonConst d = new ConfTeamRandomDungeonConst();
      d.closeness_id = o.ReadInt32();
      d.daily_reward_times = o.ReadInt32();
      d.refresh_cost_currency = ConfCostSerializer.Read(o);
      d.refresh_cost_item = ConfCostSerializer.Read(o);
      // The time-span array sits between the costs and the trailing integer, so reordering any
      // line here or in Write shifts every later field.
      d.refresh_times = ArraySerializableTimeSpanSerializer.Read(o);
      d.reward_count_shop_hide_id = o.ReadInt32();
      d.second_random_position_cost = ConfCostSerializer.Read(o);
      return d;
    }

    public static void Write(BinaryWriter o, ConfTeamRandomDungeonConst d)
    {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.closeness_id);
      o.Write(d.daily_reward_times);
      ConfCostSerializer.Write(o, d.refresh_cost_currency);
      ConfCostSerializer.Write(o, d.refresh_cost_item);
      ArraySerializableTimeSpanSerializer.Write(o, d.refresh_times);
      o.Write(d.reward_count_shop_hide_id);
      ConfCostSerializer.Write(o, d.second_random_position_cost);
    }
  }
}
