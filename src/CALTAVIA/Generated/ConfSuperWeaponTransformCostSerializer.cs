namespace CALTAVIA.Generated
{
	public class ConfSuperWeaponTransformCostSerializer
	{
#if UNITY_EDITOR && !LUA_ON
		public static ConfSuperWeaponTransformCost Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfSuperWeaponTransformCost();
			d.costs = ArrayConfCostSerializer.Read(o);
			d.quality = o.ReadInt32();
			return d;
		}
#endif
		public static void LuaWrite(System.IO.BinaryWriter o, ConfSuperWeaponTransformCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCostSerializer.LuaWrite(o, d.costs);
			o.Write(d.quality);
		}
	}
}
