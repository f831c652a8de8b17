/*
 * Serializes ConfRestaurantBonus.RestaurantBonusWeight arrays. Write emits a bool for non-null,
 * the length as Int32, then each element via ConfRestaurantBonus_RestaurantBonusWeightSerializer,
 * and Read follows that order exactly.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfRestaurantBonus_RestaurantBonusWeightSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields
    {
      // Returns null, so callers get no field list for this array type.
      get { return null; }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
      return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
      // A non-array object throws InvalidCastException here. A null object passes the cast and is
      // written as a single false byte.
      Write(writer, (ConfRestaurantBonus.RestaurantBonusWeight[])o);
    }

    public static ConfRestaurantBonus.RestaurantBonusWeight[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfRestaurantBonus.RestaurantBonusWeight[] result = null;
      int count = o.ReadInt32();
      result = new ConfRestaurantBonus.RestaurantBonusWeight[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfRestaurantBonus_RestaurantBonusWeightSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfRestaurantBonus.RestaurantBonusWeight[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfRestaurantBonus_RestaurantBonusWeightSerializer.Write(o, d[i]);
      }
    }
  }
}
