/*
 * Reads and writes a ConfDailyTargetConst, which is two sprite strings behind a presence byte.
 * Read and Write form a matched pair built on Metadata.StringSerializer.
 */
namespace CALTAVIA.Generated
{
  public class ConfDailyTargetConstSerializer : IConfigSerializer
  {
    /// <summary>
    /// LuaWrite sends the strings through StringSerializer.LuaWrite instead, so Read, which uses
    /// Metadata.StringSerializer.Read, is matched to Write and not to this method.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfDailyTargetConst d)
    {
      o.Write(d != null);
      if(d == null) return;
      StringSerializer.LuaWrite(o, d.gainAwardSprite);
      StringSerializer.LuaWrite(o, d.goToTargetSprite);
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfDailyTargetConst)o);
    }
    public static ConfDailyTargetConst Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfDailyTargetConst();
      r.gainAwardSprite = Metadata.StringSerializer.Read(o);
      r.goToTargetSprite = Metadata.StringSerializer.Read(o);
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfDailyTargetConst d)
    {
      o.Write(d != null);
      if(d == null) return;
      Metadata.StringSerializer.Write(o, d.gainAwardSprite);
      Metadata.StringSerializer.Write(o, d.goToTargetSprite);
    }
      
  }
}
