/*
 * Writes a gift record for the Lua side as a presence flag, three integers and a title string; the
 * class has no reading counterpart.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTencentVIPGiftSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfTencentVIPGift d)
    {
      o.Write(d != null);
      if (d == null) return;
        o.Write(d.gift_id);
        o.Write(d.id);
        o.Write(d.priority);
        StringSerializer.LuaWrite(o, d.title);
    }
  }
}
