/*
 * Serializes one buy-limit condition as a presence flag and three Int32 values: the condition type
 * as its enum number, then key, then value. LuaWrite and Write emit identical bytes because no
 * nested serializer is involved.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfShopItem_BuyLimitConditionSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfShopItem.BuyLimitCondition d)
		{
			// Worked size: a non-null condition takes 1 + 4 + 4 + 4 = 13 bytes, and a null one
			// takes just 1.
			o.Write(d != null);
			if (d == null)
				return;
			o.Write( (int)d.buy_limit_condition_type);
			o.Write(d.key);
			o.Write(d.value);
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
			Write(writer, (ConfShopItem.BuyLimitCondition)o);
		}
		public static ConfShopItem.BuyLimitCondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfShopItem.BuyLimitCondition d = new ConfShopItem.BuyLimitCondition ();
			d.buy_limit_condition_type = (ConfShopItem.ShopBuyLimitConditionType)o.ReadInt32 ();
			d.key = o.ReadInt32 ();
			d.value = o.ReadInt32 ();
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopItem.BuyLimitCondition d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write( (int)d.buy_limit_condition_type);
			o.Write(d.key);
			o.Write(d.value);
		}
	}
}
