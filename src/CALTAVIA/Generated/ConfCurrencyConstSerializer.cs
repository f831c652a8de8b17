/*
 * Serializes ConfCurrencyConst as a presence byte, one bool byte and two 32-bit shop ids, so a
 * non-null record takes 10 bytes. Read and Write keep the same order.
 */
namespace CALTAVIA.Generated
{
  public class ConfCurrencyConstSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCurrencyConst)o);
    }
    public static ConfCurrencyConst Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCurrencyConst();
      // ReadBoolean treats any nonzero byte as true, while BinaryWriter.Write(bool) emits only 0
      // or 1.
      r.showIgnoreBuySummonCoinToggle = o.ReadBoolean();
      r.summon_coin_hide_shop_id = o.ReadInt32();
      r.summon_coin_supply_shop_id = o.ReadInt32();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCurrencyConst d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(d.showIgnoreBuySummonCoinToggle);
      o.Write(d.summon_coin_hide_shop_id);
      o.Write(d.summon_coin_supply_shop_id);
    }
      
  }
}
