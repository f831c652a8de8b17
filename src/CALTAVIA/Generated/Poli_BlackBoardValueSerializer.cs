/*
 * Writes and restores BlackBoardValue objects in polymorphic form: a bool saying whether a value
 * exists, an Int32 tag naming its concrete class, and then the fields written by that class's
 * serializer. Tag 0 is the plain BlackBoardValue and tags 1 to 5 cover the Float, Int, Object,
 * ObjectData and Vector3 variants. The number chosen when writing decides which serializer reads
 * the payload back, so the two tables must stay identical.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class Poli_BlackBoardValueSerializer : IConfigSerializer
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
      Write(writer, (BlackBoardValue) o);
    }

    public static BlackBoardValue Read(BinaryReader o)
    {
      // Returning here leaves the reader just after the single flag byte, which matches Write's
      // early return for null.
      if (!o.ReadBoolean()) return null;
      BlackBoardValue r = null;
      var t = o.ReadInt32();
      switch (t)
      {
        case 0:
          r = BlackBoardValueSerializer.Read(o);
          break;
        case 1:
          r = BlackBoardValue_FloatSerializer.Read(o);
          break;
        case 2:
          r = BlackBoardValue_IntSerializer.Read(o);
          break;
        case 3:
          r = BlackBoardValue_ObjectSerializer.Read(o);
          break;
        case 4:
          r = BlackBoardValue_ObjectDataSerializer.Read(o);
          break;
        case 5:
          r = BlackBoardValue_Vector3Serializer.Read(o);
          break;
        default:
          // Tags outside 0 to 5 throw, with the tag value in the message.
          throw new System.NotImplementedException("type: " + t);
      }
      return r;
    }

    public static void Write(BinaryWriter o, BlackBoardValue d)
    {
      o.Write(d != null);
      if (d == null) return;
      var t = d.GetType();
      // An exact type comparison is used, so a derived variant is not written under the base tag
      // 0.
      if (t == typeof(BlackBoardValue))
      {
        o.Write(0);
        BlackBoardValueSerializer.Write(o, d);
      }
      else if (t == typeof(BlackBoardValue_Float))
      {
        o.Write(1);
        BlackBoardValue_FloatSerializer.Write(o, d as BlackBoardValue_Float);
      }
      else if (t == typeof(BlackBoardValue_Int))
      {
        o.Write(2);
        BlackBoardValue_IntSerializer.Write(o, d as BlackBoardValue_Int);
      }
      else if (t == typeof(BlackBoardValue_Object))
      {
        o.Write(3);
        BlackBoardValue_ObjectSerializer.Write(o, d as BlackBoardValue_Object);
      }
      else if (t == typeof(BlackBoardValue_ObjectData))
      {
        o.Write(4);
        BlackBoardValue_ObjectDataSerializer.Write(o, d as BlackBoardValue_ObjectData);
      }
      else if (t == typeof(BlackBoardValue_Vector3))
      {
        o.Write(5);
        BlackBoardValue_Vector3Serializer.Write(o, d as BlackBoardValue_Vector3);
      }
      else
      {
        throw new System.NotImplementedException(t.Name);
      }
    }
  }
}
