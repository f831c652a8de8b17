/*
 * Serializes ConfCurrency as a presence byte, then chat_emotion_id, four description strings,
 * three icon paths, id, name, the obtain_way_ids int array, quality and the EGoodsType type as an
 * int. Strings and the array vary in length, so every field's offset depends on all the fields
 * before it. Read must therefore consume fields strictly in the order Write produces them.
 */
namespace CALTAVIA.Generated
{
  public class ConfCurrencySerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCurrency)o);
    }
    public static ConfCurrency Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCurrency();
      r.chat_emotion_id = o.ReadInt32();
      r.desc1 = Metadata.StringSerializer.Read(o);
      r.desc2 = Metadata.StringSerializer.Read(o);
      r.desc3 = Metadata.StringSerializer.Read(o);
      r.desc4 = Metadata.StringSerializer.Read(o);
      r.icon_drop_path = Metadata.StringSerializer.Read(o);
      r.icon_frame_path = Metadata.StringSerializer.Read(o);
      r.icon_path = Metadata.StringSerializer.Read(o);
      // id sits after seven variable-length strings and can't be located without decoding them.
      // Moving it in Write alone would make Read take string bytes as the id.
      r.id = o.ReadInt32();
      r.name = Metadata.StringSerializer.Read(o);
      r.obtain_way_ids = ArrayInt32Serializer.Read(o);
      r.quality = o.ReadInt32();
      r.type = (EGoodsType)o.ReadInt32();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCurrency d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(d.chat_emotion_id);
      Metadata.StringSerializer.Write(o, d.desc1);
      Metadata.StringSerializer.Write(o, d.desc2);
      Metadata.StringSerializer.Write(o, d.desc3);
      Metadata.StringSerializer.Write(o, d.desc4);
      Metadata.StringSerializer.Write(o, d.icon_drop_path);
      Metadata.StringSerializer.Write(o, d.icon_frame_path);
      Metadata.StringSerializer.Write(o, d.icon_path);
      o.Write(d.id);
      Metadata.StringSerializer.Write(o, d.name);
      ArrayInt32Serializer.Write(o, d.obtain_way_ids);
      o.Write(d.quality);
      o.Write((int)d.type);
    }
      
  }
}
