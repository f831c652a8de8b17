/*
 * Serializes one price-growth step as a presence flag followed by count and price as Int32 values;
 * Read consumes them in the same order, and LuaWrite writes the same bytes as Write.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfShopItem_GrowPriceSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfShopItem.GrowPrice d)
		{
			// A non-null entry occupies 1 + 4 + 4 = 9 bytes; null occupies only the false byte.
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.count);
			o.Write(d.price);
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
			Write(writer, (ConfShopItem.GrowPrice)o);
		}
		public static ConfShopItem.GrowPrice Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfShopItem.GrowPrice d = new ConfShopItem.GrowPrice ();
			d.count = o.ReadInt32 ();
			d.price = o.ReadInt32 ();
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopItem.GrowPrice d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.count);
			o.Write(d.price);
		}
	}
}
