using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfServerBattleConstSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfServerBattleConst d)
		{
			#if !UNITY_EDITOR && UNITY_IOS
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.attribute_set_per_world_boss_level);
			o.Write (d.attribute_value_per_world_boss_level);
			o.Write (d.challenge_count_shop_hide_id);
			TimeRangeSerializer.LuaWrite(o, d.challenge_time);
			o.Write (d.days_of_week);
			o.Write (d.dungeon_id);
			o.Write (d.free_challenge_count);
			o.Write (d.mail_id);
			o.Write (d.number_of_entries);
			o.Write (d.number_of_opponents);
			o.Write (d.open_server_day);
			ArrayConfBonusSerializer.LuaWrite(o, d.whole_server_lose_awards);
			ArrayConfBonusSerializer.LuaWrite(o, d.whole_server_win_awards);
			#endif
		}
		
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			 Write (writer, (ConfServerBattleConst)o);
		}
		
		public static ConfServerBattleConst Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new ConfServerBattleConst();
			d.attribute_set_per_world_boss_level = o.ReadInt32();
			d.attribute_value_per_world_boss_level = o.ReadInt32();
			d.challenge_count_shop_hide_id = o.ReadInt32();
			d.challenge_time = TimeRangeSerializer.Read(o);
			d.days_of_week = o.ReadInt32();
			d.dungeon_id = o.ReadInt32();
			d.free_challenge_count = o.ReadInt32();
			d.mail_id = o.ReadInt32();
			d.number_of_entries = o.ReadInt32();
			d.number_of_opponents = o.ReadInt32();
			d.open_server_day = o.ReadInt32();
			d.whole_server_lose_awards = ArrayConfBonusSerializer.Read(o);
			d.whole_server_win_awards = ArrayConfBonusSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfServerBattleConst d)
		{
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.attribute_set_per_world_boss_level);
			o.Write (d.attribute_value_per_world_boss_level);
			o.Write (d.challenge_count_shop_hide_id);
			TimeRangeSerializer.Write(o, d.challenge_time);
			o.Write (d.days_of_week);
			o.Write (d.dungeon_id);
			o.Write (d.free_challenge_count);
			o.Write (d.mail_id);
			o.Write (d.number_of_entries);
			o.Write (d.number_of_opponents);
			o.Write (d.open_server_day);
			ArrayConfBonusSerializer.Write(o, d.whole_server_lose_awards);
			ArrayConfBonusSerializer.Write(o, d.whole_server_win_awards);
		}
	}
}
