/*
 * Serializes a ConfCost as a presence byte plus three 32-bit ints: cost_count, cost_id and
 * cost_type cast from EGoodsType. Read and Write share that order. LuaWrite emits the identical
 * layout, so its output can also be read back with Read.
 */
namespace CALTAVIA.Generated
{
  public class ConfCostSerializer : IConfigSerializer
  {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfCost d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(d.cost_count);
      o.Write(d.cost_id);
      o.Write((int)d.cost_type);
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCost)o);
    }
    public static ConfCost Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCost();
      r.cost_count = o.ReadInt32();
      r.cost_id = o.ReadInt32();
      // The enum is cast from the raw int, so a number with no named EGoodsType member still loads
      // without error.
      r.cost_type = (EGoodsType)o.ReadInt32();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCost d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(d.cost_count);
      o.Write(d.cost_id);
      o.Write((int)d.cost_type);
    }
      
  }
}
