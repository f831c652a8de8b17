/*
 * Turns ShapeMetadata objects into a tagged binary record and back: a presence flag, an Int32 tag
 * from 0 to 7 naming the concrete shape class, and the body produced by that class's serializer.
 * Tag 0 is the ShapeMetadata base class and tags 1 to 7 are its seven subclasses. Read uses the
 * tag alone to choose the body reader, so the numbers in the switch and in the if-else chain have
 * to stay paired.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class Poli_ShapeMetadataSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields
    {
      get
      {
        return null;
      }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
      return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
      Write(writer, (global::Metadata.ShapeMetadata) o);
    }

    public static global::Metadata.ShapeMetadata Read(BinaryReader o)
    {
      // A false flag returns null at once, consuming one byte, just as Write emits for a null
      // shape.
      if (!o.ReadBoolean()) return null;
      global::Metadata.ShapeMetadata r = null;
      // For a CylinderMetadata this reads 03 00 00 00 after the 01 flag byte, and case 3 then
      // reads the cylinder body.
      var t = o.ReadInt32();
      switch (t)
      {
        case 0:
          r = ShapeMetadataSerializer.Read(o);
          break;
        case 1:
          r = Circle2DMetadataSerializer.Read(o);
          break;
        case 2:
          r = CubeMetadataSerializer.Read(o);
          break;
        case 3:
          r = CylinderMetadataSerializer.Read(o);
          break;
        case 4:
          r = Polygen2DMetadataSerializer.Read(o);
          break;
        case 5:
          r = Rectangle2DMetadataSerializer.Read(o);
          break;
        case 6:
          r = Sector2DMetadataSerializer.Read(o);
          break;
        case 7:
          r = SectorCylinderMetadataSerializer.Read(o);
          break;
        default:
          // Tags above 7 or below 0 throw, with the tag value in the message.
          throw new System.NotImplementedException("type: " + t);
      }
      return r;
    }

    public static void Write(BinaryWriter o, global::Metadata.ShapeMetadata d)
    {
      o.Write(d != null);
      if (d == null) return;
      // With an exact runtime-type comparison, a base ShapeMetadata gets tag 0, while a subclass
      // not named below throws instead of being written as the base.
      var t = d.GetType();
      if (t == typeof(global::Metadata.ShapeMetadata))
      {
        o.Write(0);
        ShapeMetadataSerializer.Write(o, d);
      }
      else if (t == typeof(global::Metadata.Circle2DMetadata))
      {
        o.Write(1);
        Circle2DMetadataSerializer.Write(o, d as global::Metadata.Circle2DMetadata);
      }
      else if (t == typeof(global::Metadata.CubeMetadata))
      {
        o.Write(2);
        CubeMetadataSerializer.Write(o, d as global::Metadata.CubeMetadata);
      }
      else if (t == typeof(global::Metadata.CylinderMetadata))
      {
        o.Write(3);
        CylinderMetadataSerializer.Write(o, d as global::Metadata.CylinderMetadata);
      }
      else if (t == typeof(global::Metadata.Polygen2DMetadata))
      {
        o.Write(4);
        Polygen2DMetadataSerializer.Write(o, d as global::Metadata.Polygen2DMetadata);
      }
      else if (t == typeof(global::Metadata.Rectangle2DMetadata))
      {
        o.Write(5);
        Rectangle2DMetadataSerializer.Write(o, d as global::Metadata.Rectangle2DMetadata);
      }
      else if (t == typeof(global::Metadata.Sector2DMetadata))
      {
        o.Write(6);
        Sector2DMetadataSerializer.Write(o, d as global::Metadata.Sector2DMetadata);
      }
      else if (t == typeof(global::Metadata.SectorCylinderMetadata))
      {
        o.Write(7);
        SectorCylinderMetadataSerializer.Write(o, d as global::Metadata.SectorCylinderMetadata);
      }
      else
      {
        throw new System.NotImplementedException(t.Name);
      }
    }
  }
}
