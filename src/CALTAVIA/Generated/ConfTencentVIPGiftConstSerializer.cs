/*
 * Only writes: a presence flag, then, when the record exists, its redirect URL string in the Lua
 * encoding.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTencentVIPGiftConstSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfTencentVIPGiftConst d)
    {
      o.Write(d != null);
      if (d == null) return;
        StringSerializer.LuaWrite(o, d.redirectUrl);
    }
  }
}
