/*
 * Serializes a weight condition as a presence flag, then its array of sub-conditions, then the
 * weight as an Int32. The nested array comes first, so Read reaches weight only after the array
 * serializer has consumed every sub-condition byte. If the two sides disagree on that array,
 * weight and everything after it shift.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfShopItem_WeightConditionTypeSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfShopItem.WeightConditionType d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			// LuaWrite stays on the LuaWrite path for the nested array as well.
			ArrayConfShopItem_SubConditionTypeSerializer.LuaWrite(o, d.subConditionTypes);
			o.Write(d.weight);
		}
		public ConfigFieldInfo[] Fields
		{
			get { return null; }
		}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfShopItem.WeightConditionType)o);
		}
		public static ConfShopItem.WeightConditionType Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfShopItem.WeightConditionType d = new ConfShopItem.WeightConditionType ();
			d.subConditionTypes = ArrayConfShopItem_SubConditionTypeSerializer.Read(o);
			d.weight = o.ReadInt32 ();
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopItem.WeightConditionType d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			ArrayConfShopItem_SubConditionTypeSerializer.Write(o, d.subConditionTypes);
			o.Write(d.weight);
		}
	}
}
