namespace CALTAVIA.Generated
{
	public class ConfSurpriseShopConstSerializer
	{
#if UNITY_EDITOR && !LUA_ON
		public static ConfSurpriseShopConst Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfSurpriseShopConst();
			d.duration_time = o.ReadInt32();
			d.groups = ArrayConfSurpriseShopConst_ShopGroupSerializer.Read(o);
			d.id = o.ReadInt32();
			d.max_ocurred_perday = o.ReadInt32();
			d.open_module = (ModuleName)o.ReadInt32();
			d.probability = o.ReadInt32();
			d.type = (SurpriseShopType)o.ReadInt32();
			return d;
		}
#endif
		public static void LuaWrite(System.IO.BinaryWriter o, ConfSurpriseShopConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.duration_time);
			ArrayConfSurpriseShopConst_ShopGroupSerializer.LuaWrite(o, d.groups);
			o.Write(d.id);
			o.Write(d.max_ocurred_perday);
			o.Write((int)d.open_module);
			o.Write(d.probability);
			o.Write((int)d.type);
		}
	}
	public class ConfSurpriseShopConst_ShopGroupSerializer
	{
#if UNITY_EDITOR && !LUA_ON
		public static ConfSurpriseShopConst.ShopGroup Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfSurpriseShopConst.ShopGroup();
			d.group_count = o.ReadInt32();
			d.group_id = o.ReadInt32();
			return d;
		}
#endif
		public static void LuaWrite(System.IO.BinaryWriter o, ConfSurpriseShopConst.ShopGroup d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.group_count);
			o.Write(d.group_id);
		}
	}
}
