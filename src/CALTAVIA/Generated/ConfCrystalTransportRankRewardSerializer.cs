/*
 * Serializes a ConfCrystalTransportRankReward as a presence byte, the bonuses array through
 * ArrayConfBonusSerializer, then fund and minRank as 32-bit ints. The bytes that the array
 * serializer consumes decide where fund starts, so Read must go through bonuses first and Write
 * must emit it first.
 */
namespace CALTAVIA.Generated
{
  public class ConfCrystalTransportRankRewardSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCrystalTransportRankReward)o);
    }
    public static ConfCrystalTransportRankReward Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCrystalTransportRankReward();
      r.bonuses = ArrayConfBonusSerializer.Read(o);
      r.fund = o.ReadInt32();
      r.minRank = o.ReadInt32();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCrystalTransportRankReward d)
    {
      o.Write(d != null);
      if(d == null) return;
      ArrayConfBonusSerializer.Write(o, d.bonuses);
      o.Write(d.fund);
      o.Write(d.minRank);
    }
      
  }
}
