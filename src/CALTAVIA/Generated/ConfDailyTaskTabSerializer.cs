/*
 * Serializes a ConfDailyTaskTab as a presence byte, the id as a 32-bit int and then the name
 * string. A null tab is one false byte and reads back as null.
 */
namespace CALTAVIA.Generated
{
  public class ConfDailyTaskTabSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfDailyTaskTab)o);
    }
    public static ConfDailyTaskTab Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfDailyTaskTab();
      r.id = o.ReadInt32();
      // name follows id here, so swapping the two writes breaks every stored tab.
      r.name = Metadata.StringSerializer.Read(o);
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfDailyTaskTab d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(d.id);
      Metadata.StringSerializer.Write(o, d.name);
    }
      
  }
}
