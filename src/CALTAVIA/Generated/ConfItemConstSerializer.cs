/*
 * Reads and writes a ConfItemConst record. The record is a presence flag, eight Int32 values, then
 * a window-id array handled by ArrayWindowIDSerializer, in an order that Read and Write share. The
 * interface members cast and forward to the static methods, and Fields returns null.
 */
using System.IO;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemConst)o);
		}
		
		public static ConfItemConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemConst();
			// For a non-null record, the flag and the eight ints take 1 + 8 × 4 = 33 bytes before
			// the array begins, so Read depends on that exact sequence.
			d.add_coin_item_shop_id = o.ReadInt32();
			d.add_spirit_item_shop_id = o.ReadInt32();
			d.add_stamina_item_shop_id = o.ReadInt32();
			d.bounty_mission_refresh_item_id = o.ReadInt32();
			d.bounty_mission_refresh_item_num = o.ReadInt32();
			d.hero_frag_star_hint_threshold = o.ReadInt32();
			d.maxRecommendUseCount = o.ReadInt32();
			d.recommendDuration = o.ReadInt32();
			// The window-id array is the last field, matching its position at the end of Write.
			d.recommend_window_ids = ArrayWindowIDSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.add_coin_item_shop_id);
			o.Write(d.add_spirit_item_shop_id);
			o.Write(d.add_stamina_item_shop_id);
			o.Write(d.bounty_mission_refresh_item_id);
			o.Write(d.bounty_mission_refresh_item_num);
			o.Write(d.hero_frag_star_hint_threshold);
			o.Write(d.maxRecommendUseCount);
			o.Write(d.recommendDuration);
			ArrayWindowIDSerializer.Write(o, d.recommend_window_ids);
		}

	}

}
