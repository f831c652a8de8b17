/*
 * Converts a ConfCommonIcon to bytes and back with BinaryWriter and BinaryReader. Write emits a
 * presence flag and then the thirteen fields in a fixed order. Read consumes them in exactly that
 * order, so changing one method without the other misaligns every later value. The interface
 * members only forward to the static pair, so a non-null icon takes 53 bytes plus the path string.
 */
namespace CALTAVIA.Generated
{
  public class ConfCommonIconSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCommonIcon)o);
    }
    public static ConfCommonIcon Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCommonIcon();
      r.alpha = o.ReadSingle();
      r.draw_type = (ConfCommonIcon.DrawType)o.ReadInt32();
      r.flip_type = (ConfCommonIcon.FlipType)o.ReadInt32();
      r.height = o.ReadSingle();
      r.path = Metadata.StringSerializer.Read(o);
      r.pivot = (ConfCommonIcon.PivotType)o.ReadInt32();
      r.rotation = o.ReadSingle();
      // sprite_usage is the one enum stored as a 64-bit value, so reading it with ReadInt32 would
      // leave four bytes behind and shift width, x, y and the scales.
      r.sprite_usage = (SpriteType)o.ReadInt64();
      r.width = o.ReadSingle();
      r.x = o.ReadSingle();
      r.x_scale = o.ReadSingle();
      r.y = o.ReadSingle();
      r.y_scale = o.ReadSingle();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCommonIcon d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(d.alpha);
      o.Write((int)d.draw_type);
      o.Write((int)d.flip_type);
      o.Write(d.height);
      Metadata.StringSerializer.Write(o, d.path);
      o.Write((int)d.pivot);
      o.Write(d.rotation);
      o.Write((long)d.sprite_usage);
      o.Write(d.width);
      o.Write(d.x);
      o.Write(d.x_scale);
      o.Write(d.y);
      o.Write(d.y_scale);
    }
      
  }
}
