/*
 * Serializes ConfItemGiftGuaranteed records in the same flag-then-fields form as the other item
 * serializers. Write and Read form the round-trip pair, and LuaWrite writes the same thirty-two
 * fields in the same order, using Lua encoders for strings, arrays and the nested batch stop
 * condition. Two fields are not stored natively. intervalTime is reduced to whole seconds as an
 * Int64. stationaryOpentime passes through TimeUtil, and the reader relies on CTimeToDate undoing
 * DateToCTime.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemGiftGuaranteedSerializer : IConfigSerializer
    {
        /// <summary>
        /// Writes in Write's order. The nested condition, the contained item array, strings and the
        /// id array go through their LuaWrite variants, and the two time fields are converted
        /// exactly as in Write.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfItemGiftGuaranteed d)
        {
            o.Write(d != null);
            if (d == null) return;
            // Nested records lead the layout, so the Lua encoders for the stop condition and the
            // item list decide where desc1 begins.
            ConfItemGift_BatchStopConditionSerializer.LuaWrite(o, d.batch_stop_condition);
            ArrayConfItemGift_GiftContainedItemSerializer.LuaWrite(o, d.contained_items);
            StringSerializer.LuaWrite(o, (String)d.desc1);
            StringSerializer.LuaWrite(o, (String)d.desc2);
            StringSerializer.LuaWrite(o, (String)d.desc3);
            StringSerializer.LuaWrite(o, (String)d.desc4);
            o.Write((Int32)d.dungeonId);
            // The gift kind is stored as its Int32 value through a ConfItemGift.GiftType cast, the
            // same way jump_type and type are stored.
            o.Write((Int32)(ConfItemGift.GiftType)d.gift_type);
            o.Write((Int32)d.guarantee_count);
            o.Write((Int32)d.guarantee_item_index);
            StringSerializer.LuaWrite(o, (String)d.icon_footnote_path);
            StringSerializer.LuaWrite(o, (String)d.icon_frame_path);
            StringSerializer.LuaWrite(o, (String)d.icon_path);
            o.Write((Int32)d.id);
            // Ticks divided by 10,000,000 gives whole seconds. For example, 90.5 s is 905,000,000
            // ticks and is written as 90, so the part below a second is dropped and the reader
            // restores 90 s.
            o.Write(d.intervalTime.Ticks / 10000000L); // TimeSpan
            o.Write((Boolean)d.isRecommend);
            o.Write((Boolean)d.isShowMaxNum);
            o.Write((Int32)(ConfObtainWay.WayType)d.jump_type);
            StringSerializer.LuaWrite(o, (String)d.name);
            ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
            o.Write((Int32)d.pile_limit);
            o.Write((Int32)d.quality);
            o.Write((Int32)d.recommend_batch_count);
            o.Write((Int32)d.req_level);
            o.Write((Int32)d.req_vip_level);
            o.Write((Int32)d.roleLevel);
            o.Write((Int32)d.serviceOpenDay);
            o.Write((Boolean)d.shieldPreview);
            o.Write((Boolean)d.show_on_dungeon_first_complete);
            // The date goes out as whatever TimeUtil.DateToCTime returns, and Read takes it back
            // with ReadInt64 and TimeUtil.CTimeToDate.
            o.Write(TimeUtil.DateToCTime(d.stationaryOpentime));
            o.Write((Int32)(ConfItem.Type)d.type);
            StringSerializer.LuaWrite(o, (String)d.use_btn_desc);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemGiftGuaranteed)o); }
        public static ConfItemGiftGuaranteed Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfItemGiftGuaranteed d = new ConfItemGiftGuaranteed();
            // The condition object comes first and is decoded by its own serializer, which must
            // leave the reader at the start of contained_items.
            d.batch_stop_condition = ConfItemGift_BatchStopConditionSerializer.Read(o);
            d.contained_items = ArrayConfItemGift_GiftContainedItemSerializer.Read(o);
            d.desc1 = (String)StringSerializer.Read(o);
            d.desc2 = (String)StringSerializer.Read(o);
            d.desc3 = (String)StringSerializer.Read(o);
            d.desc4 = (String)StringSerializer.Read(o);
            d.dungeonId = (Int32)o.ReadInt32();
            d.gift_type = (ConfItemGift.GiftType)(Int32)o.ReadInt32();
            d.guarantee_count = (Int32)o.ReadInt32();
            // Both guarantee fields are stored as they are, and any relation between
            // guarantee_item_index and the contained_items array is left to the code that uses
            // them.
            d.guarantee_item_index = (Int32)o.ReadInt32();
            d.icon_footnote_path = (String)StringSerializer.Read(o);
            d.icon_frame_path = (String)StringSerializer.Read(o);
            d.icon_path = (String)StringSerializer.Read(o);
            d.id = (Int32)o.ReadInt32();
            // Seconds times 10,000,000 restores ticks: a stored 90 becomes 900,000,000 ticks, that
            // is 90 seconds, wrapped in a SerializableTimeSpan.
            d.intervalTime = new SerializableTimeSpan(o.ReadInt64() * 10000000L); // TimeSpan
            d.isRecommend = (Boolean)o.ReadBoolean();
            d.isShowMaxNum = (Boolean)o.ReadBoolean();
            d.jump_type = (ConfObtainWay.WayType)(Int32)o.ReadInt32();
            d.name = (String)StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = (Int32)o.ReadInt32();
            d.quality = (Int32)o.ReadInt32();
            d.recommend_batch_count = (Int32)o.ReadInt32();
            d.req_level = (Int32)o.ReadInt32();
            d.req_vip_level = (Int32)o.ReadInt32();
            d.roleLevel = (Int32)o.ReadInt32();
            d.serviceOpenDay = (Int32)o.ReadInt32();
            d.shieldPreview = (Boolean)o.ReadBoolean();
            d.show_on_dungeon_first_complete = (Boolean)o.ReadBoolean();
            // This is the counterpart of DateToCTime in both writers, and the eight bytes are read
            // as an Int64 before conversion.
            d.stationaryOpentime = TimeUtil.CTimeToDate(o.ReadInt64());
            d.type = (ConfItem.Type)(Int32)o.ReadInt32();
            d.use_btn_desc = (String)StringSerializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemGiftGuaranteed d)
        {
            // Null becomes a single false byte, which Read turns back into null.
            o.Write(d != null);
            if (d == null) return;
            ConfItemGift_BatchStopConditionSerializer.Write(o, d.batch_stop_condition);
            ArrayConfItemGift_GiftContainedItemSerializer.Write(o, d.contained_items);
            StringSerializer.Write(o, (String)d.desc1);
            StringSerializer.Write(o, (String)d.desc2);
            StringSerializer.Write(o, (String)d.desc3);
            StringSerializer.Write(o, (String)d.desc4);
            o.Write((Int32)d.dungeonId);
            o.Write((Int32)(ConfItemGift.GiftType)d.gift_type);
            o.Write((Int32)d.guarantee_count);
            o.Write((Int32)d.guarantee_item_index);
            StringSerializer.Write(o, (String)d.icon_footnote_path);
            StringSerializer.Write(o, (String)d.icon_frame_path);
            StringSerializer.Write(o, (String)d.icon_path);
            o.Write((Int32)d.id);
            // This has the same whole-second truncation as LuaWrite. A negative interval of -1.5 s
            // is -15,000,000 ticks and becomes -1, because integer division rounds toward zero.
            o.Write(d.intervalTime.Ticks / 10000000L); // TimeSpan
            o.Write((Boolean)d.isRecommend);
            o.Write((Boolean)d.isShowMaxNum);
            o.Write((Int32)(ConfObtainWay.WayType)d.jump_type);
            StringSerializer.Write(o, (String)d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write((Int32)d.pile_limit);
            o.Write((Int32)d.quality);
            o.Write((Int32)d.recommend_batch_count);
            o.Write((Int32)d.req_level);
            o.Write((Int32)d.req_vip_level);
            o.Write((Int32)d.roleLevel);
            o.Write((Int32)d.serviceOpenDay);
            o.Write((Boolean)d.shieldPreview);
            o.Write((Boolean)d.show_on_dungeon_first_complete);
            o.Write(TimeUtil.DateToCTime(d.stationaryOpentime));
            o.Write((Int32)(ConfItem.Type)d.type);
            StringSerializer.Write(o, (String)d.use_btn_desc);
        }
    }
}
