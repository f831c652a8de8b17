/*
 * Serializes the seven float settings of Metadata.ConfCoopBattleConst as a presence byte followed
 * by seven 4-byte singles. A non-null record therefore always takes 29 bytes and a null one takes
 * a single byte. Read and Write walk the fields in the same order, so swapping two lines in one
 * method silently swaps those values on load.
 */
namespace CALTAVIA.Generated
{
  public class ConfCoopBattleConstSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      // A null o passes this cast and becomes one false byte, while an object of another type
      // throws InvalidCastException.
      Write(writer, (Metadata.ConfCoopBattleConst)o);
    }
    public static Metadata.ConfCoopBattleConst Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new Metadata.ConfCoopBattleConst();
      r.bossDeathDelayTime = o.ReadSingle();
      r.dropped_wait_time = o.ReadSingle();
      r.monsterDeathDelayTime = o.ReadSingle();
      r.robot_run_to_host_end_distance = o.ReadSingle();
      r.robot_run_to_host_start_distance = o.ReadSingle();
      r.robot_switch_hero_hp_rate = o.ReadSingle();
      r.skillExpirationTime = o.ReadSingle();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, Metadata.ConfCoopBattleConst d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(d.bossDeathDelayTime);
      o.Write(d.dropped_wait_time);
      o.Write(d.monsterDeathDelayTime);
      o.Write(d.robot_run_to_host_end_distance);
      o.Write(d.robot_run_to_host_start_distance);
      o.Write(d.robot_switch_hero_hp_rate);
      o.Write(d.skillExpirationTime);
    }
      
  }
}
