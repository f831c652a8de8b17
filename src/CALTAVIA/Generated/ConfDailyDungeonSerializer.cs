/*
 * Serializes ConfDailyDungeon as a presence byte, the background_status string, then five 32-bit
 * ints. Two of those ints, difficulty and module, are enums stored by their int value. Read
 * mirrors the order Write uses exactly.
 */
namespace CALTAVIA.Generated
{
  public class ConfDailyDungeonSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfDailyDungeon)o);
    }
    public static ConfDailyDungeon Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfDailyDungeon();
      r.background_status = Metadata.StringSerializer.Read(o);
      r.daily_play_id = o.ReadInt32();
      // Casting from the raw int accepts any number, so a value with no named
      // DailyDungeonDifficulty member loads without error.
      r.difficulty = (DailyDungeonDifficulty)o.ReadInt32();
      r.dungeon_id = o.ReadInt32();
      r.id = o.ReadInt32();
      r.module = (ModuleName)o.ReadInt32();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfDailyDungeon d)
    {
      o.Write(d != null);
      if(d == null) return;
      Metadata.StringSerializer.Write(o, d.background_status);
      o.Write(d.daily_play_id);
      o.Write((int)d.difficulty);
      o.Write(d.dungeon_id);
      o.Write(d.id);
      o.Write((int)d.module);
    }
      
  }
}
