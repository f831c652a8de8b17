/*
 * Carries a long set of season and rank counters plus three lists through an OctetsStream, one
 * field per call by name. Scalar ints go through marshal and unmarshal_int, and the single bool
 * through unmarshal_bool. The two int lists and the GTournamentHistory list are each written as a
 * compact unsigned count followed by the elements. They are read back by decoding that count into
 * a new list of that capacity. MarshalField and UnmarshalField must accept the same sixteen names
 * with the same types, or a field cannot be read back as written. AppendTo prints every field in
 * declaration order, with lists in brackets or null.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class TournamentSync_Re:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21702;
		public int seasonId = 0;
		public int dan = 0;
		public int star = 0;
		public int battleChance = 0;
		public int credit = 0;
		public int lastSeasonDan = 0;
		public bool isStreak = false;
		/// <summary>
		/// Initialized to an empty list so a new instance marshals as count 0 instead of hitting
		/// the null branch.
		/// </summary>
		public List<int> danAwardIds = new List<int>();
		public int highestDan = 0;
		public int todayBattleCount = 0;
		public int todayWinCount = 0;
		public int seasonBattleCount = 0;
		public int seasonWinCount = 0;
		/// <summary>
		/// Same shape as danAwardIds: a list of ints sent as count then values.
		/// </summary>
		public List<int> finishTaskAwardIds = new List<int>();
		/// <summary>
		/// Holds GTournamentHistory objects. Unlike the two int lists, each element goes through
		/// the object marshal path.
		/// </summary>
		public List<GTournamentHistory> histories = new List<GTournamentHistory>();
		public int seasonType = 0;
		
		public TournamentSync_Re()
			:base(PROTOCOL_TYPE, 4096)
		{
		}
		
		/// <summary>
		/// Each branch handles exactly one name and returns true at once. A call for "dan"
		/// therefore writes only dan, and any name not listed returns false.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "seasonId")
				{ __os__.marshal(seasonId); return true; }
			else if (fieldName == "dan")
				{ __os__.marshal(dan); return true; }
			else if (fieldName == "star")
				{ __os__.marshal(star); return true; }
			else if (fieldName == "battleChance")
				{ __os__.marshal(battleChance); return true; }
			else if (fieldName == "credit")
				{ __os__.marshal(credit); return true; }
			else if (fieldName == "lastSeasonDan")
				{ __os__.marshal(lastSeasonDan); return true; }
			else if (fieldName == "isStreak")
				{ __os__.marshal(isStreak); return true; }
			else if (fieldName == "danAwardIds") {
				// For danAwardIds = [4, 9], this writes the compact count 2 and then the ints 4
				// and 9.
				if(danAwardIds != null) {
					__os__.compact_uint32((uint)danAwardIds.Count);
					for(int __indx = 0; __indx < danAwardIds.Count; __indx++)
						__os__.marshal(danAwardIds[__indx]);
				} else {
					// A null list is written as count 0, so after a round trip the field is an
					// empty list rather than null. The same holds for finishTaskAwardIds and
					// histories.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "highestDan")
				{ __os__.marshal(highestDan); return true; }
			else if (fieldName == "todayBattleCount")
				{ __os__.marshal(todayBattleCount); return true; }
			else if (fieldName == "todayWinCount")
				{ __os__.marshal(todayWinCount); return true; }
			else if (fieldName == "seasonBattleCount")
				{ __os__.marshal(seasonBattleCount); return true; }
			else if (fieldName == "seasonWinCount")
				{ __os__.marshal(seasonWinCount); return true; }
			else if (fieldName == "finishTaskAwardIds") {
				if(finishTaskAwardIds != null) {
					__os__.compact_uint32((uint)finishTaskAwardIds.Count);
					for(int __indx = 0; __indx < finishTaskAwardIds.Count; __indx++)
						__os__.marshal(finishTaskAwardIds[__indx]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "histories") {
				// The count is written before the elements so UnmarshalField can loop exactly that
				// many times.
				if(histories != null) {
					__os__.compact_uint32((uint)histories.Count);
					for(int __indx = 0; __indx < histories.Count; __indx++)
						__os__.marshal(histories[__indx]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "seasonType")
				{ __os__.marshal(seasonType); return true; }
			else return false;
		}
		
		/// <summary>
		/// Mirrors MarshalField: every int field reads with unmarshal_int, isStreak with
		/// unmarshal_bool, and each list with a count then its elements.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "seasonId")
				{ seasonId = __os__.unmarshal_int(); return true; }
			else if (fieldName == "dan")
				{ dan = __os__.unmarshal_int(); return true; }
			else if (fieldName == "star")
				{ star = __os__.unmarshal_int(); return true; }
			else if (fieldName == "battleChance")
				{ battleChance = __os__.unmarshal_int(); return true; }
			else if (fieldName == "credit")
				{ credit = __os__.unmarshal_int(); return true; }
			else if (fieldName == "lastSeasonDan")
				{ lastSeasonDan = __os__.unmarshal_int(); return true; }
			else if (fieldName == "isStreak")
				{ isStreak = __os__.unmarshal_bool(); return true; }
			else if (fieldName == "danAwardIds") {
				uint __size = __os__.uncompact_uint32();
				// The old list is discarded and a new one sized to the count is built. A decoded
				// count above int.MaxValue turns negative in the cast, and the List constructor
				// then throws.
				danAwardIds = new List<int>((int)__size);
				for(uint __indx = 0; __indx < __size; __indx++) {
					int v = 0;
					// Reading each int straight from the stream in order is what makes the values
					// come back in the order they were written.
					v = __os__.unmarshal_int();
					danAwardIds.Add(v);
				}
				return true;
			}
			else if (fieldName == "highestDan")
				{ highestDan = __os__.unmarshal_int(); return true; }
			else if (fieldName == "todayBattleCount")
				{ todayBattleCount = __os__.unmarshal_int(); return true; }
			else if (fieldName == "todayWinCount")
				{ todayWinCount = __os__.unmarshal_int(); return true; }
			else if (fieldName == "seasonBattleCount")
				{ seasonBattleCount = __os__.unmarshal_int(); return true; }
			else if (fieldName == "seasonWinCount")
				{ seasonWinCount = __os__.unmarshal_int(); return true; }
			else if (fieldName == "finishTaskAwardIds") {
				uint __size = __os__.uncompact_uint32();
				finishTaskAwardIds = new List<int>((int)__size);
				for(uint __indx = 0; __indx < __size; __indx++) {
					int v = 0;
					v = __os__.unmarshal_int();
					finishTaskAwardIds.Add(v);
				}
				return true;
			}
			else if (fieldName == "histories") {
				// A count of 0 yields an empty list and no element reads.
				uint __size = __os__.uncompact_uint32();
				histories = new List<GTournamentHistory>((int)__size);
				for(uint __indx = 0; __indx < __size; __indx++) {
					// Each history is unmarshalled into its own new object, and the object the
					// stream returns is what gets added.
					GTournamentHistory v = new GTournamentHistory();
					v = (GTournamentHistory)__os__.unmarshal(v);
					histories.Add(v);
				}
				return true;
			}
			else if (fieldName == "seasonType")
				{ seasonType = __os__.unmarshal_int(); return true; }
			else return false;
		}
		
		/// <summary>
		/// Prints fields in declaration order. For example, seasonId 3 and dan 5 begin
		/// {TournamentSync_Re:{type:…,serial:…,seasonId:3,dan:5,…
		/// </summary>
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentSync_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",seasonId:").Append(seasonId);
			sb.Append(",dan:").Append(dan);
			sb.Append(",star:").Append(star);
			sb.Append(",battleChance:").Append(battleChance);
			sb.Append(",credit:").Append(credit);
			sb.Append(",lastSeasonDan:").Append(lastSeasonDan);
			sb.Append(",isStreak:").Append(isStreak);
			sb.Append(",danAwardIds:");
			// Int lists print with plain Append, for example [4,9]. A null list prints as null.
			if (danAwardIds != null){
				sb.Append('[');
				for (int __indx = 0; __indx < danAwardIds.Count; __indx++) {
					if (__indx != 0) sb.Append(',');
					sb.Append(danAwardIds[__indx]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",highestDan:").Append(highestDan);
			sb.Append(",todayBattleCount:").Append(todayBattleCount);
			sb.Append(",todayWinCount:").Append(todayWinCount);
			sb.Append(",seasonBattleCount:").Append(seasonBattleCount);
			sb.Append(",seasonWinCount:").Append(seasonWinCount);
			sb.Append(",finishTaskAwardIds:");
			if (finishTaskAwardIds != null){
				sb.Append('[');
				for (int __indx = 0; __indx < finishTaskAwardIds.Count; __indx++) {
					if (__indx != 0) sb.Append(',');
					sb.Append(finishTaskAwardIds[__indx]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",histories:");
			if (histories != null){
				sb.Append('[');
				for (int __indx = 0; __indx < histories.Count; __indx++) {
					if (__indx != 0) sb.Append(',');
					// History elements go through AppendEx rather than Append, since they are
					// objects, not ints.
					sb.AppendEx(histories[__indx]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			// seasonType is printed last, after the three lists, matching its position in the
			// class.
			sb.Append(",seasonType:").Append(seasonType);
			sb.Append("}}");
			return sb;
		}
	}
}
