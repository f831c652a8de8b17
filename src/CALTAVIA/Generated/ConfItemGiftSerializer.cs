/*
 * Converts ConfItemGift records to and from a binary stream, starting each record with a one-byte
 * presence flag so a null record is a lone false byte. Write and LuaWrite emit the fields in the
 * same order and hand nested conditions, contained items, strings and int arrays to their own
 * serializers. Read consumes exactly the sequence Write produces, so any change to one member's
 * field order must be made in all three. The IConfigSerializer members only forward untyped calls
 * to the static Read and Write.
 */
namespace CALTAVIA.Generated
{
	using System;
	using System.IO;

	public class ConfItemGiftSerializer : IConfigSerializer
	{
		/// <summary>
		/// Writes the same flag and field order as Write but sends nested values through the
		/// LuaWrite variants of the element serializers, so its bytes match Write only as far as
		/// those variants do.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ConfItemGift d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			ConfItemGift_BatchStopConditionSerializer.LuaWrite(o, d.batch_stop_condition);
			ArrayConfItemGift_GiftContainedItemSerializer.LuaWrite(o, d.contained_items);
			StringSerializer.LuaWrite(o, d.desc1);
			StringSerializer.LuaWrite(o, d.desc2);
			StringSerializer.LuaWrite(o, d.desc3);
			StringSerializer.LuaWrite(o, d.desc4);
			o.Write(d.dungeonId);
			// Enum fields travel as their Int32 value, and Read casts the number straight back
			// without checking, so a value with no named member still loads.
			o.Write((Int32)d.gift_type);
			StringSerializer.LuaWrite(o, d.icon_footnote_path);
			StringSerializer.LuaWrite(o, d.icon_frame_path);
			StringSerializer.LuaWrite(o, d.icon_path);
			o.Write(d.id);
			// Divides the tick count by 10,000,000, the number of 100 ns ticks in a second as in
			// TimeSpan, so only whole units survive: 907,000,000 ticks are stored as 90 and read
			// back as 900,000,000.
			o.Write(d.intervalTime.Ticks/10000000);
			o.Write(d.isRecommend);
			o.Write(d.isShowMaxNum);
			o.Write((Int32)d.jump_type);
			StringSerializer.LuaWrite(o, d.name);
			ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.recommend_batch_count);
			o.Write(d.req_level);
			o.Write(d.req_vip_level);
			o.Write(d.roleLevel);
			o.Write(d.serviceOpenDay);
			o.Write(d.shieldPreview);
			o.Write(d.show_on_dungeon_first_complete);
			// Read takes this value back with ReadInt64 and TimeUtil.CTimeToDate, so the result of
			// DateToCTime has to stay an eight-byte integer or every later field would be misread.
			o.Write(TimeUtil.DateToCTime(d.stationaryOpentime));
			o.Write((Int32)d.type);
			StringSerializer.LuaWrite(o, d.use_btn_desc);
		}
		
		/// <summary>
		/// Always returns null for this type.
		/// </summary>
		public ConfigFieldInfo[] Fields
		{
			get {return null;}
		}
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		/// <summary>
		/// The cast throws InvalidCastException for any object that is not a ConfItemGift, while a
		/// null reference passes the cast and is written as the single false flag.
		/// </summary>
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemGift)o);
		}
		
		/// <summary>
		/// A false flag returns null without consuming more bytes; otherwise a new record is filled
		/// field by field in Write's order, and a stream that ends early makes the reader throw
		/// partway, so no partial record is returned.
		/// </summary>
		public static ConfItemGift Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemGift d =new ConfItemGift();
			d.batch_stop_condition = ConfItemGift_BatchStopConditionSerializer.Read(o);
			d.contained_items = ArrayConfItemGift_GiftContainedItemSerializer.Read(o);
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			d.dungeonId = o.ReadInt32();
			d.gift_type = (ConfItemGift.GiftType)o.ReadInt32();
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			// Multiplies back by 10,000,000 to undo the division in Write, so a stored 90 becomes
			// 900,000,000 ticks.
			d.intervalTime = new SerializableTimeSpan(o.ReadInt64()*10000000);
			d.isRecommend = o.ReadBoolean();
			d.isShowMaxNum = o.ReadBoolean();
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.quality = o.ReadInt32();
			d.recommend_batch_count = o.ReadInt32();
			d.req_level = o.ReadInt32();
			d.req_vip_level = o.ReadInt32();
			d.roleLevel = o.ReadInt32();
			d.serviceOpenDay = o.ReadInt32();
			d.shieldPreview = o.ReadBoolean();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			d.stationaryOpentime = TimeUtil.CTimeToDate(o.ReadInt64());
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			return d;
		}
		
		/// <summary>
		/// Emits true and then every field, or a lone false for null; this sequence is the format
		/// Read expects, so adding, removing or reordering a field needs the same edit in Read and
		/// LuaWrite.
		/// </summary>
		public static void Write(System.IO.BinaryWriter o, ConfItemGift d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			ConfItemGift_BatchStopConditionSerializer.Write(o, d.batch_stop_condition);
			ArrayConfItemGift_GiftContainedItemSerializer.Write(o, d.contained_items);
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			o.Write(d.dungeonId);
			o.Write((Int32)d.gift_type);
			StringSerializer.Write(o, d.icon_footnote_path);
			StringSerializer.Write(o, d.icon_frame_path);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			o.Write(d.intervalTime.Ticks/10000000);
			o.Write(d.isRecommend);
			o.Write(d.isShowMaxNum);
			o.Write((Int32)d.jump_type);
			StringSerializer.Write(o, d.name);
			ArrayInt32Serializer.Write(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.recommend_batch_count);
			o.Write(d.req_level);
			o.Write(d.req_vip_level);
			o.Write(d.roleLevel);
			o.Write(d.serviceOpenDay);
			o.Write(d.shieldPreview);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write(TimeUtil.DateToCTime(d.stationaryOpentime));
			o.Write((Int32)d.type);
			StringSerializer.Write(o, d.use_btn_desc);
		}
	}
}
