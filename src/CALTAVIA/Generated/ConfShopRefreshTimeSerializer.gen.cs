/*
 * Serializes a ConfShopRefreshTime record as a presence flag, then an array of per-shop
 * auto-refresh entries, then the reset time as a string, with each part delegated to its own
 * serializer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfShopRefreshTimeSerializer : IConfigSerializer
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
			Write(writer, (ConfShopRefreshTime)o);
		}
		public static ConfShopRefreshTime Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfShopRefreshTime d = new ConfShopRefreshTime ();
			d.auto_refresh_shops = ArrayConfShopRefreshTime_ShopAutoRefreshSerializer.Read(o);
			// This string is read only after the array serializer has consumed every auto-refresh
			// entry, so both sides must agree on the array's contents.
			d.refresh_count_reset_time = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopRefreshTime d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			ArrayConfShopRefreshTime_ShopAutoRefreshSerializer.Write(o, d.auto_refresh_shops);
			StringSerializer.Write(o, d.refresh_count_reset_time);
		}
	}
}
