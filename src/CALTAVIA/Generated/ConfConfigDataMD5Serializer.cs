/*
 * Reads and writes a ConfConfigDataMD5 record as a presence byte followed by two strings,
 * gameLogic and then rev, both going through Metadata.StringSerializer. A null record is a single
 * false byte, and Read then stops without touching the strings.
 */
namespace CALTAVIA.Generated
{
  public class ConfConfigDataMD5Serializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      // The cast throws InvalidCastException for any other type, while a null o passes the cast
      // and is written as the false flag.
      Write(writer, (ConfConfigDataMD5)o);
    }
    public static ConfConfigDataMD5 Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfConfigDataMD5();
      r.gameLogic = Metadata.StringSerializer.Read(o);
      r.rev = Metadata.StringSerializer.Read(o);
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfConfigDataMD5 d)
    {
      o.Write(d != null);
      if(d == null) return;
      Metadata.StringSerializer.Write(o, d.gameLogic);
      Metadata.StringSerializer.Write(o, d.rev);
    }
      
  }
}
