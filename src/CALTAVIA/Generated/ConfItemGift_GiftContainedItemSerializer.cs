/*
 * Serializes one gift content entry as a presence flag, the nested bonus through
 * ConfBonusSerializer, then id and weight as Int32. Read mirrors Write and yields null on a false
 * flag. LuaWrite differs from Write only in calling ConfBonusSerializer.LuaWrite for the bonus.
 */
namespace CALTAVIA.Generated
{
	using System.IO;

	public class ConfItemGift_GiftContainedItemSerializer : IConfigSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ConfItemGift.GiftContainedItem d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			ConfBonusSerializer.LuaWrite(o, d.bonus);
			o.Write(d.id);
			o.Write(d.weight);
		}
		
		public ConfigFieldInfo[] Fields
		{
			get {return null;}
		}
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemGift.GiftContainedItem)o);
		}
		
		public static ConfItemGift.GiftContainedItem Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemGift.GiftContainedItem d =new ConfItemGift.GiftContainedItem();
			// The bonus is read first, so id and weight start after however many bytes
			// ConfBonusSerializer consumes rather than at a fixed offset.
			d.bonus = ConfBonusSerializer.Read(o);
			d.id = o.ReadInt32();
			d.weight = o.ReadInt32();
			return d;
		}
		
		public static void Write(System.IO.BinaryWriter o, ConfItemGift.GiftContainedItem d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			ConfBonusSerializer.Write(o, d.bonus);
			o.Write(d.id);
			o.Write(d.weight);
		}
	}
}
