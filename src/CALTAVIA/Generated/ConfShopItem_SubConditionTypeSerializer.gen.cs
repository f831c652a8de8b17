/*
 * Serializes a sub-condition as a presence flag, maxValue, minValue and the condition type as an
 * Int32. It is reached through the array serializer that the weight-condition serializer calls.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfShopItem_SubConditionTypeSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfShopItem.SubConditionType d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.maxValue);
			o.Write(d.minValue);
			o.Write( (int)d.shop_condition_type);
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
			Write(writer, (ConfShopItem.SubConditionType)o);
		}
		public static ConfShopItem.SubConditionType Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfShopItem.SubConditionType d = new ConfShopItem.SubConditionType ();
			d.maxValue = o.ReadInt32 ();
			d.minValue = o.ReadInt32 ();
			// The raw Int32 is cast without checking, so an unknown number still yields a
			// ShopConditionType value.
			d.shop_condition_type = (ConfShopItem.ShopConditionType)o.ReadInt32 ();
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopItem.SubConditionType d)
		{
			// A non-null entry takes 13 bytes: one flag plus three Int32 values.
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.maxValue);
			o.Write(d.minValue);
			o.Write( (int)d.shop_condition_type);
		}
	}
}
