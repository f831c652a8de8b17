/*
 * Holds one role's status as public fields and moves them to and from an OctetsStream, one named
 * field at a time. MarshalField and UnmarshalField each take a field name, compare it against a
 * fixed set of string literals, handle the matching field, and return true. They return false when
 * no literal matches. Scalar fields go through typed marshal and unmarshal_* calls, and nested
 * objects go through the generic marshal and unmarshal. Lists and dictionaries are sent as a
 * compact_uint32 count followed by their elements. AppendTo walks the fields in declaration order
 * and writes them into a brace-delimited text dump.
 */
using System.Collections.Generic;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
/// <summary>
/// The string literals in MarshalField and UnmarshalField are what name a field to the stream, not
/// the C# identifiers. Renaming an identifier alone changes nothing on the wire. Changing a literal
/// in one method but not the other leaves that name handled in only one direction.
/// </summary>
public class GRoleStatus : LANRAREL.Common.MarshalData
{
	/// <summary>
	/// Every numeric field starts at zero, and every reference field below starts as a new empty
	/// object or collection. A freshly built instance therefore has no null fields until code
	/// assigns one.
	/// </summary>
	public int level = 0;
	public int daily_first_login_level = 0;
	/// <summary>
	/// The declared width of each field picks the marshal overload. For example, exp and money are
	/// long and are read back with unmarshal_long, while level is int and is read with
	/// unmarshal_int. The matching branch in UnmarshalField must use the same width for each name.
	/// </summary>
	public long exp = 0;
	public long money = 0;
	public int status = 0;
	public int spirit = 0;
	public int chat_energy = 0;
	public int stamina = 0;
	/// <summary>
	/// This is the only Octets field. On read it is assigned whatever unmarshal_Octets returns,
	/// rather than being filled through the current reference.
	/// </summary>
	public LANRAREL.Common.Octets tutorial = new LANRAREL.Common.Octets();
	public int career = 0;
	/// <summary>
	/// This is the only byte field. It is read with unmarshal_byte, and AppendTo prints it as a
	/// number, so a value of 1 appears as "sex:1".
	/// </summary>
	public byte sex = 0;
	public long fightpower = 0;
	public int fraction = 0;
	public long historical_max_fightpower = 0;
	public int arena_money = 0;
	public int honour_point = 0;
	public int gem_coin = 0;
	public int battle_chance_count = 0;
	public int battle_refresh_chance_count = 0;
	public int mysterious_money = 0;
	public int stock_fund_money = 0;
	public int summon_coin = 0;
	public int eidolon_activition_coin = 0;
	public int tower_money = 0;
	public int activity_point = 0;
	public int achievement_point = 0;
	public int bounty_mission_money = 0;
	public long last_update_spirit_time = 0;
	public long last_update_stamina_time = 0;
	public long last_update_chat_energy_time = 0;
	public long last_update_skill_point_time = 0;
	public int skill_point = 0;
	/// <summary>
	/// These three fields share the GGemLotteryStatistic type but are separate instances. Each is
	/// marshalled and unmarshalled under its own literal name.
	/// </summary>
	public GGemLotteryStatistic gemLotteryStatistic = new GGemLotteryStatistic();
	public GGemLotteryStatistic equipment_lotter_statistic = new GGemLotteryStatistic();
	public GGemLotteryStatistic petLotteryStatistic = new GGemLotteryStatistic();
	public int rage = 0;
	public int bounty_mission_count = 0;
	public long last_refresh_bounty_mission_time = 0;
	public long last_reset_bounty_mission_time = 0;
	public int free_refresh_bounty_mission_count = 0;
	public int history_arena_rank = 0;
	public int rename_count = 0;
	public long tower_score = 0;
	public long historical_max_tower_score = 0;
	public int tower_difficulty = 0;
	public long last_tower_award_time = 0;
	public int tower_reset_historical_level = 0;
	public long tower_reset_historical_max_fightpower = 0;
	public int tower_reset_count = 0;
	public long tower_reset_time = 0;
	public int bounty_mission_star_count = 0;
	public int tournamentWinCountWithoutClean = 0;
	public int prestige = 0;
	public int fightPower_level = 0;
	public int change_npc_id = 0;
	public int change_card_id = 0;
	public long change_card_item_id = 0;
	public long stop_change_npc_time = 0;
	public long farm_total_second = 0;
	/// <summary>
	/// Element order is kept across a round trip: MarshalField writes the elements by index, and
	/// UnmarshalField adds them back in the order they are read.
	/// </summary>
	public System.Collections.Generic.List<GMonthCard> monthCards = new System.Collections.Generic.List<GMonthCard>();
	/// <summary>
	/// The maps differ in key and value types: int to int here, long to int for the three history
	/// maps, and int to long for chargeGiftLastGetTime. Each map's write loop and read loop must
	/// use the same pair of types, in key-then-value order.
	/// </summary>
	public System.Collections.Generic.Dictionary<int, int> chargeGiftCountMap = new System.Collections.Generic.Dictionary<int, int>();
	public System.Collections.Generic.Dictionary<int, int> chargeNormalCountMap = new System.Collections.Generic.Dictionary<int, int>();
	public System.Collections.Generic.Dictionary<long, int> chargeAmountHistoryMap = new System.Collections.Generic.Dictionary<long, int>();
	public System.Collections.Generic.Dictionary<long, int> chargeGiftHistoryMap = new System.Collections.Generic.Dictionary<long, int>();
	public System.Collections.Generic.Dictionary<long, int> taskBuyHistoryMap = new System.Collections.Generic.Dictionary<long, int>();
	/// <summary>
	/// This is a plain int list. It uses the same count-then-elements scheme as monthCards, but
	/// each element is written and read as an int.
	/// </summary>
	public System.Collections.Generic.List<int> todayMonthCardGetIds = new System.Collections.Generic.List<int>();
	public System.Collections.Generic.Dictionary<int, long> chargeGiftLastGetTime = new System.Collections.Generic.Dictionary<int, long>();
	public System.Collections.Generic.Dictionary<int, int> chargeDailyCountMap = new System.Collections.Generic.Dictionary<int, int>();
	public int hero_trial_cleanout_count = 0;
	public int hero_trial_cleanout_buy_count = 0;
	public int hero_trial_round_count = 0;
	public int hero_trial_level_id = 0;
	public int card_exchange_count = 0;
	/// <summary>
	/// This is an int-to-int map serialized like chargeGiftCountMap. It sits among scalar fields,
	/// so its branch lies between the hero_trial and charge_id branches in every method.
	/// </summary>
	public System.Collections.Generic.Dictionary<int, int> cardSystemExchangeCount = new System.Collections.Generic.Dictionary<int, int>();
	public int charge_id = 0;
	public long charge_id_time = 0;
	public int charge_point = 0;
	public int feature_point = 0;
	public int friend_max_count = 0;
	public int farm_help_friends_count = 0;
	/// <summary>
	/// This is the last list field, an int list handled like todayMonthCardGetIds in all three
	/// methods.
	/// </summary>
	public System.Collections.Generic.List<int> access_control_awards = new System.Collections.Generic.List<int>();
	public int hero_fashion_id = 0;
	public int hero_fashion_level = 0;
	public long feature_id = 0;
	public long dailyUpdateTime = 0;
	public int super_weapon_money = 0;
	/// <summary>
	/// This is the final field. A new field needs a declaration, a branch in MarshalField, a
	/// matching branch in UnmarshalField, and a line in AppendTo. Without the UnmarshalField
	/// branch, the name written by MarshalField would return false when read.
	/// </summary>
	public int pet_coin = 0;

	/// <summary>
	/// The body is empty because the field initializers have already run when it starts. A new
	/// instance therefore already has zeroed numbers and non-null, empty containers.
	/// </summary>
	public  GRoleStatus()
	{
	}

	/// <summary>
	/// This always returns the constant 3, whatever the field values are. Nothing in this class
	/// reads it.
	/// </summary>
	public override int GetDataType()
	{
		return 3;
	}

	/// <summary>
	/// This writes the single field named by fieldName to __os__ and returns true, or writes
	/// nothing and returns false for a name not listed. Matching uses C# string equality, which is
	/// exact and case-sensitive, so "Level" or "level " returns false. Each branch returns at once,
	/// so at most one field is written per call. The branch order follows the field declarations.
	/// </summary>
	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName=="level") {
			__os__.marshal(level);
			return true;
		}
		if (fieldName=="daily_first_login_level") {
			__os__.marshal(daily_first_login_level);
			return true;
		}
		if (fieldName=="exp") {
			__os__.marshal(exp);
			return true;
		}
		if (fieldName=="money") {
			__os__.marshal(money);
			return true;
		}
		if (fieldName=="status") {
			__os__.marshal(status);
			return true;
		}
		if (fieldName=="spirit") {
			__os__.marshal(spirit);
			return true;
		}
		if (fieldName=="chat_energy") {
			__os__.marshal(chat_energy);
			return true;
		}
		if (fieldName=="stamina") {
			__os__.marshal(stamina);
			return true;
		}
		// The Octets overload of marshal writes tutorial. UnmarshalField reads it back with
		// unmarshal_Octets.
		if (fieldName=="tutorial") {
			__os__.marshal(tutorial);
			return true;
		}
		if (fieldName=="career") {
			__os__.marshal(career);
			return true;
		}
		if (fieldName=="sex") {
			__os__.marshal(sex);
			return true;
		}
		// fightpower is long even though level is int, so it uses the long overload here and
		// unmarshal_long on read.
		if (fieldName=="fightpower") {
			__os__.marshal(fightpower);
			return true;
		}
		if (fieldName=="fraction") {
			__os__.marshal(fraction);
			return true;
		}
		if (fieldName=="historical_max_fightpower") {
			__os__.marshal(historical_max_fightpower);
			return true;
		}
		if (fieldName=="arena_money") {
			__os__.marshal(arena_money);
			return true;
		}
		if (fieldName=="honour_point") {
			__os__.marshal(honour_point);
			return true;
		}
		if (fieldName=="gem_coin") {
			__os__.marshal(gem_coin);
			return true;
		}
		if (fieldName=="battle_chance_count") {
			__os__.marshal(battle_chance_count);
			return true;
		}
		if (fieldName=="battle_refresh_chance_count") {
			__os__.marshal(battle_refresh_chance_count);
			return true;
		}
		if (fieldName=="mysterious_money") {
			__os__.marshal(mysterious_money);
			return true;
		}
		if (fieldName=="stock_fund_money") {
			__os__.marshal(stock_fund_money);
			return true;
		}
		if (fieldName=="summon_coin") {
			__os__.marshal(summon_coin);
			return true;
		}
		if (fieldName=="eidolon_activition_coin") {
			__os__.marshal(eidolon_activition_coin);
			return true;
		}
		if (fieldName=="tower_money") {
			__os__.marshal(tower_money);
			return true;
		}
		if (fieldName=="activity_point") {
			__os__.marshal(activity_point);
			return true;
		}
		if (fieldName=="achievement_point") {
			__os__.marshal(achievement_point);
			return true;
		}
		if (fieldName=="bounty_mission_money") {
			__os__.marshal(bounty_mission_money);
			return true;
		}
		if (fieldName=="last_update_spirit_time") {
			__os__.marshal(last_update_spirit_time);
			return true;
		}
		if (fieldName=="last_update_stamina_time") {
			__os__.marshal(last_update_stamina_time);
			return true;
		}
		if (fieldName=="last_update_chat_energy_time") {
			__os__.marshal(last_update_chat_energy_time);
			return true;
		}
		if (fieldName=="last_update_skill_point_time") {
			__os__.marshal(last_update_skill_point_time);
			return true;
		}
		if (fieldName=="skill_point") {
			__os__.marshal(skill_point);
			return true;
		}
		// Nested objects are handed whole to the generic marshal call. Their own contents are
		// written by that call, not by this class.
		if (fieldName=="gemLotteryStatistic") {
			__os__.marshal(gemLotteryStatistic);
			return true;
		}
		if (fieldName=="equipment_lotter_statistic") {
			__os__.marshal(equipment_lotter_statistic);
			return true;
		}
		if (fieldName=="petLotteryStatistic") {
			__os__.marshal(petLotteryStatistic);
			return true;
		}
		if (fieldName=="rage") {
			__os__.marshal(rage);
			return true;
		}
		if (fieldName=="bounty_mission_count") {
			__os__.marshal(bounty_mission_count);
			return true;
		}
		if (fieldName=="last_refresh_bounty_mission_time") {
			__os__.marshal(last_refresh_bounty_mission_time);
			return true;
		}
		if (fieldName=="last_reset_bounty_mission_time") {
			__os__.marshal(last_reset_bounty_mission_time);
			return true;
		}
		if (fieldName=="free_refresh_bounty_mission_count") {
			__os__.marshal(free_refresh_bounty_mission_count);
			return true;
		}
		if (fieldName=="history_arena_rank") {
			__os__.marshal(history_arena_rank);
			return true;
		}
		if (fieldName=="rename_count") {
			__os__.marshal(rename_count);
			return true;
		}
		if (fieldName=="tower_score") {
			__os__.marshal(tower_score);
			return true;
		}
		if (fieldName=="historical_max_tower_score") {
			__os__.marshal(historical_max_tower_score);
			return true;
		}
		if (fieldName=="tower_difficulty") {
			__os__.marshal(tower_difficulty);
			return true;
		}
		if (fieldName=="last_tower_award_time") {
			__os__.marshal(last_tower_award_time);
			return true;
		}
		if (fieldName=="tower_reset_historical_level") {
			__os__.marshal(tower_reset_historical_level);
			return true;
		}
		if (fieldName=="tower_reset_historical_max_fightpower") {
			__os__.marshal(tower_reset_historical_max_fightpower);
			return true;
		}
		if (fieldName=="tower_reset_count") {
			__os__.marshal(tower_reset_count);
			return true;
		}
		if (fieldName=="tower_reset_time") {
			__os__.marshal(tower_reset_time);
			return true;
		}
		if (fieldName=="bounty_mission_star_count") {
			__os__.marshal(bounty_mission_star_count);
			return true;
		}
		if (fieldName=="tournamentWinCountWithoutClean") {
			__os__.marshal(tournamentWinCountWithoutClean);
			return true;
		}
		if (fieldName=="prestige") {
			__os__.marshal(prestige);
			return true;
		}
		if (fieldName=="fightPower_level") {
			__os__.marshal(fightPower_level);
			return true;
		}
		if (fieldName=="change_npc_id") {
			__os__.marshal(change_npc_id);
			return true;
		}
		if (fieldName=="change_card_id") {
			__os__.marshal(change_card_id);
			return true;
		}
		if (fieldName=="change_card_item_id") {
			__os__.marshal(change_card_item_id);
			return true;
		}
		if (fieldName=="stop_change_npc_time") {
			__os__.marshal(stop_change_npc_time);
			return true;
		}
		if (fieldName=="farm_total_second") {
			__os__.marshal(farm_total_second);
			return true;
		}
		// A list is written as its count through compact_uint32, then each element in index order.
		// A null list is written exactly like an empty one, as a count of 0. The reader cannot
		// tell the two apart and rebuilds either as an empty list.
		if (fieldName=="monthCards") {
			if (monthCards!=null) {
			// The int Count is cast to uint for compact_uint32. Count is never negative, so the
			// cast keeps the value; for example, 3 stays 3.
			__os__.compact_uint32((uint)monthCards.Count);
			for (int i=0;i<monthCards.Count;i++)
			{
				__os__.marshal(monthCards[i]);
			}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		// A map is written as its entry count, then key followed by value for each entry, in the
		// dictionary's enumeration order. For {10:2, 20:1}, that is count 2, then 10, 2, 20, 1, or
		// the two pairs swapped if enumeration yields 20 first. The reader re-adds by key, so pair
		// order does not change the loaded map.
		if (fieldName=="chargeGiftCountMap") {
			if (chargeGiftCountMap!=null) {
				__os__.compact_uint32((uint)chargeGiftCountMap.Count);
				foreach (KeyValuePair<int,int> kvp0 in chargeGiftCountMap)
				{
					int k1 = kvp0.Key;
					__os__.marshal(k1);
					int v1 = kvp0.Value;
					__os__.marshal(v1);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		if (fieldName=="chargeNormalCountMap") {
			if (chargeNormalCountMap!=null) {
				__os__.compact_uint32((uint)chargeNormalCountMap.Count);
				// The same layout is used here: count, then int key and int value per entry. A
				// null map writes only the count 0.
				foreach (KeyValuePair<int,int> kvp0 in chargeNormalCountMap)
				{
					int k1 = kvp0.Key;
					__os__.marshal(k1);
					int v1 = kvp0.Value;
					__os__.marshal(v1);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		// Here the key is a long and the value an int. Each entry is written with the long
		// overload, then the int overload. UnmarshalField reads unmarshal_long, then
		// unmarshal_int, in that same order.
		if (fieldName=="chargeAmountHistoryMap") {
			if (chargeAmountHistoryMap!=null) {
				__os__.compact_uint32((uint)chargeAmountHistoryMap.Count);
				foreach (KeyValuePair<long,int> kvp0 in chargeAmountHistoryMap)
				{
					long k1 = kvp0.Key;
					__os__.marshal(k1);
					int v1 = kvp0.Value;
					__os__.marshal(v1);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		if (fieldName=="chargeGiftHistoryMap") {
			if (chargeGiftHistoryMap!=null) {
				__os__.compact_uint32((uint)chargeGiftHistoryMap.Count);
				foreach (KeyValuePair<long,int> kvp0 in chargeGiftHistoryMap)
				{
					long k1 = kvp0.Key;
					__os__.marshal(k1);
					int v1 = kvp0.Value;
					__os__.marshal(v1);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		// This is another long-key, int-value map, written with the same key-then-value pattern as
		// chargeAmountHistoryMap.
		if (fieldName=="taskBuyHistoryMap") {
			if (taskBuyHistoryMap!=null) {
				__os__.compact_uint32((uint)taskBuyHistoryMap.Count);
				foreach (KeyValuePair<long,int> kvp0 in taskBuyHistoryMap)
				{
					long k1 = kvp0.Key;
					__os__.marshal(k1);
					int v1 = kvp0.Value;
					__os__.marshal(v1);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		// This list is written like monthCards, but each element goes through the int overload. A
		// list of 3 and 7 is written as count 2, then 3, then 7.
		if (fieldName=="todayMonthCardGetIds") {
			if (todayMonthCardGetIds!=null) {
			__os__.compact_uint32((uint)todayMonthCardGetIds.Count);
			for (int i=0;i<todayMonthCardGetIds.Count;i++)
			{
				__os__.marshal(todayMonthCardGetIds[i]);
			}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		// The key and value types are swapped here compared with the history maps. The key is an
		// int and the value a long, so each entry is written int first, then long.
		if (fieldName=="chargeGiftLastGetTime") {
			if (chargeGiftLastGetTime!=null) {
				__os__.compact_uint32((uint)chargeGiftLastGetTime.Count);
				foreach (KeyValuePair<int,long> kvp0 in chargeGiftLastGetTime)
				{
					int k1 = kvp0.Key;
					__os__.marshal(k1);
					long v1 = kvp0.Value;
					__os__.marshal(v1);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		if (fieldName=="chargeDailyCountMap") {
			if (chargeDailyCountMap!=null) {
				__os__.compact_uint32((uint)chargeDailyCountMap.Count);
				foreach (KeyValuePair<int,int> kvp0 in chargeDailyCountMap)
				{
					int k1 = kvp0.Key;
					__os__.marshal(k1);
					int v1 = kvp0.Value;
					__os__.marshal(v1);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		if (fieldName=="hero_trial_cleanout_count") {
			__os__.marshal(hero_trial_cleanout_count);
			return true;
		}
		if (fieldName=="hero_trial_cleanout_buy_count") {
			__os__.marshal(hero_trial_cleanout_buy_count);
			return true;
		}
		if (fieldName=="hero_trial_round_count") {
			__os__.marshal(hero_trial_round_count);
			return true;
		}
		if (fieldName=="hero_trial_level_id") {
			__os__.marshal(hero_trial_level_id);
			return true;
		}
		if (fieldName=="card_exchange_count") {
			__os__.marshal(card_exchange_count);
			return true;
		}
		// This int-to-int map follows the same count-then-pairs layout. A null value is sent as
		// count 0.
		if (fieldName=="cardSystemExchangeCount") {
			if (cardSystemExchangeCount!=null) {
				__os__.compact_uint32((uint)cardSystemExchangeCount.Count);
				foreach (KeyValuePair<int,int> kvp0 in cardSystemExchangeCount)
				{
					int k1 = kvp0.Key;
					__os__.marshal(k1);
					int v1 = kvp0.Value;
					__os__.marshal(v1);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		if (fieldName=="charge_id") {
			__os__.marshal(charge_id);
			return true;
		}
		if (fieldName=="charge_id_time") {
			__os__.marshal(charge_id_time);
			return true;
		}
		if (fieldName=="charge_point") {
			__os__.marshal(charge_point);
			return true;
		}
		if (fieldName=="feature_point") {
			__os__.marshal(feature_point);
			return true;
		}
		if (fieldName=="friend_max_count") {
			__os__.marshal(friend_max_count);
			return true;
		}
		if (fieldName=="farm_help_friends_count") {
			__os__.marshal(farm_help_friends_count);
			return true;
		}
		// This int list uses the same scheme as todayMonthCardGetIds: a count of 0 for null or
		// empty, otherwise the count, then each int.
		if (fieldName=="access_control_awards") {
			if (access_control_awards!=null) {
			__os__.compact_uint32((uint)access_control_awards.Count);
			for (int i=0;i<access_control_awards.Count;i++)
			{
				__os__.marshal(access_control_awards[i]);
			}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		if (fieldName=="hero_fashion_id") {
			__os__.marshal(hero_fashion_id);
			return true;
		}
		if (fieldName=="hero_fashion_level") {
			__os__.marshal(hero_fashion_level);
			return true;
		}
		if (fieldName=="feature_id") {
			__os__.marshal(feature_id);
			return true;
		}
		if (fieldName=="dailyUpdateTime") {
			__os__.marshal(dailyUpdateTime);
			return true;
		}
		if (fieldName=="super_weapon_money") {
			__os__.marshal(super_weapon_money);
			return true;
		}
		if (fieldName=="pet_coin") {
			__os__.marshal(pet_coin);
			return true;
		}
		// This is reached only when no literal matched. Returning false tells the caller that this
		// class did not write anything for that name.
		return false;
	}

	/// <summary>
	/// This reads the single field named by fieldName from __os__ into this instance and returns
	/// true, or reads nothing and returns false for an unknown name. Each branch must read the same
	/// types, in the same order, that the MarshalField branch of that name wrote. For example,
	/// chargeAmountHistoryMap must be read as a count, then a long and an int per entry. Only the
	/// named field changes; every other field keeps its current value.
	/// </summary>
	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName=="level") {
			level = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="daily_first_login_level") {
			daily_first_login_level = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="exp") {
			exp = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="money") {
			money = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="status") {
			status = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="spirit") {
			spirit = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="chat_energy") {
			chat_energy = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="stamina") {
			stamina = __os__.unmarshal_int();
			return true;
		}
		// The field is replaced by the returned Octets. The previous tutorial object is no longer
		// referenced from this instance.
		if (fieldName=="tutorial") {
			tutorial = __os__.unmarshal_Octets();
			return true;
		}
		if (fieldName=="career") {
			career = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="sex") {
			// A byte read matches the single byte field written by MarshalField. Reading it as an
			// int instead would consume a different amount of data.
			sex = __os__.unmarshal_byte();
			return true;
		}
		if (fieldName=="fightpower") {
			fightpower = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="fraction") {
			fraction = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="historical_max_fightpower") {
			historical_max_fightpower = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="arena_money") {
			arena_money = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="honour_point") {
			honour_point = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="gem_coin") {
			gem_coin = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="battle_chance_count") {
			battle_chance_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="battle_refresh_chance_count") {
			battle_refresh_chance_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="mysterious_money") {
			mysterious_money = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="stock_fund_money") {
			stock_fund_money = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="summon_coin") {
			summon_coin = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="eidolon_activition_coin") {
			eidolon_activition_coin = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="tower_money") {
			tower_money = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="activity_point") {
			activity_point = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="achievement_point") {
			achievement_point = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="bounty_mission_money") {
			bounty_mission_money = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="last_update_spirit_time") {
			last_update_spirit_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="last_update_stamina_time") {
			last_update_stamina_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="last_update_chat_energy_time") {
			last_update_chat_energy_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="last_update_skill_point_time") {
			last_update_skill_point_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="skill_point") {
			skill_point = __os__.unmarshal_int();
			return true;
		}
		// The current instance is passed to the generic unmarshal, and its return value, cast back
		// to GGemLotteryStatistic, becomes the field. If the returned object were of another type,
		// the cast would throw InvalidCastException.
		if (fieldName=="gemLotteryStatistic") {
			gemLotteryStatistic = (GGemLotteryStatistic)__os__.unmarshal(gemLotteryStatistic);
			return true;
		}
		if (fieldName=="equipment_lotter_statistic") {
			equipment_lotter_statistic = (GGemLotteryStatistic)__os__.unmarshal(equipment_lotter_statistic);
			return true;
		}
		if (fieldName=="petLotteryStatistic") {
			petLotteryStatistic = (GGemLotteryStatistic)__os__.unmarshal(petLotteryStatistic);
			return true;
		}
		if (fieldName=="rage") {
			rage = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="bounty_mission_count") {
			bounty_mission_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="last_refresh_bounty_mission_time") {
			last_refresh_bounty_mission_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="last_reset_bounty_mission_time") {
			last_reset_bounty_mission_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="free_refresh_bounty_mission_count") {
			free_refresh_bounty_mission_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="history_arena_rank") {
			history_arena_rank = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="rename_count") {
			rename_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="tower_score") {
			tower_score = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="historical_max_tower_score") {
			historical_max_tower_score = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="tower_difficulty") {
			tower_difficulty = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="last_tower_award_time") {
			last_tower_award_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="tower_reset_historical_level") {
			tower_reset_historical_level = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="tower_reset_historical_max_fightpower") {
			tower_reset_historical_max_fightpower = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="tower_reset_count") {
			tower_reset_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="tower_reset_time") {
			tower_reset_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="bounty_mission_star_count") {
			bounty_mission_star_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="tournamentWinCountWithoutClean") {
			tournamentWinCountWithoutClean = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="prestige") {
			prestige = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="fightPower_level") {
			fightPower_level = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="change_npc_id") {
			change_npc_id = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="change_card_id") {
			change_card_id = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="change_card_item_id") {
			change_card_item_id = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="stop_change_npc_time") {
			stop_change_npc_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="farm_total_second") {
			farm_total_second = __os__.unmarshal_long();
			return true;
		}
		// This reads the count, then builds a new list sized to it and fills it. The old list is
		// discarded, not merged into. Each element starts as a new GMonthCard passed to unmarshal,
		// and the returned object is what gets added. A count of 0 gives an empty list, never
		// null.
		if (fieldName=="monthCards") {
			uint monthCardsSize = __os__.uncompact_uint32();
			// The uint count is cast to int to set the list's initial capacity. The loop still
			// adds every element, so the capacity only presizes the list and does not cap it.
			monthCards = new System.Collections.Generic.List<GMonthCard>((int)monthCardsSize);
			for (uint i=0;i<monthCardsSize;i++) {
				GMonthCard m0 = new GMonthCard();
				m0 = (GMonthCard)__os__.unmarshal(m0);
				monthCards.Add(m0);
			}
			return true;
		}
		// A new dictionary replaces the old one, and each pair is read key first, then value.
		// Dictionary.Add throws ArgumentException if the same key appears twice in the stream.
		// Maps written from a Dictionary, whose keys are distinct, carry each key at most once.
		if (fieldName=="chargeGiftCountMap") {
			uint chargeGiftCountMapSize = __os__.uncompact_uint32();
			chargeGiftCountMap = new System.Collections.Generic.Dictionary<int,int>((int)chargeGiftCountMapSize);
			for (uint i=0; i<chargeGiftCountMapSize; i++) {
				int k1 = 0;
				k1 = __os__.unmarshal_int();
				int v1 = 0;
				v1 = __os__.unmarshal_int();
				chargeGiftCountMap.Add(k1, v1);
			}
			return true;
		}
		if (fieldName=="chargeNormalCountMap") {
			uint chargeNormalCountMapSize = __os__.uncompact_uint32();
			chargeNormalCountMap = new System.Collections.Generic.Dictionary<int,int>((int)chargeNormalCountMapSize);
			for (uint i=0; i<chargeNormalCountMapSize; i++) {
				int k1 = 0;
				k1 = __os__.unmarshal_int();
				int v1 = 0;
				v1 = __os__.unmarshal_int();
				chargeNormalCountMap.Add(k1, v1);
			}
			return true;
		}
		// The key is read with unmarshal_long and the value with unmarshal_int, mirroring the
		// long-then-int writes in MarshalField.
		if (fieldName=="chargeAmountHistoryMap") {
			uint chargeAmountHistoryMapSize = __os__.uncompact_uint32();
			chargeAmountHistoryMap = new System.Collections.Generic.Dictionary<long,int>((int)chargeAmountHistoryMapSize);
			for (uint i=0; i<chargeAmountHistoryMapSize; i++) {
				long k1 = 0;
				k1 = __os__.unmarshal_long();
				int v1 = 0;
				v1 = __os__.unmarshal_int();
				chargeAmountHistoryMap.Add(k1, v1);
			}
			return true;
		}
		if (fieldName=="chargeGiftHistoryMap") {
			uint chargeGiftHistoryMapSize = __os__.uncompact_uint32();
			chargeGiftHistoryMap = new System.Collections.Generic.Dictionary<long,int>((int)chargeGiftHistoryMapSize);
			for (uint i=0; i<chargeGiftHistoryMapSize; i++) {
				long k1 = 0;
				k1 = __os__.unmarshal_long();
				int v1 = 0;
				v1 = __os__.unmarshal_int();
				chargeGiftHistoryMap.Add(k1, v1);
			}
			return true;
		}
		if (fieldName=="taskBuyHistoryMap") {
			uint taskBuyHistoryMapSize = __os__.uncompact_uint32();
			taskBuyHistoryMap = new System.Collections.Generic.Dictionary<long,int>((int)taskBuyHistoryMapSize);
			for (uint i=0; i<taskBuyHistoryMapSize; i++) {
				long k1 = 0;
				k1 = __os__.unmarshal_long();
				int v1 = 0;
				v1 = __os__.unmarshal_int();
				taskBuyHistoryMap.Add(k1, v1);
			}
			return true;
		}
		// This rebuilds the int list with one unmarshal_int per counted element. A count of 2
		// followed by 3 and 7 yields a list holding 3 and 7, in that order.
		if (fieldName=="todayMonthCardGetIds") {
			uint todayMonthCardGetIdsSize = __os__.uncompact_uint32();
			todayMonthCardGetIds = new System.Collections.Generic.List<int>((int)todayMonthCardGetIdsSize);
			for (uint i=0;i<todayMonthCardGetIdsSize;i++) {
				int m0 = 0;
				m0 = __os__.unmarshal_int();
				todayMonthCardGetIds.Add(m0);
			}
			return true;
		}
		// The key is read as an int and the value as a long, the reverse of the history maps. This
		// matches the int-then-long writes for this name.
		if (fieldName=="chargeGiftLastGetTime") {
			uint chargeGiftLastGetTimeSize = __os__.uncompact_uint32();
			chargeGiftLastGetTime = new System.Collections.Generic.Dictionary<int,long>((int)chargeGiftLastGetTimeSize);
			for (uint i=0; i<chargeGiftLastGetTimeSize; i++) {
				int k1 = 0;
				k1 = __os__.unmarshal_int();
				long v1 = 0;
				v1 = __os__.unmarshal_long();
				chargeGiftLastGetTime.Add(k1, v1);
			}
			return true;
		}
		if (fieldName=="chargeDailyCountMap") {
			uint chargeDailyCountMapSize = __os__.uncompact_uint32();
			chargeDailyCountMap = new System.Collections.Generic.Dictionary<int,int>((int)chargeDailyCountMapSize);
			for (uint i=0; i<chargeDailyCountMapSize; i++) {
				int k1 = 0;
				k1 = __os__.unmarshal_int();
				int v1 = 0;
				v1 = __os__.unmarshal_int();
				chargeDailyCountMap.Add(k1, v1);
			}
			return true;
		}
		if (fieldName=="hero_trial_cleanout_count") {
			hero_trial_cleanout_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="hero_trial_cleanout_buy_count") {
			hero_trial_cleanout_buy_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="hero_trial_round_count") {
			hero_trial_round_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="hero_trial_level_id") {
			hero_trial_level_id = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="card_exchange_count") {
			card_exchange_count = __os__.unmarshal_int();
			return true;
		}
		// This map is rebuilt like chargeGiftCountMap: a new dictionary, then count times an int
		// key and an int value.
		if (fieldName=="cardSystemExchangeCount") {
			uint cardSystemExchangeCountSize = __os__.uncompact_uint32();
			cardSystemExchangeCount = new System.Collections.Generic.Dictionary<int,int>((int)cardSystemExchangeCountSize);
			for (uint i=0; i<cardSystemExchangeCountSize; i++) {
				int k1 = 0;
				k1 = __os__.unmarshal_int();
				int v1 = 0;
				v1 = __os__.unmarshal_int();
				cardSystemExchangeCount.Add(k1, v1);
			}
			return true;
		}
		if (fieldName=="charge_id") {
			charge_id = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="charge_id_time") {
			charge_id_time = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="charge_point") {
			charge_point = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="feature_point") {
			feature_point = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="friend_max_count") {
			friend_max_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="farm_help_friends_count") {
			farm_help_friends_count = __os__.unmarshal_int();
			return true;
		}
		// A new list replaces the old one, so reading this name twice keeps only the second set of
		// values.
		if (fieldName=="access_control_awards") {
			uint access_control_awardsSize = __os__.uncompact_uint32();
			access_control_awards = new System.Collections.Generic.List<int>((int)access_control_awardsSize);
			for (uint i=0;i<access_control_awardsSize;i++) {
				int m0 = 0;
				m0 = __os__.unmarshal_int();
				access_control_awards.Add(m0);
			}
			return true;
		}
		if (fieldName=="hero_fashion_id") {
			hero_fashion_id = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="hero_fashion_level") {
			hero_fashion_level = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="feature_id") {
			feature_id = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="dailyUpdateTime") {
			dailyUpdateTime = __os__.unmarshal_long();
			return true;
		}
		if (fieldName=="super_weapon_money") {
			super_weapon_money = __os__.unmarshal_int();
			return true;
		}
		if (fieldName=="pet_coin") {
			pet_coin = __os__.unmarshal_int();
			return true;
		}
		// An unknown name reads nothing from __os__, so the stream position is left unchanged by
		// this call.
		return false;
	}

	/// <summary>
	/// This appends a one-line text form of every field to sb and returns the same builder, so
	/// calls can chain. The output starts with "{GRoleStatus:{", lists each field as name:value
	/// separated by commas in declaration order, and ends with "}}". A new instance begins
	/// "{GRoleStatus:{level:0,daily_first_login_level:0,exp:0,". Values are appended as they are,
	/// with no quoting or escaping.
	/// </summary>
	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{GRoleStatus:{");
		sb.Append("level:").Append(level);
		sb.Append(",daily_first_login_level:").Append(daily_first_login_level);
		sb.Append(",exp:").Append(exp);
		sb.Append(",money:").Append(money);
		sb.Append(",status:").Append(status);
		sb.Append(",spirit:").Append(spirit);
		sb.Append(",chat_energy:").Append(chat_energy);
		sb.Append(",stamina:").Append(stamina);
		// The Octets field and the nested objects go through AppendEx, while numeric fields use
		// StringBuilder.Append directly.
		sb.Append(",tutorial:").AppendEx(tutorial);
		sb.Append(",career:").Append(career);
		sb.Append(",sex:").Append(sex);
		sb.Append(",fightpower:").Append(fightpower);
		sb.Append(",fraction:").Append(fraction);
		sb.Append(",historical_max_fightpower:").Append(historical_max_fightpower);
		sb.Append(",arena_money:").Append(arena_money);
		sb.Append(",honour_point:").Append(honour_point);
		sb.Append(",gem_coin:").Append(gem_coin);
		sb.Append(",battle_chance_count:").Append(battle_chance_count);
		sb.Append(",battle_refresh_chance_count:").Append(battle_refresh_chance_count);
		sb.Append(",mysterious_money:").Append(mysterious_money);
		sb.Append(",stock_fund_money:").Append(stock_fund_money);
		sb.Append(",summon_coin:").Append(summon_coin);
		sb.Append(",eidolon_activition_coin:").Append(eidolon_activition_coin);
		sb.Append(",tower_money:").Append(tower_money);
		sb.Append(",activity_point:").Append(activity_point);
		sb.Append(",achievement_point:").Append(achievement_point);
		sb.Append(",bounty_mission_money:").Append(bounty_mission_money);
		sb.Append(",last_update_spirit_time:").Append(last_update_spirit_time);
		sb.Append(",last_update_stamina_time:").Append(last_update_stamina_time);
		sb.Append(",last_update_chat_energy_time:").Append(last_update_chat_energy_time);
		sb.Append(",last_update_skill_point_time:").Append(last_update_skill_point_time);
		sb.Append(",skill_point:").Append(skill_point);
		sb.Append(",gemLotteryStatistic:").AppendEx(gemLotteryStatistic);
		sb.Append(",equipment_lotter_statistic:").AppendEx(equipment_lotter_statistic);
		sb.Append(",petLotteryStatistic:").AppendEx(petLotteryStatistic);
		sb.Append(",rage:").Append(rage);
		sb.Append(",bounty_mission_count:").Append(bounty_mission_count);
		sb.Append(",last_refresh_bounty_mission_time:").Append(last_refresh_bounty_mission_time);
		sb.Append(",last_reset_bounty_mission_time:").Append(last_reset_bounty_mission_time);
		sb.Append(",free_refresh_bounty_mission_count:").Append(free_refresh_bounty_mission_count);
		sb.Append(",history_arena_rank:").Append(history_arena_rank);
		sb.Append(",rename_count:").Append(rename_count);
		sb.Append(",tower_score:").Append(tower_score);
		sb.Append(",historical_max_tower_score:").Append(historical_max_tower_score);
		sb.Append(",tower_difficulty:").Append(tower_difficulty);
		sb.Append(",last_tower_award_time:").Append(last_tower_award_time);
		sb.Append(",tower_reset_historical_level:").Append(tower_reset_historical_level);
		sb.Append(",tower_reset_historical_max_fightpower:").Append(tower_reset_historical_max_fightpower);
		sb.Append(",tower_reset_count:").Append(tower_reset_count);
		sb.Append(",tower_reset_time:").Append(tower_reset_time);
		sb.Append(",bounty_mission_star_count:").Append(bounty_mission_star_count);
		sb.Append(",tournamentWinCountWithoutClean:").Append(tournamentWinCountWithoutClean);
		sb.Append(",prestige:").Append(prestige);
		sb.Append(",fightPower_level:").Append(fightPower_level);
		sb.Append(",change_npc_id:").Append(change_npc_id);
		sb.Append(",change_card_id:").Append(change_card_id);
		sb.Append(",change_card_item_id:").Append(change_card_item_id);
		sb.Append(",stop_change_npc_time:").Append(stop_change_npc_time);
		sb.Append(",farm_total_second:").Append(farm_total_second);
		// Lists print as [a,b] and maps as {k:v,k:v}. A null container prints the word null, and
		// an empty one prints [] or {}. A null list that is marshalled as count 0 and read back
		// therefore shows as [] afterwards.
		sb.Append(",monthCards:");
		if (monthCards!=null) {
			sb.Append('[');
			for (int i=0;i<monthCards.Count;i++)
			{
				// A comma goes before every element except the first. Elements 3 and 7 give
				// "[3,7]", and a single element gives "[3]" with no comma.
				if (i!=0)
					sb.Append(',');
				sb.AppendEx(monthCards[i]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append(",chargeGiftCountMap:");
		if (chargeGiftCountMap!=null) {
			sb.Append('{');
			// foreach over a dictionary has no index, so idx0 counts entries to skip the comma
			// before the first one. Entries 1:2 and 5:9 print as "{1:2,5:9}", in enumeration
			// order.
			int idx0 = 0;
			foreach (KeyValuePair<int,int> kvp0 in chargeGiftCountMap)
			{
				if (idx0 != 0)
					sb.Append(',');
				idx0++;
				sb.Append(kvp0.Key);
				sb.Append(":");
				sb.Append(kvp0.Value);
			}
			sb.Append("}");
		} else {
			sb.Append("null");
		}
		sb.Append(",chargeNormalCountMap:");
		if (chargeNormalCountMap!=null) {
			sb.Append('{');
			int idx0 = 0;
			foreach (KeyValuePair<int,int> kvp0 in chargeNormalCountMap)
			{
				if (idx0 != 0)
					sb.Append(',');
				idx0++;
				sb.Append(kvp0.Key);
				sb.Append(":");
				sb.Append(kvp0.Value);
			}
			sb.Append("}");
		} else {
			sb.Append("null");
		}
		sb.Append(",chargeAmountHistoryMap:");
		if (chargeAmountHistoryMap!=null) {
			sb.Append('{');
			int idx0 = 0;
			// Long keys print as their decimal value, the same way as int keys. The key:value form
			// looks the same for every map type.
			foreach (KeyValuePair<long,int> kvp0 in chargeAmountHistoryMap)
			{
				if (idx0 != 0)
					sb.Append(',');
				idx0++;
				sb.Append(kvp0.Key);
				sb.Append(":");
				sb.Append(kvp0.Value);
			}
			sb.Append("}");
		} else {
			sb.Append("null");
		}
		sb.Append(",chargeGiftHistoryMap:");
		if (chargeGiftHistoryMap!=null) {
			sb.Append('{');
			int idx0 = 0;
			foreach (KeyValuePair<long,int> kvp0 in chargeGiftHistoryMap)
			{
				if (idx0 != 0)
					sb.Append(',');
				idx0++;
				sb.Append(kvp0.Key);
				sb.Append(":");
				sb.Append(kvp0.Value);
			}
			sb.Append("}");
		} else {
			sb.Append("null");
		}
		sb.Append(",taskBuyHistoryMap:");
		if (taskBuyHistoryMap!=null) {
			sb.Append('{');
			int idx0 = 0;
			foreach (KeyValuePair<long,int> kvp0 in taskBuyHistoryMap)
			{
				if (idx0 != 0)
					sb.Append(',');
				idx0++;
				sb.Append(kvp0.Key);
				sb.Append(":");
				sb.Append(kvp0.Value);
			}
			sb.Append("}");
		} else {
			sb.Append("null");
		}
		// This prints the int list in index order, using the same separator rule as monthCards.
		sb.Append(",todayMonthCardGetIds:");
		if (todayMonthCardGetIds!=null) {
			sb.Append('[');
			for (int i=0;i<todayMonthCardGetIds.Count;i++)
			{
				if (i!=0)
					sb.Append(',');
				sb.Append(todayMonthCardGetIds[i]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append(",chargeGiftLastGetTime:");
		if (chargeGiftLastGetTime!=null) {
			sb.Append('{');
			int idx0 = 0;
			// Long values print in decimal after the colon. An entry with key 4 and value 100
			// appears as "4:100".
			foreach (KeyValuePair<int,long> kvp0 in chargeGiftLastGetTime)
			{
				if (idx0 != 0)
					sb.Append(',');
				idx0++;
				sb.Append(kvp0.Key);
				sb.Append(":");
				sb.Append(kvp0.Value);
			}
			sb.Append("}");
		} else {
			sb.Append("null");
		}
		sb.Append(",chargeDailyCountMap:");
		if (chargeDailyCountMap!=null) {
			sb.Append('{');
			int idx0 = 0;
			foreach (KeyValuePair<int,int> kvp0 in chargeDailyCountMap)
			{
				if (idx0 != 0)
					sb.Append(',');
				idx0++;
				sb.Append(kvp0.Key);
				sb.Append(":");
				sb.Append(kvp0.Value);
			}
			sb.Append("}");
		} else {
			sb.Append("null");
		}
		sb.Append(",hero_trial_cleanout_count:").Append(hero_trial_cleanout_count);
		sb.Append(",hero_trial_cleanout_buy_count:").Append(hero_trial_cleanout_buy_count);
		sb.Append(",hero_trial_round_count:").Append(hero_trial_round_count);
		sb.Append(",hero_trial_level_id:").Append(hero_trial_level_id);
		sb.Append(",card_exchange_count:").Append(card_exchange_count);
		sb.Append(",cardSystemExchangeCount:");
		if (cardSystemExchangeCount!=null) {
			sb.Append('{');
			int idx0 = 0;
			foreach (KeyValuePair<int,int> kvp0 in cardSystemExchangeCount)
			{
				if (idx0 != 0)
					sb.Append(',');
				idx0++;
				sb.Append(kvp0.Key);
				sb.Append(":");
				sb.Append(kvp0.Value);
			}
			sb.Append("}");
		} else {
			sb.Append("null");
		}
		sb.Append(",charge_id:").Append(charge_id);
		sb.Append(",charge_id_time:").Append(charge_id_time);
		sb.Append(",charge_point:").Append(charge_point);
		sb.Append(",feature_point:").Append(feature_point);
		sb.Append(",friend_max_count:").Append(friend_max_count);
		sb.Append(",farm_help_friends_count:").Append(farm_help_friends_count);
		// This is the last collection printed. After it, only scalar fields remain before the
		// closing braces.
		sb.Append(",access_control_awards:");
		if (access_control_awards!=null) {
			sb.Append('[');
			for (int i=0;i<access_control_awards.Count;i++)
			{
				if (i!=0)
					sb.Append(',');
				sb.Append(access_control_awards[i]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append(",hero_fashion_id:").Append(hero_fashion_id);
		sb.Append(",hero_fashion_level:").Append(hero_fashion_level);
		sb.Append(",feature_id:").Append(feature_id);
		sb.Append(",dailyUpdateTime:").Append(dailyUpdateTime);
		sb.Append(",super_weapon_money:").Append(super_weapon_money);
		sb.Append(",pet_coin:").Append(pet_coin);
		// The two closing braces close both the field block and the outer block opened by
		// "{GRoleStatus:{".
		sb.Append("}}");
		return sb;
	}
}
}
