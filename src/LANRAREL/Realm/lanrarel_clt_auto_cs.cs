/*
 * Defines records and request/reply messages that are written to and read from an OctetsStream one
 * named field at a time. There are three MarshalData records (a tower floor, tower remains and a
 * VIP award) and Protocol pairs for gem operations. In each pair the reply's type number is one
 * above the request's. MarshalField writes the field whose name matches fieldName and returns
 * true. UnmarshalField reads that same field back with the matching width, and both return false
 * for any name they do not know. Lists and the one dictionary travel as a compact uint32 count
 * followed by their elements, and AppendTo renders every object as nested brace text.
 */
namespace LANRAREL.Realm
{
	using System;
	using System.Text;
	using LANRAREL.IO;

	/// <summary>
	///  爬塔层级协议
	/// </summary>
	public class GTowerFloor : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// Each field is matched by its exact C# name as a string literal in MarshalField and
		/// UnmarshalField, so renaming a field means changing both literals as well.
		/// </summary>
		public int floor = 0; /// <summary>  层数 </summary> ;
		public bool finished = false; /// <summary>  挑战成功 </summary> ;
		/// <summary>
		/// simple_info and hard_info start as their own instances, so a fresh GTowerFloor never
		/// hands null to marshal, and UnmarshalField has an existing object to pass to unmarshal.
		/// </summary>
		public LANRAREL.Realm.GSimpleRoleInfo simple_info = new LANRAREL.Realm.GSimpleRoleInfo(); /// <summary>  简易挑战 </summary> ;
		public LANRAREL.Realm.GSimpleRoleInfo hard_info = new LANRAREL.Realm.GSimpleRoleInfo(); /// <summary>  困难挑战 </summary> ;
		public int buffid = 0; /// <summary>  获取buff </summary> ;
		/// <summary>
		/// herouuid is a long and is read back with unmarshal_long; changing its C# type changes
		/// which marshal overload writes it, so the unmarshal call must change to the same width.
		/// </summary>
		public long herouuid = 0; /// <summary>  奖励卡牌uuid </summary> ;

		public GTowerFloor()
		{
		}

		/// <summary>
		/// Returns a fixed number for this record class; the three records here return 57, 204 and
		/// 11, each one different.
		/// </summary>
		public override int GetDataType()
		{
			return 57;
		}

		/// <summary>
		/// Writes only the one field named by fieldName, with the marshal overload picked by that
		/// field's C# type (int, bool, long or nested record). Any other name writes nothing and
		/// returns false.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "floor") {
				__os__.marshal(floor);
				return true;
			}
			if (fieldName == "finished") {
				__os__.marshal(finished);
				return true;
			}
			if (fieldName == "simple_info") {
				__os__.marshal(simple_info);
				return true;
			}
			if (fieldName == "hard_info") {
				__os__.marshal(hard_info);
				return true;
			}
			if (fieldName == "buffid") {
				__os__.marshal(buffid);
				return true;
			}
			if (fieldName == "herouuid") {
				__os__.marshal(herouuid);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Mirrors MarshalField: each branch reads with the unmarshal call that matches the type
		/// written and assigns the result to the field.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "floor") {
				floor = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "finished") {
				finished = __os__.unmarshal_bool();
				return true;
			}
			if (fieldName == "simple_info") {
				// The current instance goes to unmarshal and the return value, cast back to
				// GSimpleRoleInfo, replaces the field; the cast throws InvalidCastException if a
				// different type comes back.
				simple_info = (LANRAREL.Realm.GSimpleRoleInfo)__os__.unmarshal(simple_info);
				return true;
			}
			if (fieldName == "hard_info") {
				hard_info = (LANRAREL.Realm.GSimpleRoleInfo)__os__.unmarshal(hard_info);
				return true;
			}
			if (fieldName == "buffid") {
				buffid = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "herouuid") {
				herouuid = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Appends the fields in declaration order inside {GTowerFloor:{...}} and returns the same
		/// builder for chaining. For floor 3, finished true, buffid 0 and herouuid 9 the text runs
		/// {GTowerFloor:{floor:3,finished:True,simple_info:...,hard_info:...,buffid:0,herouuid:9}},
		/// since .NET appends a bool as True or False.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GTowerFloor:{");
			sb.Append("floor:").Append(floor);
			sb.Append(",finished:").Append(finished);
            // The nested records go through the AppendEx extension rather than plain Append.
            sb.Append(",simple_info:").AppendEx(simple_info);
            sb.Append(",hard_info:").AppendEx(hard_info);
			sb.Append(",buffid:").Append(buffid);
			sb.Append(",herouuid:").Append(herouuid);
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  爬塔
	/// </summary>
	public class GTowerRemain : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// remained_eidolon_star is a single int, while the two lists after it are written and read
		/// element by element.
		/// </summary>
		public int remained_eidolon_star = 0; /// <summary>  剩余召唤星石 </summary> ;
		/// <summary>
		/// The field comments give these values as parts per ten thousand, so 5000 stands for half.
		/// </summary>
		public System.Collections.Generic.List<int> remained_hps = new System.Collections.Generic.List<int>(); /// <summary>  剩余英雄血量万分比 </summary> ;
		public System.Collections.Generic.List<int> remained_rages = new System.Collections.Generic.List<int>(); /// <summary>  剩余英雄怒气万分比 </summary> ;

		public GTowerRemain()
		{
		}

		/// <summary>
		/// A fixed number that differs from the other two records in this file.
		/// </summary>
		public override int GetDataType()
		{
			return 204;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "remained_eidolon_star") {
				__os__.marshal(remained_eidolon_star);
				return true;
			}
			// A list goes out as a compact uint32 count followed by each int. For [5000, 10000]
			// that is count 2, then 5000, then 10000.
			if (fieldName == "remained_hps") {
				if (remained_hps != null){
					__os__.compact_uint32((uint)remained_hps.Count);
					for (int i = 0; i < remained_hps.Count; ++i) {
						__os__.marshal(remained_hps[i]);
					}
				} else {
					// A null list is written as count 0, so it reads back as an empty list rather
					// than null; the round trip does not keep null.
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "remained_rages") {
				if (remained_rages != null){
					__os__.compact_uint32((uint)remained_rages.Count);
					for (int i = 0; i < remained_rages.Count; ++i) {
						__os__.marshal(remained_rages[i]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "remained_eidolon_star") {
				remained_eidolon_star = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "remained_hps") {
				// Reads the count first, then exactly that many ints. A new list replaces the old
				// one, so earlier contents are dropped, not appended to.
				uint c     = __os__.uncompact_uint32();
				// Capacity is set from the count, so Add does not have to grow the list inside the
				// loop.
				remained_hps          = new System.Collections.Generic.List<int>((int)c);
				for (uint i = 0; i < c; ++i) {
					int val = 0;
					val = __os__.unmarshal_int();
					remained_hps.Add(val);
				}
				return true;
			}
			if (fieldName == "remained_rages") {
				// Same pattern as remained_hps, with suffixed local names (c0, i0, val0).
				uint c0    = __os__.uncompact_uint32();
				remained_rages        = new System.Collections.Generic.List<int>((int)c0);
				for (uint i0 = 0; i0 < c0; ++i0) {
					int val0 = 0;
					val0 = __os__.unmarshal_int();
					remained_rages.Add(val0);
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Lists render as bracketed, comma-separated values: remained_hps [5000,10000] gives
		/// remained_hps:[5000,10000]. An empty list gives [] and a null one the word null, although
		/// the stream form cannot tell null from empty.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GTowerRemain:{");
			sb.Append("remained_eidolon_star:").Append(remained_eidolon_star);
			sb.Append(",remained_hps:");
			if (remained_hps != null){
				sb.Append('[');
				for (int i = 0; i < remained_hps.Count; ++i) {
					// The comma goes before every element except the first, so no trailing comma
					// appears.
					if (i != 0) sb.Append(',');
					sb.Append(remained_hps[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",remained_rages:");
			if (remained_rages != null){
				sb.Append('[');
				for (int i = 0; i < remained_rages.Count; ++i) {
					if (i != 0) sb.Append(',');
					sb.Append(remained_rages[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  贵族礼包
	/// </summary>
	public class GVipAward : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// vip is an int and last_award_time a long, and UnmarshalField reads them with
		/// unmarshal_int and unmarshal_long to match.
		/// </summary>
		public int vip = 0; /// <summary>  贵族等级  </summary> ;
		public long last_award_time = 0; /// <summary>  上次领取礼包的时间  </summary> ;

		public GVipAward()
		{
		}

		public override int GetDataType()
		{
			return 11;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "vip") {
				__os__.marshal(vip);
				return true;
			}
			if (fieldName == "last_award_time") {
				__os__.marshal(last_award_time);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "vip") {
				vip = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "last_award_time") {
				last_award_time = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// For vip 4 and last_award_time 0 this appends {GVipAward:{vip:4,last_award_time:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GVipAward:{");
			sb.Append("vip:").Append(vip);
			sb.Append(",last_award_time:").Append(last_award_time);
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Client->Server】
	/// </summary>
	public class GemCompose : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// PROTOCOL_TYPE repeats the first argument passed to the base constructor; the reply
		/// GemCompose_Re uses the next number, 10457.
		/// </summary>
		public const int PROTOCOL_TYPE = 10456;
		public int gem_id = 0; /// <summary>  新宝石id </summary> ;
		/// <summary>
		/// uuid_list is written as a count plus one long per selected gem.
		/// </summary>
		public System.Collections.Generic.List<long> uuid_list = new System.Collections.Generic.List<long>(); /// <summary>  选中的宝石 </summary> ;
		
		public GemCompose(): base(10456, 2048)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "gem_id") {
				__os__.marshal(gem_id);
				return true;
			}
			// Null and empty lists both produce count 0.
			if (fieldName == "uuid_list") {
				if (uuid_list != null){
					__os__.compact_uint32((uint)uuid_list.Count);
					for (int i = 0; i < uuid_list.Count; ++i) {
						__os__.marshal(uuid_list[i]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "gem_id") {
				gem_id = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "uuid_list") {
				// Rebuilds uuid_list from the count, reading each entry with unmarshal_long to
				// match the marshal(long) writes.
				uint c     = __os__.uncompact_uint32();
				uuid_list             = new System.Collections.Generic.List<long>((int)c);
				for (uint i = 0; i < c; ++i) {
					long val = 0;
					val = __os__.unmarshal_long();
					uuid_list.Add(val);
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Protocol messages print their type and serial, from GetProtocolType and GetSerial,
		/// before the payload. For gem_id 7 and uuids 11 and 12 the tail reads
		/// gem_id:7,uuid_list:[11,12]}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemCompose:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",gem_id:").Append(gem_id);
			sb.Append(",uuid_list:");
			if (uuid_list != null){
				sb.Append('[');
				for (int i = 0; i < uuid_list.Count; ++i) {
					if (i != 0) sb.Append(',');
					sb.Append(uuid_list[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Server->Client】
	/// </summary>
	public class GemCompose_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 10457;
		public System.Collections.Generic.List<long> new_gem_uuids = new System.Collections.Generic.List<long>(); /// <summary>  合成生成宝石uuid列表(返回rune_state==6) </summary> ;
		/// <summary>
		/// result starts as an instance, so marshal gets an object even before any read has
		/// happened.
		/// </summary>
		public LANRAREL.Realm.GCostOrBonusResult result = new LANRAREL.Realm.GCostOrBonusResult(); /// <summary>  合成结果 </summary> ;
		
		public GemCompose_Re(): base(10457, 2048)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The name checks are exclusive, so each fieldName reaches at most one branch and the
			// order of the checks does not change what is written.
			if (fieldName == "new_gem_uuids") {
				if (new_gem_uuids != null){
					__os__.compact_uint32((uint)new_gem_uuids.Count);
					for (int i = 0; i < new_gem_uuids.Count; ++i) {
						__os__.marshal(new_gem_uuids[i]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "result") {
				__os__.marshal(result);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "new_gem_uuids") {
				uint c     = __os__.uncompact_uint32();
				new_gem_uuids         = new System.Collections.Generic.List<long>((int)c);
				for (uint i = 0; i < c; ++i) {
					long val = 0;
					val = __os__.unmarshal_long();
					new_gem_uuids.Add(val);
				}
				return true;
			}
			if (fieldName == "result") {
				// As in the records, the existing result object is passed to unmarshal and the
				// cast return value replaces it.
				result = (LANRAREL.Realm.GCostOrBonusResult)__os__.unmarshal(result);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// new_gem_uuids renders as a bracket list and result through AppendEx.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemCompose_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",new_gem_uuids:");
			if (new_gem_uuids != null){
				sb.Append('[');
				for (int i = 0; i < new_gem_uuids.Count; ++i) {
					if (i != 0) sb.Append(',');
					sb.Append(new_gem_uuids[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",result:").AppendEx(result);
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Client->Server】
	/// </summary>
	public class GemLottery : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// Request paired with reply 10459.
		/// </summary>
		public const int PROTOCOL_TYPE = 10458;
		/// <summary>
		/// lottery_type is a byte, so the byte overload of marshal writes it and unmarshal_byte
		/// reads it back; it cannot hold values above 255.
		/// </summary>
		public byte lottery_type = 0; /// <summary>  type:为0代表单抽，为1代表十连 </summary> ;
		
		public GemLottery(): base(10458, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "lottery_type") {
				__os__.marshal(lottery_type);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "lottery_type") {
				lottery_type = __os__.unmarshal_byte();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemLottery:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// The byte appends as a plain number, for example lottery_type:1.
			sb.Append(",lottery_type:").Append(lottery_type);
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Server->Client】
	/// </summary>
	public class GemLottery_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 10459;
		public LANRAREL.Realm.GCostOrBonusResult lottery_result = new LANRAREL.Realm.GCostOrBonusResult(); /// <summary>  结果 </summary> ;
		/// <summary>
		/// Two separate result objects are sent, lottery_result and harmoniousResult, each in its
		/// own branch.
		/// </summary>
		public LANRAREL.Realm.GCostOrBonusResult harmoniousResult = new LANRAREL.Realm.GCostOrBonusResult(); /// <summary>  和谐返还结果 </summary> ;
		/// <summary>
		/// Maps an int key to a long time value and is the only dictionary in this file.
		/// </summary>
		public System.Collections.Generic.Dictionary<int,long> lastFreeLotteryTimeMap = new System.Collections.Generic.Dictionary<int, long>(); /// <summary>  上次免费抽卡时间戳 </summary> ;
		public bool isHalfPriceLotteryUsed = false; /// <summary>  是否使用了半价抽卡 </summary> ;
		
		public GemLottery_Re(): base(10459, 102400)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "lottery_result") {
				__os__.marshal(lottery_result);
				return true;
			}
			if (fieldName == "harmoniousResult") {
				__os__.marshal(harmoniousResult);
				return true;
			}
			// A dictionary goes out as a compact uint32 count, then each pair as an int key
			// followed by a long value, in the dictionary's enumeration order. For {1:100, 2:200}
			// that is count 2, then 1, 100, 2, 200.
			if (fieldName == "lastFreeLotteryTimeMap") {
				if (lastFreeLotteryTimeMap != null){
					__os__.compact_uint32((uint)lastFreeLotteryTimeMap.Count);
					// The inner braces only scope key and value; they do not change what is
					// written.
					foreach (System.Collections.Generic.KeyValuePair<int,long> e in lastFreeLotteryTimeMap) {
						{
							int key = e.Key;
							__os__.marshal(key);
						}
						{
							long value = e.Value;
							__os__.marshal(value);
						}
					}
				} else {
					// A null map is written as count 0 and so reads back as an empty dictionary.
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "isHalfPriceLotteryUsed") {
				__os__.marshal(isHalfPriceLotteryUsed);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "lottery_result") {
				lottery_result = (LANRAREL.Realm.GCostOrBonusResult)__os__.unmarshal(lottery_result);
				return true;
			}
			if (fieldName == "harmoniousResult") {
				harmoniousResult = (LANRAREL.Realm.GCostOrBonusResult)__os__.unmarshal(harmoniousResult);
				return true;
			}
			if (fieldName == "lastFreeLotteryTimeMap") {
				// Reads count pairs, key before value, into a new dictionary sized to that count.
				uint c0                                = __os__.uncompact_uint32();
				lastFreeLotteryTimeMap                            = new System.Collections.Generic.Dictionary<int, long>((int)c0);
				for (uint j0 = 0; j0 < c0; ++j0) {
					int key = 0;
					key = __os__.unmarshal_int();
					long value = 0;
					value = __os__.unmarshal_long();
					// Dictionary.Add throws ArgumentException if the stream repeats a key, so each
					// key may appear only once.
					lastFreeLotteryTimeMap.Add(key, value);
				}
				return true;
			}
			if (fieldName == "isHalfPriceLotteryUsed") {
				isHalfPriceLotteryUsed = __os__.unmarshal_bool();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemLottery_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",lottery_result:").AppendEx(lottery_result);
			sb.Append(",harmoniousResult:").AppendEx(harmoniousResult);
			sb.Append(",lastFreeLotteryTimeMap:");
			// Pairs render as key:value inside braces, such as {1:100,2:200}. pairCount++ != 0 is
			// false only for the first pair, so that pair gets no leading comma.
			if (lastFreeLotteryTimeMap != null){
				sb.Append("{");
				int pairCount = 0;
				foreach (System.Collections.Generic.KeyValuePair<int,long> e in lastFreeLotteryTimeMap) {
					if (pairCount++ != 0) sb.Append(',');
					{
						int key = e.Key;
						sb.Append(key);
					}
					sb.Append(':');
					{
						long value = e.Value;
						sb.Append(value);
					}
				}
				sb.Append("}");
			} else {
				sb.Append("null");
			}
			sb.Append(",isHalfPriceLotteryUsed:").Append(isHalfPriceLotteryUsed);
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Client->Server】 
	/// </summary>
	public class GemPutOff : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// Request paired with reply 10453.
		/// </summary>
		public const int PROTOCOL_TYPE = 10452;
		/// <summary>
		/// pos is an int, while uuid and hero_uuid are longs; each UnmarshalField branch reads with
		/// the call of the same width.
		/// </summary>
		public int pos = 0; /// <summary>  要卸下宝石所在的位置  </summary> ;
		public long uuid = 0; /// <summary>  要卸下的宝石uuid  </summary> ;
		public long hero_uuid = 0; /// <summary>  操作对象  </summary> ;
		
		public GemPutOff(): base(10452, 512)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "pos") {
				__os__.marshal(pos);
				return true;
			}
			if (fieldName == "uuid") {
				__os__.marshal(uuid);
				return true;
			}
			if (fieldName == "hero_uuid") {
				__os__.marshal(hero_uuid);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "pos") {
				pos = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "uuid") {
				uuid = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "hero_uuid") {
				hero_uuid = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemPutOff:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// Fields print in declaration order, for example pos:2,uuid:5,hero_uuid:8.
			sb.Append(",pos:").Append(pos);
			sb.Append(",uuid:").Append(uuid);
			sb.Append(",hero_uuid:").Append(hero_uuid);
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Server->Client】 此回复会返回多个，第一条为当前位置回复(更新本位置的gem_uuid)，后续的为每次宝石联动回复(更新其他位置的gem_uuids) gem_uuids中都带有本位置信息
	/// </summary>
	public class GemPutOff_Re : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// off_uuid is one long and gem_uuids a count-prefixed list of longs, the same layout
		/// GemPutOn_Re uses.
		/// </summary>
		public const int PROTOCOL_TYPE = 10453;
		public long off_uuid = 0; /// <summary>  卸下宝石的uuid  </summary> ;
		public System.Collections.Generic.List<long> gem_uuids = new System.Collections.Generic.List<long>(); /// <summary>  英雄最新宝石列表  </summary> ;
		
		public GemPutOff_Re(): base(10453, 2048)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "off_uuid") {
				__os__.marshal(off_uuid);
				return true;
			}
			if (fieldName == "gem_uuids") {
				if (gem_uuids != null){
					__os__.compact_uint32((uint)gem_uuids.Count);
					for (int i = 0; i < gem_uuids.Count; ++i) {
						__os__.marshal(gem_uuids[i]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "off_uuid") {
				off_uuid = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "gem_uuids") {
				// The count is read first, then that many longs, and the result replaces any
				// earlier list.
				uint c     = __os__.uncompact_uint32();
				gem_uuids             = new System.Collections.Generic.List<long>((int)c);
				for (uint i = 0; i < c; ++i) {
					long val = 0;
					val = __os__.unmarshal_long();
					gem_uuids.Add(val);
				}
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemPutOff_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",off_uuid:").Append(off_uuid);
			sb.Append(",gem_uuids:");
			if (gem_uuids != null){
				sb.Append('[');
				for (int i = 0; i < gem_uuids.Count; ++i) {
					if (i != 0) sb.Append(',');
					sb.Append(gem_uuids[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	/// Has the same three fields, read widths and second base argument as GemPutOff; it differs
	/// only in name, text prefix and type number 10450.
	/// </summary>
	public class GemPutOn : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 10450;
		public int pos = 0;
		public long uuid = 0;
		public long hero_uuid = 0;
		
		public GemPutOn(): base(10450, 512)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "pos") {
				__os__.marshal(pos);
				return true;
			}
			if (fieldName == "uuid") {
				__os__.marshal(uuid);
				return true;
			}
			if (fieldName == "hero_uuid") {
				__os__.marshal(hero_uuid);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "pos") {
				pos = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "uuid") {
				uuid = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "hero_uuid") {
				hero_uuid = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemPutOn:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",pos:").Append(pos);
			sb.Append(",uuid:").Append(uuid);
			sb.Append(",hero_uuid:").Append(hero_uuid);
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	/// Matches GemPutOff_Re field for field, with type number 10451, the number after GemPutOn.
	/// </summary>
	public class GemPutOn_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 10451;
		public long off_uuid = 0;
		public System.Collections.Generic.List<long> gem_uuids = new System.Collections.Generic.List<long>();
		
		public GemPutOn_Re(): base(10451, 2048)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "off_uuid") {
				__os__.marshal(off_uuid);
				return true;
			}
			if (fieldName == "gem_uuids") {
				if (gem_uuids != null){
					__os__.compact_uint32((uint)gem_uuids.Count);
					for (int i = 0; i < gem_uuids.Count; ++i) {
						__os__.marshal(gem_uuids[i]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "off_uuid") {
				off_uuid = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "gem_uuids") {
				uint c     = __os__.uncompact_uint32();
				gem_uuids             = new System.Collections.Generic.List<long>((int)c);
				for (uint i = 0; i < c; ++i) {
					long val = 0;
					val = __os__.unmarshal_long();
					gem_uuids.Add(val);
				}
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemPutOn_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",off_uuid:").Append(off_uuid);
			sb.Append(",gem_uuids:");
			if (gem_uuids != null){
				sb.Append('[');
				for (int i = 0; i < gem_uuids.Count; ++i) {
					if (i != 0) sb.Append(',');
					sb.Append(gem_uuids[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Client->Server】 
	/// </summary>
	public class GemQuickCompose : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// Request paired with reply 10463.
		/// </summary>
		public const int PROTOCOL_TYPE = 10462;
		/// <summary>
		/// qualificationReached is an int and removeUuidList a count-prefixed list of longs.
		/// </summary>
		public int qualificationReached = 0; /// <summary>  等级 </summary> ;
		public System.Collections.Generic.List<long> removeUuidList = new System.Collections.Generic.List<long>(); /// <summary>  要删除的宝石 </summary> ;
		
		public GemQuickCompose(): base(10462, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "qualificationReached") {
				__os__.marshal(qualificationReached);
				return true;
			}
			if (fieldName == "removeUuidList") {
				if (removeUuidList != null){
					__os__.compact_uint32((uint)removeUuidList.Count);
					for (int i = 0; i < removeUuidList.Count; ++i) {
						__os__.marshal(removeUuidList[i]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "qualificationReached") {
				qualificationReached = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "removeUuidList") {
				// Reads the count and then one long per entry into a list sized to that count.
				uint c     = __os__.uncompact_uint32();
				removeUuidList        = new System.Collections.Generic.List<long>((int)c);
				for (uint i = 0; i < c; ++i) {
					long val = 0;
					val = __os__.unmarshal_long();
					removeUuidList.Add(val);
				}
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemQuickCompose:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",qualificationReached:").Append(qualificationReached);
			sb.Append(",removeUuidList:");
			if (removeUuidList != null){
				sb.Append('[');
				for (int i = 0; i < removeUuidList.Count; ++i) {
					if (i != 0) sb.Append(',');
					sb.Append(removeUuidList[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Server->Client】 
	/// </summary>
	public class GemQuickCompose_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 10463;
		/// <summary>
		/// results is a list of nested GCostOrBonusResult objects, written as a count and then each
		/// object through marshal.
		/// </summary>
		public System.Collections.Generic.List<LANRAREL.Realm.GCostOrBonusResult> results = new System.Collections.Generic.List<LANRAREL.Realm.GCostOrBonusResult>(); /// <summary>  合成结果 </summary> ;
		
		public GemQuickCompose_Re(): base(10463, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "results") {
				if (results != null){
					__os__.compact_uint32((uint)results.Count);
					for (int i = 0; i < results.Count; ++i) {
						__os__.marshal(results[i]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "results") {
				uint c     = __os__.uncompact_uint32();
				results               = new System.Collections.Generic.List<LANRAREL.Realm.GCostOrBonusResult>((int)c);
				for (uint i = 0; i < c; ++i) {
					// A new instance is created for each element and passed to unmarshal, so every
					// list entry starts from its own object rather than a shared one.
					LANRAREL.Realm.GCostOrBonusResult val = new LANRAREL.Realm.GCostOrBonusResult();
					val = (LANRAREL.Realm.GCostOrBonusResult)__os__.unmarshal(val);
					results.Add(val);
				}
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemQuickCompose_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",results:");
			if (results != null){
				sb.Append('[');
				for (int i = 0; i < results.Count; ++i) {
					if (i != 0) sb.Append(',');
					// Each element goes through AppendEx, with commas between elements.
					sb.AppendEx(results[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Client->Server】
	/// </summary>
	public class GemReborn : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// Request paired with reply 10461.
		/// </summary>
		public const int PROTOCOL_TYPE = 10460;
		/// <summary>
		/// gem_uuid is a single long, written with marshal(long) and read with unmarshal_long.
		/// </summary>
		public long gem_uuid = 0; /// <summary>  重铸宝石uuid </summary> ;
		
		public GemReborn(): base(10460, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "gem_uuid") {
				__os__.marshal(gem_uuid);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "gem_uuid") {
				gem_uuid = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemReborn:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",gem_uuid:").Append(gem_uuid);
			sb.Append("}}");
			return sb;
		}
	}
	
	/// <summary>
	///  【Server->Client】
	/// </summary>
	public class GemReborn_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 10461;
		/// <summary>
		/// costOrBonusResult starts as an instance and is replaced by the cast return value of
		/// unmarshal when read.
		/// </summary>
		public LANRAREL.Realm.GCostOrBonusResult costOrBonusResult = new LANRAREL.Realm.GCostOrBonusResult(); /// <summary>  重铸返还结果 </summary> ;
		
		public GemReborn_Re(): base(10461, 20480)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "costOrBonusResult") {
				__os__.marshal(costOrBonusResult);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "costOrBonusResult") {
				costOrBonusResult = (LANRAREL.Realm.GCostOrBonusResult)__os__.unmarshal(costOrBonusResult);
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GemReborn_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// The only payload field prints through AppendEx after type and serial.
			sb.Append(",costOrBonusResult:").AppendEx(costOrBonusResult);
			sb.Append("}}");
			return sb;
		}
	}
}
