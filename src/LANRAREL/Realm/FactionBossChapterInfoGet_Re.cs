/*
 * Protocol message of type 21001 carrying a GFactionBossChapter, a list of GFactionDungeon
 * entries, campaign counters, ids and timestamps, and a long version. MarshalField and
 * UnmarshalField each match one field by its string key and move only that field: scalars use the
 * int or long overloads of OctetsStream, nested objects go through marshal/unmarshal of the
 * object, and the list is framed as a compact count followed by its elements. A null list is
 * written as count 0 and decoding always builds a new list, so a null extra_dungones comes back
 * empty. AppendTo renders everything as nested braces.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

	public class FactionBossChapterInfoGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21001;

		//value
		public GFactionBossChapter info = new GFactionBossChapter();
		/// <summary>
		/// The key string "extra_dungones" is matched verbatim in both hooks and AppendTo; renaming
		/// the field without changing every literal stops it from being encoded or decoded.
		/// </summary>
		public System.Collections.Generic.List<GFactionDungeon> extra_dungones = new System.Collections.Generic.List<GFactionDungeon>();
		public int faction_boss_campaign_challenge_count = 0;
		public long faction_boss_campaign_participate_time = 0L;
		public long faction_boss_campaign_participate_factionid = 0L;
		public int faction_boss_campaign_max_chapter = 0;
		public int faction_boss_campaign_rank = 0;
		public long faction_boss_campaign_damage = 0L;
		public long version = 0L;

		public FactionBossChapterInfoGet_Re() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "info")
			{
				__os__.marshal(info);
				return true;
			}
			if (fieldName == "extra_dungones")
			{
				// Null is treated as empty: a null list and a list with 0 entries produce the same
				// output, while a list of 3 dungeons writes count 3 and then 3 marshalled
				// GFactionDungeon values.
				if (extra_dungones != null)
				{
					// The count uses the compact unsigned form that UnmarshalField reads back with
					// uncompact_uint32.
					__os__.compact_uint32((UInt32) extra_dungones.Count);
					for (int _i=0, _n=extra_dungones.Count; _i<_n; ++_i)
						__os__.marshal(extra_dungones[_i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "faction_boss_campaign_challenge_count")
			{
				__os__.marshal(faction_boss_campaign_challenge_count);
				return true;
			}
			if (fieldName == "faction_boss_campaign_participate_time")
			{
				__os__.marshal(faction_boss_campaign_participate_time);
				return true;
			}
			if (fieldName == "faction_boss_campaign_participate_factionid")
			{
				__os__.marshal(faction_boss_campaign_participate_factionid);
				return true;
			}
			if (fieldName == "faction_boss_campaign_max_chapter")
			{
				__os__.marshal(faction_boss_campaign_max_chapter);
				return true;
			}
			if (fieldName == "faction_boss_campaign_rank")
			{
				__os__.marshal(faction_boss_campaign_rank);
				return true;
			}
			if (fieldName == "faction_boss_campaign_damage")
			{
				__os__.marshal(faction_boss_campaign_damage);
				return true;
			}
			if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "info")
			{
				info = (GFactionBossChapter) __os__.unmarshal(info);
				return true;
			}
			if (fieldName == "extra_dungones")
			{
				// Reads the element count written by compact_uint32; the cast value is used both
				// as list capacity and as the loop bound.
				int _n = (int) __os__.uncompact_uint32();
				// Replaces the list outright, dropping anything it held before; the preset
				// capacity means Add never has to grow it.
				extra_dungones = new System.Collections.Generic.List<GFactionDungeon>(_n);
				for (int _i=0; _i<_n; ++_i)
				{
					// A fresh instance per element is passed to unmarshal and the cast result is
					// stored, so list entries never share one object.
					GFactionDungeon _v_ = new GFactionDungeon();
					_v_ = (GFactionDungeon) __os__.unmarshal(_v_);
					extra_dungones.Add(_v_);
				}
				return true;
			}
			if (fieldName == "faction_boss_campaign_challenge_count")
			{
				faction_boss_campaign_challenge_count = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "faction_boss_campaign_participate_time")
			{
				faction_boss_campaign_participate_time = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "faction_boss_campaign_participate_factionid")
			{
				faction_boss_campaign_participate_factionid = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "faction_boss_campaign_max_chapter")
			{
				faction_boss_campaign_max_chapter = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "faction_boss_campaign_rank")
			{
				faction_boss_campaign_rank = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "faction_boss_campaign_damage")
			{
				faction_boss_campaign_damage = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "version")
			{
				version = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBossChapterInfoGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",info:").AppendEx(info);
			sb.Append(",extra_dungones:");
			// Unlike the wire format, the text distinguishes null (printed as null) from empty
			// (printed as []).
			if (extra_dungones != null)
			{
				sb.Append('[');
				for (int _i=0, _n=extra_dungones.Count; _i<_n; ++_i)
				{
					// A comma precedes every element but the first, so two dungeons render as
					// [a,b].
					if (_i != 0) sb.Append(',');
					sb.AppendEx(extra_dungones[_i]);;
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",faction_boss_campaign_challenge_count:").Append(faction_boss_campaign_challenge_count);
			sb.Append(",faction_boss_campaign_participate_time:").Append(faction_boss_campaign_participate_time);
			sb.Append(",faction_boss_campaign_participate_factionid:").Append(faction_boss_campaign_participate_factionid);
			sb.Append(",faction_boss_campaign_max_chapter:").Append(faction_boss_campaign_max_chapter);
			sb.Append(",faction_boss_campaign_rank:").Append(faction_boss_campaign_rank);
			sb.Append(",faction_boss_campaign_damage:").Append(faction_boss_campaign_damage);
			sb.Append(",version:").Append(version);
			sb.Append("}}");
			return sb;
		}

	}

}
