/*
 * Writes a ConfTimeLimitedGuildingCharge record for the Lua side only. It emits a presence flag,
 * then integers, a background sprite string and a bonus array, in alphabetical field order.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTimeLimitedGuildingChargeSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfTimeLimitedGuildingCharge d)
    {
      o.Write(d != null);
      if (d == null) return;
        o.Write(d.activity_id);
        StringSerializer.LuaWrite(o, d.bg_sprite);
        ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
        o.Write(d.id);
        o.Write(d.level_upper_bound);
        o.Write(d.price);
    }
  }
}
