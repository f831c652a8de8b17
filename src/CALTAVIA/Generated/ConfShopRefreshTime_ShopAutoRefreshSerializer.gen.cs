/*
 * Serializes one shop auto-refresh entry as a presence flag, then the shop type as an Int32, then
 * an array of time strings handed to the string-array serializer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfShopRefreshTime_ShopAutoRefreshSerializer : IConfigSerializer
	{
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
			Write(writer, (ConfShopRefreshTime.ShopAutoRefresh)o);
		}
		public static ConfShopRefreshTime.ShopAutoRefresh Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfShopRefreshTime.ShopAutoRefresh d = new ConfShopRefreshTime.ShopAutoRefresh ();
			// The Int32 becomes a ShopType with no range check, so an unknown number still yields
			// a value.
			d.shop_type = (ConfShopConst.ShopType)o.ReadInt32 ();
			d.times = ArrayStringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopRefreshTime.ShopAutoRefresh d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write( (int)d.shop_type);
			ArrayStringSerializer.Write(o, d.times);
		}
	}
}
