/*
 * Holds faction-battle data records, each of which serialises its own fields into an OctetsStream
 * one field name at a time, reads them back the same way, and renders itself as bracketed text for
 * display. Records nest inside one another: map info carries a list of fort brief records, fort
 * detail carries one brief record plus a GRoleInfo, self info and the dungeon response carry lists
 * of fort positions, and region brief carries a list of city records that each hold two int-keyed
 * dictionaries. Lists and dictionaries go on the stream as a compact count followed by their
 * entries, and a null collection is sent as a count of zero. Every class here returns a different
 * number from GetDataType.
 */
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	/// <summary>
	/// 据点简要信息
	/// </summary>
	public class GFactionBattleDataFortBriefInfo : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 据点索引
		/// </summary>
		public byte fortIndex = (byte)0;
	
		/// <summary>
		/// 占领者角色的id
		/// </summary>
		public long occupyRoleId = 0L;
	
		/// <summary>
		/// 占领者角色的名字
		/// </summary>
		public string occupyRoleName = "";
	
		/// <summary>
		/// 占领者的服务器id
		/// </summary>
		public int occupyServerId = 0;
	
		/// <summary>
		/// 占领者帮派id
		/// </summary>
		public long occupyFactionId = 0L;
	
		/// <summary>
		/// 战力
		/// </summary>
		public long fightPower = 0L;
	
		/// <summary>
		/// 积分
		/// </summary>
		public int score = 0;
	
		/// <summary>
		/// 占领时间
		/// </summary>
		public long occupyTime = 0L;
	
		/// <summary>
		/// 是否正在战斗
		/// </summary>
		public bool fighting = false;
	
		// 协议类型
		public override int GetDataType() { return 145; }

		/// <summary>
		/// 据点简要信息 => constructor
		/// </summary>
		public GFactionBattleDataFortBriefInfo()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// Each name matches at most one branch, so the order of these checks does not change
			// the bytes produced. The order of fields in the stream comes from the sequence of
			// names this method is called with, and each call writes exactly one field.
			if (fieldName == "fortIndex") { __os__.marshal(fortIndex); return true; }
			if (fieldName == "occupyRoleId") { __os__.marshal(occupyRoleId); return true; }
			// The string is handed to the stream's string overload, so the receiving side must
			// read it back with unmarshal_String, not with one of the fixed-width readers.
			if (fieldName == "occupyRoleName") { __os__.marshal(occupyRoleName); return true; }
			if (fieldName == "occupyServerId") { __os__.marshal(occupyServerId); return true; }
			if (fieldName == "occupyFactionId") { __os__.marshal(occupyFactionId); return true; }
			if (fieldName == "fightPower") { __os__.marshal(fightPower); return true; }
			if (fieldName == "score") { __os__.marshal(score); return true; }
			if (fieldName == "occupyTime") { __os__.marshal(occupyTime); return true; }
			if (fieldName == "fighting") { __os__.marshal(fighting); return true; }
			// Returning false tells the caller that this class has no field by that name. Nothing
			// is written to the stream in that case.
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// Each read must use the same width the matching write used: byte for fortIndex, long
			// for the role id, faction id, fight power and time, int for the server id and score,
			// and bool for the fighting flag. A mismatch would misplace every field read after it.
			if (fieldName == "fortIndex") { fortIndex = __os__.unmarshal_byte(); return true; }
			if (fieldName == "occupyRoleId") { occupyRoleId = __os__.unmarshal_long(); return true; }
			if (fieldName == "occupyRoleName") { occupyRoleName = __os__.unmarshal_String(); return true; }
			if (fieldName == "occupyServerId") { occupyServerId = __os__.unmarshal_int(); return true; }
			if (fieldName == "occupyFactionId") { occupyFactionId = __os__.unmarshal_long(); return true; }
			if (fieldName == "fightPower") { fightPower = __os__.unmarshal_long(); return true; }
			if (fieldName == "score") { score = __os__.unmarshal_int(); return true; }
			if (fieldName == "occupyTime") { occupyTime = __os__.unmarshal_long(); return true; }
			// Unknown names fall through to return false below, and the field keeps the value it
			// already had.
			if (fieldName == "fighting") { fighting = __os__.unmarshal_bool(); return true; }
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			// With default values the output is
			// {GFactionBattleDataFortBriefInfo:{fortIndex:0,occupyRoleId:0,occupyRoleName:...,fighting:False}}.
			// StringBuilder.Append(bool) writes True or False with an upper-case first letter.
			sb.Append("{GFactionBattleDataFortBriefInfo:{");
			sb.Append("fortIndex:").Append(fortIndex);
			sb.Append(",occupyRoleId:").Append(occupyRoleId);
			// Unlike the numeric fields, the role name goes through AppendEx rather than the plain
			// Append overload.
			sb.Append(",occupyRoleName:").AppendEx(occupyRoleName);
			sb.Append(",occupyServerId:").Append(occupyServerId);
			sb.Append(",occupyFactionId:").Append(occupyFactionId);
			sb.Append(",fightPower:").Append(fightPower);
			sb.Append(",score:").Append(score);
			sb.Append(",occupyTime:").Append(occupyTime);
			sb.Append(",fighting:").Append(fighting);
			// The closing pair matches the two opening braces written at the start, one for the
			// type wrapper and one for the field list.
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 据点位置
	/// </summary>
	public class GFactionBattleDataFortPosition : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 地区索引
		/// </summary>
		public byte regionIndex = (byte)0;
	
		/// <summary>
		/// 地图索引
		/// </summary>
		public int mapIndex = 0;
	
		/// <summary>
		/// 据点索引
		/// </summary>
		public byte fortIndex = (byte)0;
	
		// 协议类型
		public override int GetDataType() { return 139; }

		/// <summary>
		/// 据点位置 => constructor
		/// </summary>
		public GFactionBattleDataFortPosition()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// regionIndex and fortIndex are single bytes, which limits them to 0 through 255,
			// while mapIndex takes a full int on the stream.
			if (fieldName == "regionIndex") { __os__.marshal(regionIndex); return true; }
			if (fieldName == "mapIndex") { __os__.marshal(mapIndex); return true; }
			if (fieldName == "fortIndex") { __os__.marshal(fortIndex); return true; }
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The read widths mirror the writes above: byte, int, byte. Changing the type of any
			// of these fields needs both methods changed together.
			if (fieldName == "regionIndex") { regionIndex = __os__.unmarshal_byte(); return true; }
			if (fieldName == "mapIndex") { mapIndex = __os__.unmarshal_int(); return true; }
			if (fieldName == "fortIndex") { fortIndex = __os__.unmarshal_byte(); return true; }
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			// A position with region 1, map 3 and fort 2 renders as
			// {GFactionBattleDataFortPosition:{regionIndex:1,mapIndex:3,fortIndex:2}}.
			sb.Append("{GFactionBattleDataFortPosition:{");
			sb.Append("regionIndex:").Append(regionIndex);
			sb.Append(",mapIndex:").Append(mapIndex);
			sb.Append(",fortIndex:").Append(fortIndex);
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 请求帮派排名的回应
	/// </summary>
	public class GFactionBattleDataNotifyFactionRankList : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 帮派排名，已开服时间排序，无内容或者数量不足20，客户端自己补“无”。
		/// </summary>
		public System.Collections.Generic.List<GFactionBattleDataFactionRank> rankList = new System.Collections.Generic.List<GFactionBattleDataFactionRank>();
	
		// 协议类型
		public override int GetDataType() { return 142; }

		/// <summary>
		/// 请求帮派排名的回应 => constructor
		/// </summary>
		public GFactionBattleDataNotifyFactionRankList()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The list goes out as a compact unsigned count followed by each rank record in list
			// order. For example, three entries become the count 3 and then three complete nested
			// records.
			if (fieldName == "rankList")
			{
				if (rankList != null)
				{
					// Casting Count to uint is lossless here because a list count is never
					// negative.
					__os__.compact_uint32((uint)rankList.Count);
					for(int i=0; i<rankList.Count; i++) __os__.marshal(rankList[i]);
				}
				else
				{
					// A null list is sent exactly like an empty one, so after a round trip the
					// receiver holds an empty list and cannot tell the two apart.
					__os__.compact_uint32(0);
				}
				
				return true;
			}
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rankList")
			{
				// 处理集合
				uint c = __os__.uncompact_uint32();
				// A new list replaces whatever the field held before, so entries present before
				// the read are dropped rather than merged with the incoming ones.
				rankList = new System.Collections.Generic.List<GFactionBattleDataFactionRank>();
				// The loop runs as many times as the count read from the stream. A count of zero
				// leaves the fresh list empty.
				for(uint i=0; i<c; i++)
				{
					// A fresh instance is created for every element so that no two entries share
					// an object. The value returned by unmarshal is what gets stored in the list.
					GFactionBattleDataFactionRank temp = new GFactionBattleDataFactionRank();
					temp = (GFactionBattleDataFactionRank)__os__.unmarshal(temp);
					rankList.Add(temp);
				}
				
				return true;
			}
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{GFactionBattleDataNotifyFactionRankList:{");
			sb.Append("rankList:");
			// In the text form a null list prints as null while an empty list prints as [], even
			// though both marshal identically.
			if (rankList != null)
			{
				sb.Append('[');
				for(int i=0; i<rankList.Count; i++)
				{
					// A comma goes before every element except the first. Two entries therefore
					// render as [a,b] with no trailing separator.
					if (i != 0) sb.Append(',');
					sb.AppendEx(rankList[i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 请求玩家查看某个据点（返回自己帮派与其他任意帮派的属性，其他任意帮派是通过pk才能获取的，这样可以杜绝任意互相pk）
	/// </summary>
	public class GFactionBattleDataNotifyFortDetail : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 对方帮派简要信息
		/// </summary>
		public GFactionBattleDataFortBriefInfo briefInfo = new GFactionBattleDataFortBriefInfo();
	
		/// <summary>
		/// 对方自己的信息，客户端用次来查看别人
		/// </summary>
		public GRoleInfo roleInfo = new GRoleInfo();
	
		// 协议类型
		public override int GetDataType() { return 149; }

		/// <summary>
		/// 请求玩家查看某个据点（返回自己帮派与其他任意帮派的属性，其他任意帮派是通过pk才能获取的，这样可以杜绝任意互相pk） => constructor
		/// </summary>
		public GFactionBattleDataNotifyFortDetail()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// Both nested records are marshalled whole, each writing all of its own fields, with
			// the brief record requested under briefInfo and the role record under roleInfo.
			if (fieldName == "briefInfo") { __os__.marshal(briefInfo); return true; }
			if (fieldName == "roleInfo") { __os__.marshal(roleInfo); return true; }
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The existing instance is passed in and the returned object is cast back and
			// assigned. Reading therefore needs the field to hold an object of the right type,
			// which the field initialisers supply.
			if (fieldName == "briefInfo") { briefInfo = (GFactionBattleDataFortBriefInfo)__os__.unmarshal(briefInfo); return true; }
			if (fieldName == "roleInfo") { roleInfo = (GRoleInfo)__os__.unmarshal(roleInfo); return true; }
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{GFactionBattleDataNotifyFortDetail:{");
			// Nested records are written through AppendEx. The combined output contains the
			// wrapper of this class with the full text of both children inside it.
			sb.Append("briefInfo:").AppendEx(briefInfo);
			sb.Append(",roleInfo:").AppendEx(roleInfo);
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 战报
	/// </summary>
	public class GFactionBattleDataNotifyLogInfo : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 战报
		/// </summary>
		public System.Collections.Generic.List<GFactionBattleDataBattleRecord> logs = new System.Collections.Generic.List<GFactionBattleDataBattleRecord>();
	
		// 协议类型
		public override int GetDataType() { return 148; }

		/// <summary>
		/// 战报 => constructor
		/// </summary>
		public GFactionBattleDataNotifyLogInfo()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The logs use the same framing as the other lists: a count, then each battle record
			// in list order, with null sent as zero.
			if (fieldName == "logs")
			{
				if (logs != null)
				{
					__os__.compact_uint32((uint)logs.Count);
					for(int i=0; i<logs.Count; i++) __os__.marshal(logs[i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				
				return true;
			}
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "logs")
			{
				// 处理集合
				uint c = __os__.uncompact_uint32();
				// The existing log list is replaced on every read rather than appended to.
				logs = new System.Collections.Generic.List<GFactionBattleDataBattleRecord>();
				for(uint i=0; i<c; i++)
				{
					// Each record is read into its own new object before being added, so the order
					// of logs matches the order on the stream.
					GFactionBattleDataBattleRecord temp = new GFactionBattleDataBattleRecord();
					temp = (GFactionBattleDataBattleRecord)__os__.unmarshal(temp);
					logs.Add(temp);
				}
				
				return true;
			}
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{GFactionBattleDataNotifyLogInfo:{");
			sb.Append("logs:");
			// A null logs field prints as null and an empty one prints as [].
			if (logs != null)
			{
				sb.Append('[');
				for(int i=0; i<logs.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(logs[i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 某个地图下所有据点的简要信息
	/// </summary>
	public class GFactionBattleDataNotifyMapInfo : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 区域索引
		/// </summary>
		public byte regionIndex = (byte)0;
	
		/// <summary>
		/// 地图索引
		/// </summary>
		public int mapIndex = 0;
	
		/// <summary>
		/// 据点列表
		/// </summary>
		public System.Collections.Generic.List<GFactionBattleDataFortBriefInfo> fortsInfo = new System.Collections.Generic.List<GFactionBattleDataFortBriefInfo>();
	
		// 协议类型
		public override int GetDataType() { return 146; }

		/// <summary>
		/// 某个地图下所有据点的简要信息 => constructor
		/// </summary>
		public GFactionBattleDataNotifyMapInfo()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The two index fields are plain values, and fortsInfo is framed as a count followed
			// by full fort brief records. Each of those records carries all nine of its own
			// fields.
			if (fieldName == "regionIndex") { __os__.marshal(regionIndex); return true; }
			if (fieldName == "mapIndex") { __os__.marshal(mapIndex); return true; }
			if (fieldName == "fortsInfo")
			{
				if (fortsInfo != null)
				{
					__os__.compact_uint32((uint)fortsInfo.Count);
					for(int i=0; i<fortsInfo.Count; i++) __os__.marshal(fortsInfo[i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				
				return true;
			}
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "regionIndex") { regionIndex = __os__.unmarshal_byte(); return true; }
			if (fieldName == "mapIndex") { mapIndex = __os__.unmarshal_int(); return true; }
			if (fieldName == "fortsInfo")
			{
				// 处理集合
				uint c = __os__.uncompact_uint32();
				// A new list is built on each read, so a previously held list of forts is
				// discarded.
				fortsInfo = new System.Collections.Generic.List<GFactionBattleDataFortBriefInfo>();
				for(uint i=0; i<c; i++)
				{
					// Every fort entry is a separate instance filled by the stream, so later edits
					// to one entry do not affect the others.
					GFactionBattleDataFortBriefInfo temp = new GFactionBattleDataFortBriefInfo();
					temp = (GFactionBattleDataFortBriefInfo)__os__.unmarshal(temp);
					fortsInfo.Add(temp);
				}
				
				return true;
			}
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{GFactionBattleDataNotifyMapInfo:{");
			sb.Append("regionIndex:").Append(regionIndex);
			sb.Append(",mapIndex:").Append(mapIndex);
			// The label for the list is written before the null check, so a null list still
			// produces fortsInfo:null in the output.
			sb.Append(",fortsInfo:");
			if (fortsInfo != null)
			{
				sb.Append('[');
				for(int i=0; i<fortsInfo.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(fortsInfo[i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 整个区域概要
	/// </summary>
	public class GFactionBattleDataNotifyRegionBrief : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 区域索引
		/// </summary>
		public byte regionIndex = (byte)0;
	
		/// <summary>
		/// 这个家族当前占有的据点数量
		/// </summary>
		public System.Collections.Generic.List<GFactionBattleDataOccupyCityInfo> mapBriefInfo = new System.Collections.Generic.List<GFactionBattleDataOccupyCityInfo>();
	
		// 协议类型
		public override int GetDataType() { return 144; }

		/// <summary>
		/// 整个区域概要 => constructor
		/// </summary>
		public GFactionBattleDataNotifyRegionBrief()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// regionIndex is written as one byte, and mapBriefInfo follows as a count plus nested
			// city records, each with its own map index and two dictionaries.
			if (fieldName == "regionIndex") { __os__.marshal(regionIndex); return true; }
			if (fieldName == "mapBriefInfo")
			{
				if (mapBriefInfo != null)
				{
					__os__.compact_uint32((uint)mapBriefInfo.Count);
					for(int i=0; i<mapBriefInfo.Count; i++) __os__.marshal(mapBriefInfo[i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				
				return true;
			}
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "regionIndex") { regionIndex = __os__.unmarshal_byte(); return true; }
			if (fieldName == "mapBriefInfo")
			{
				// 处理集合
				uint c = __os__.uncompact_uint32();
				// Reading replaces the existing list of city records with a new one sized by the
				// incoming count.
				mapBriefInfo = new System.Collections.Generic.List<GFactionBattleDataOccupyCityInfo>();
				for(uint i=0; i<c; i++)
				{
					GFactionBattleDataOccupyCityInfo temp = new GFactionBattleDataOccupyCityInfo();
					temp = (GFactionBattleDataOccupyCityInfo)__os__.unmarshal(temp);
					mapBriefInfo.Add(temp);
				}
				
				return true;
			}
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{GFactionBattleDataNotifyRegionBrief:{");
			sb.Append("regionIndex:").Append(regionIndex);
			// Each nested city record prints its two dictionaries inside braces, which appear
			// inside this list's square brackets.
			sb.Append(",mapBriefInfo:");
			if (mapBriefInfo != null)
			{
				sb.Append('[');
				for(int i=0; i<mapBriefInfo.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(mapBriefInfo[i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 玩家自己的帮派信息
	/// </summary>
	public class GFactionBattleDataNotifySelfInfo : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 进入条件
		/// </summary>
		public int fortLimit = 0;
	
		/// <summary>
		/// 单日最高值
		/// </summary>
		public int scoreTodayPeak = 0;
	
		/// <summary>
		/// 今天的积分
		/// </summary>
		public int scoreToday = 0;
	
		/// <summary>
		/// 累计积分
		/// </summary>
		public int scoreAccumulate = 0;
	
		/// <summary>
		/// 占领的据点
		/// </summary>
		public System.Collections.Generic.List<GFactionBattleDataFortPosition> occupyForts = new System.Collections.Generic.List<GFactionBattleDataFortPosition>();
	
		/// <summary>
		/// 段位
		/// </summary>
		public byte sectionIndex = (byte)0;

		/// <summary>
		/// 排名
		/// </summary>
		public int rank = 0;

		// 协议类型
		public override int GetDataType() { return 140; }

		/// <summary>
		/// 玩家自己的帮派信息 => constructor
		/// </summary>
		public GFactionBattleDataNotifySelfInfo()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The four score-related values are written as ints, occupyForts as a counted list of
			// positions, and then sectionIndex as a byte and rank as an int.
			if (fieldName == "fortLimit") { __os__.marshal(fortLimit); return true; }
			if (fieldName == "scoreTodayPeak") { __os__.marshal(scoreTodayPeak); return true; }
			if (fieldName == "scoreToday") { __os__.marshal(scoreToday); return true; }
			if (fieldName == "scoreAccumulate") { __os__.marshal(scoreAccumulate); return true; }
			if (fieldName == "occupyForts")
			{
				if (occupyForts != null)
				{
					__os__.compact_uint32((uint)occupyForts.Count);
					for(int i=0; i<occupyForts.Count; i++) __os__.marshal(occupyForts[i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				
				return true;
			}
			// sectionIndex is a byte, so values above 255 cannot be carried.
			if (fieldName == "sectionIndex") { __os__.marshal(sectionIndex); return true; }
			if (fieldName == "rank") { __os__.marshal(rank); return true; }
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "fortLimit") { fortLimit = __os__.unmarshal_int(); return true; }
			if (fieldName == "scoreTodayPeak") { scoreTodayPeak = __os__.unmarshal_int(); return true; }
			if (fieldName == "scoreToday") { scoreToday = __os__.unmarshal_int(); return true; }
			if (fieldName == "scoreAccumulate") { scoreAccumulate = __os__.unmarshal_int(); return true; }
			// Reading a list here discards the current occupyForts and fills a new list from the
			// incoming count.
			if (fieldName == "occupyForts")
			{
				// 处理集合
				uint c = __os__.uncompact_uint32();
				occupyForts = new System.Collections.Generic.List<GFactionBattleDataFortPosition>();
				for(uint i=0; i<c; i++)
				{
					GFactionBattleDataFortPosition temp = new GFactionBattleDataFortPosition();
					temp = (GFactionBattleDataFortPosition)__os__.unmarshal(temp);
					occupyForts.Add(temp);
				}
				
				return true;
			}
			if (fieldName == "sectionIndex") { sectionIndex = __os__.unmarshal_byte(); return true; }
			if (fieldName == "rank") { rank = __os__.unmarshal_int(); return true; }
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{GFactionBattleDataNotifySelfInfo:{");
			sb.Append("fortLimit:").Append(fortLimit);
			sb.Append(",scoreTodayPeak:").Append(scoreTodayPeak);
			sb.Append(",scoreToday:").Append(scoreToday);
			sb.Append(",scoreAccumulate:").Append(scoreAccumulate);
			sb.Append(",occupyForts:");
			if (occupyForts != null)
			{
				sb.Append('[');
				for(int i=0; i<occupyForts.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(occupyForts[i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}
			// The two trailing fields are appended after the list text, inside the same closing
			// braces.
			sb.Append(",sectionIndex:").Append(sectionIndex);
			sb.Append(",rank:").Append(rank);
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 战地城市信息
	/// </summary>
	public class GFactionBattleDataOccupyCityInfo : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 地图索引
		/// </summary>
		public int mapIndex = 0;
	
		/// <summary>
		/// 据点到下个等级需要的占领时间
		/// </summary>
		public System.Collections.Generic.Dictionary<int, long> occupyCityInfo = new System.Collections.Generic.Dictionary<int, long>();
	
		/// <summary>
		/// 据点到下个等级需要的占领帮派数目
		/// </summary>
		public System.Collections.Generic.Dictionary<int, GFactionBattleServerFaction> occupyCityInfos = new System.Collections.Generic.Dictionary<int, GFactionBattleServerFaction>();
	
		// 协议类型
		public override int GetDataType() { return 143; }

		/// <summary>
		/// 战地城市信息 => constructor
		/// </summary>
		public GFactionBattleDataOccupyCityInfo()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The first dictionary goes out as a count followed by alternating int keys and long
			// values. For example, {5: 1200, 7: 0} becomes 2, 5, 1200, 7, 0.
			if (fieldName == "mapIndex") { __os__.marshal(mapIndex); return true; }
			if (fieldName == "occupyCityInfo")
			{
				if (occupyCityInfo != null)
				{
					__os__.compact_uint32((uint)occupyCityInfo.Count);
					// Pairs are written in the dictionary's enumeration order, so the byte order
					// of entries is not tied to key order.
					foreach (System.Collections.Generic.KeyValuePair<int, long> kv in occupyCityInfo)
					{
						int k = kv.Key;
						__os__.marshal(k);
						long v = kv.Value;
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				
				return true;
			}
			if (fieldName == "occupyCityInfos")
			{
				if (occupyCityInfos != null)
				{
					// The second dictionary pairs int keys with whole nested records. Each value
					// writes all of its own fields directly after its key.
					__os__.compact_uint32((uint)occupyCityInfos.Count);
					foreach (System.Collections.Generic.KeyValuePair<int, GFactionBattleServerFaction> kv in occupyCityInfos)
					{
						int k = kv.Key;
						__os__.marshal(k);
						GFactionBattleServerFaction v = kv.Value;
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				
				return true;
			}
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "mapIndex") { mapIndex = __os__.unmarshal_int(); return true; }
			if (fieldName == "occupyCityInfo")
			{
				uint c;
				int k;
				long v;
				// 处理映射
				c = __os__.uncompact_uint32();
				// A new dictionary is built on each read, replacing the previous contents instead
				// of merging with them.
				occupyCityInfo = new System.Collections.Generic.Dictionary<int, long>();
				for(uint i=0; i<c; i++)
				{
					// The key is read as an int and the value as a long, matching the widths used
					// by the writer above.
					k = 0; k = __os__.unmarshal_int();
					v = 0L; v = __os__.unmarshal_long();
					// Dictionary.Add throws ArgumentException if the stream repeats a key, which
					// aborts the rest of this read.
					occupyCityInfo.Add(k, v);
				}
				
				return true;
			}
			if (fieldName == "occupyCityInfos")
			{
				// 处理映射
				uint c = __os__.uncompact_uint32();
				occupyCityInfos = new System.Collections.Generic.Dictionary<int, GFactionBattleServerFaction>();
				for(uint i=0; i<c; i++)
				{
					int k = 0; k = __os__.unmarshal_int();
					// A fresh value object is created for each pair before the stream fills it, so
					// every key maps to its own instance.
					GFactionBattleServerFaction v = new GFactionBattleServerFaction();
					v = (GFactionBattleServerFaction)__os__.unmarshal(v);
					// As with the first map, a duplicate key in the incoming data makes Add throw
					// instead of overwriting the earlier entry.
					occupyCityInfos.Add(k, v);
				}
				
				return true;
			}
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{GFactionBattleDataOccupyCityInfo:{");
			sb.Append("mapIndex:").Append(mapIndex);
			sb.Append(",occupyCityInfo:");
			if (occupyCityInfo != null)
			{
				// Dictionaries render with braces rather than the square brackets used for lists.
				// The example map above prints as {5:1200,7:0}.
				sb.Append('{');
				int occupyCityInfo_index = 0;
				foreach (System.Collections.Generic.KeyValuePair<int, long> kv in occupyCityInfo)
				{
					// The postfix increment compares the old index, so only the first pair (index
					// 0) is written without a leading comma.
					if (occupyCityInfo_index++ != 0) sb.Append(',');
					sb.Append(kv.Key);
					sb.Append(":");
					sb.Append(kv.Value);
				}
				sb.Append('}');
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",occupyCityInfos:");
			if (occupyCityInfos != null)
			{
				sb.Append('{');
				int occupyCityInfos_index = 0;
				foreach (System.Collections.Generic.KeyValuePair<int, GFactionBattleServerFaction> kv in occupyCityInfos)
				{
					if (occupyCityInfos_index++ != 0) sb.Append(',');
					sb.Append(kv.Key);
					sb.Append(":");
					// Keys are printed with plain Append, while the record values go through
					// AppendEx.
					sb.AppendEx(kv.Value);
				}
				sb.Append('}');
			}
			else
			{
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 玩家在beyond进入帮派战的请求
	/// </summary>
	public class GFactionBattleDungeonRequest : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 地区索引
		/// </summary>
		public byte regionIndex = (byte)0;
	
		/// <summary>
		/// 地图索引
		/// </summary>
		public int mapIndex = 0;
	
		/// <summary>
		/// 据点索引
		/// </summary>
		public byte fortIndex = (byte)0;
	
		// 协议类型
		public override int GetDataType() { return 214; }

		/// <summary>
		/// 玩家在beyond进入帮派战的请求 => constructor
		/// </summary>
		public GFactionBattleDungeonRequest()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// This request carries the same three fields with the same widths as the fort position
			// record, so the two encode a location identically field for field.
			if (fieldName == "regionIndex") { __os__.marshal(regionIndex); return true; }
			if (fieldName == "mapIndex") { __os__.marshal(mapIndex); return true; }
			if (fieldName == "fortIndex") { __os__.marshal(fortIndex); return true; }
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// byte, int, byte must stay in step with the writes above. Otherwise mapIndex would be
			// read from the wrong bytes.
			if (fieldName == "regionIndex") { regionIndex = __os__.unmarshal_byte(); return true; }
			if (fieldName == "mapIndex") { mapIndex = __os__.unmarshal_int(); return true; }
			if (fieldName == "fortIndex") { fortIndex = __os__.unmarshal_byte(); return true; }
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			// A request for region 2, map 10 and fort 4 renders as
			// {GFactionBattleDungeonRequest:{regionIndex:2,mapIndex:10,fortIndex:4}}.
			sb.Append("{GFactionBattleDungeonRequest:{");
			sb.Append("regionIndex:").Append(regionIndex);
			sb.Append(",mapIndex:").Append(mapIndex);
			sb.Append(",fortIndex:").Append(fortIndex);
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 玩家在beyond进入帮派战的请求的回应
	/// </summary>
	public class GFactionBattleDungeonResponse : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 当前的进入条件（只有胜利的帮派才能进入，其他的将会被退免去，五个家族进入其中一个帮派，那个帮派胜利，这个帮派将会得到一些积分，另外四个会被退出去）
		/// </summary>
		public int fortLimit = 0;
	
		/// <summary>
		/// 当前占有的据点
		/// </summary>
		public System.Collections.Generic.List<GFactionBattleDataFortPosition> occupyForts = new System.Collections.Generic.List<GFactionBattleDataFortPosition>();
	
		/// <summary>
		/// 胜利获取的积分
		/// </summary>
		public int winScore = 0;
	
		// 协议类型
		public override int GetDataType() { return 215; }

		/// <summary>
		/// 玩家在beyond进入帮派战的请求的回应 => constructor
		/// </summary>
		public GFactionBattleDungeonResponse()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// fortLimit and winScore are plain ints written on their own, and the occupied forts
			// between them use the counted-list framing.
			if (fieldName == "fortLimit") { __os__.marshal(fortLimit); return true; }
			if (fieldName == "occupyForts")
			{
				if (occupyForts != null)
				{
					__os__.compact_uint32((uint)occupyForts.Count);
					for(int i=0; i<occupyForts.Count; i++) __os__.marshal(occupyForts[i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				
				return true;
			}
			// winScore is written with the int overload and read back with unmarshal_int below.
			if (fieldName == "winScore") { __os__.marshal(winScore); return true; }
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "fortLimit") { fortLimit = __os__.unmarshal_int(); return true; }
			if (fieldName == "occupyForts")
			{
				// 处理集合
				uint c = __os__.uncompact_uint32();
				// The response's fort list is rebuilt from the incoming count, so no stale
				// positions survive a read.
				occupyForts = new System.Collections.Generic.List<GFactionBattleDataFortPosition>();
				for(uint i=0; i<c; i++)
				{
					GFactionBattleDataFortPosition temp = new GFactionBattleDataFortPosition();
					temp = (GFactionBattleDataFortPosition)__os__.unmarshal(temp);
					occupyForts.Add(temp);
				}
				
				return true;
			}
			if (fieldName == "winScore") { winScore = __os__.unmarshal_int(); return true; }
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			// Positions are listed in square brackets between the limit and the score, each one in
			// its own nested wrapper.
			sb.Append("{GFactionBattleDungeonResponse:{");
			sb.Append("fortLimit:").Append(fortLimit);
			sb.Append(",occupyForts:");
			if (occupyForts != null)
			{
				sb.Append('[');
				for(int i=0; i<occupyForts.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(occupyForts[i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",winScore:").Append(winScore);
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// 帮派战组正式结算给玩家的通知协议
	/// </summary>
	public class GFactionBattleGroupConclusionData : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// 段位
		/// </summary>
		public byte section = (byte)0;
	
		/// <summary>
		/// 排名数据
		/// </summary>
		public System.Collections.Generic.List<GRank> datas = new System.Collections.Generic.List<GRank>();
	
		// 协议类型
		public override int GetDataType() { return 1340; }

		/// <summary>
		/// 帮派战组正式结算给玩家的通知协议 => constructor
		/// </summary>
		public GFactionBattleGroupConclusionData()
		{}
		
		// 序列化字段
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// section is a single byte, and datas follows as a count plus one nested rank record
			// per entry.
			if (fieldName == "section") { __os__.marshal(section); return true; }
			if (fieldName == "datas")
			{
				if (datas != null)
				{
					__os__.compact_uint32((uint)datas.Count);
					for(int i=0; i<datas.Count; i++) __os__.marshal(datas[i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				
				return true;
			}
			return false;
		}
		
		// 反序列化字段
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "section") { section = __os__.unmarshal_byte(); return true; }
			if (fieldName == "datas")
			{
				// 处理集合
				uint c = __os__.uncompact_uint32();
				// A new list replaces the existing rank data, and its length equals the count read
				// from the stream.
				datas = new System.Collections.Generic.List<GRank>();
				for(uint i=0; i<c; i++)
				{
					// Each rank entry is its own new instance filled by the stream and then added
					// in stream order.
					GRank temp = new GRank();
					temp = (GRank)__os__.unmarshal(temp);
					datas.Add(temp);
				}
				
				return true;
			}
			return false;
		}
		
		// 拼装字符串
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			// With section 3 and an empty list the output is
			// {GFactionBattleGroupConclusionData:{section:3,datas:[]}}.
			sb.Append("{GFactionBattleGroupConclusionData:{");
			sb.Append("section:").Append(section);
			sb.Append(",datas:");
			if (datas != null)
			{
				sb.Append('[');
				for(int i=0; i<datas.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(datas[i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

}
