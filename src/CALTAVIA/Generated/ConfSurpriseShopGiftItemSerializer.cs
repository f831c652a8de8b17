namespace CALTAVIA.Generated
{
	public class ConfSurpriseShopGiftItemSerializer
	{
#if UNITY_EDITOR && !LUA_ON
		public static ConfSurpriseShopGiftItem Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfSurpriseShopGiftItem();
			d.bonus = ArrayConfBonusSerializer.Read(o);
			d.buy_cost = ConfCostSerializer.Read(o);
			d.buy_price = o.ReadInt32();
			d.cash_gift = o.ReadInt32();
			d.conditions = ArrayConfSurpriseShopGiftItem_ShowConditionSerializer.Read(o);
			d.gift_name = StringSerializer.Read(o);
			d.group_id = o.ReadInt32();
			d.id = o.ReadInt32();
			d.weight = o.ReadInt32();
			return d;
		}
#endif
		public static void LuaWrite(System.IO.BinaryWriter o, ConfSurpriseShopGiftItem d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.LuaWrite(o, d.bonus);
			ConfCostSerializer.LuaWrite(o, d.buy_cost);
			o.Write(d.buy_price);
			o.Write(d.cash_gift);
			ArrayConfSurpriseShopGiftItem_ShowConditionSerializer.LuaWrite(o, d.conditions);
			StringSerializer.LuaWrite(o, d.gift_name);
			o.Write(d.group_id);
			o.Write(d.id);
			o.Write(d.weight);
		}
	}
	public class ConfSurpriseShopGiftItem_ShowConditionSerializer
	{
#if UNITY_EDITOR && !LUA_ON
		public static ConfSurpriseShopGiftItem.ShowCondition Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfSurpriseShopGiftItem.ShowCondition();
			d.max = o.ReadInt32();
			d.min = o.ReadInt32();
			d.show_type = (SurpriseShopType)o.ReadInt32();
			return d;
		}
#endif
		public static void LuaWrite(System.IO.BinaryWriter o, ConfSurpriseShopGiftItem.ShowCondition d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.max);
			o.Write(d.min);
			o.Write((int)d.show_type);
		}
	}
}
