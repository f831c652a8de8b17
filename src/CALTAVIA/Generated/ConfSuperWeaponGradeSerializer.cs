namespace CALTAVIA.Generated
{
	public class ConfSuperWeaponGradeSerializer
	{
#if UNITY_EDITOR && !LUA_ON
		public static ConfSuperWeaponGrade Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfSuperWeaponGrade();
			d.costs = ArrayConfCostSerializer.Read(o);
			d.gift_desc = StringSerializer.Read(o);
			d.gifts = ArrayConfCommonAttrSetPackSerializer.Read(o);
			d.gifts_show_in_basic = o.ReadBoolean();
			d.id = o.ReadInt32();
			d.increase_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			return d;
		}
#endif
		public static void LuaWrite(System.IO.BinaryWriter o, ConfSuperWeaponGrade d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCostSerializer.LuaWrite(o, d.costs);
			StringSerializer.LuaWrite(o, d.gift_desc);
			ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.gifts);
			o.Write(d.gifts_show_in_basic);
			o.Write(d.id);
			ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.increase_attrs);
		}
	}
}
