/*
 * Notifies protocol 19110 with two lists: lose_treasures of GCostOrBonusResult and
 * plunder_lose_record of GPlunderLoseRecord. Both field methods recognize only these two names and
 * return false otherwise. Each list goes out as a compact count followed by its elements, and on
 * read each is rebuilt into a new list sized from that count.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;

namespace LANRAREL.Realm
{
public class PlunderTreasureLoseNotify : Protocol
{
	public const int PROTOCOL_TYPE = 19110;
	
	public List<GCostOrBonusResult> lose_treasures = new List<GCostOrBonusResult>();
	public List<GPlunderLoseRecord> plunder_lose_record = new List<GPlunderLoseRecord>();
	
	public PlunderTreasureLoseNotify() : base(19110, 32)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "lose_treasures")
		{
			// A null lose_treasures is sent as count 0. Because UnmarshalField assigns a new list
			// whenever it handles this name, the field is not null after such a read.
			if (lose_treasures != null)
			{
				__os__.compact_uint32((uint)lose_treasures.Count);
				for (int i=0; i < lose_treasures.Count; ++i)
				{
					__os__.marshal(lose_treasures[i]);
				}
			}
			else
			{
				__os__.compact_uint32(0);
			}
			return true;
		}
		if (fieldName == "plunder_lose_record")
		{
			// Same null-to-zero rule as lose_treasures, applied separately to this list.
			if (plunder_lose_record != null)
			{
				__os__.compact_uint32((uint)plunder_lose_record.Count);
				for (int i=0; i < plunder_lose_record.Count; ++i)
				{
					__os__.marshal(plunder_lose_record[i]);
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

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "lose_treasures")
		{
			uint __len__ = __os__.uncompact_uint32();
			lose_treasures = new List<GCostOrBonusResult>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				GCostOrBonusResult val = new GCostOrBonusResult();
				val = (GCostOrBonusResult)__os__.unmarshal(val);
				lose_treasures.Add(val);
			}
			return true;
		}
		if (fieldName == "plunder_lose_record")
		{
			uint __len__ = __os__.uncompact_uint32();
			plunder_lose_record = new List<GPlunderLoseRecord>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				GPlunderLoseRecord val = new GPlunderLoseRecord();
				val = (GPlunderLoseRecord)__os__.unmarshal(val);
				plunder_lose_record.Add(val);
			}
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PlunderTreasureLoseNotify:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// The lists print in declaration order. An empty record list prints as
		// plunder_lose_record:[] while a null one prints as plunder_lose_record:null.
		sb.Append(",lose_treasures:");
		if (lose_treasures != null)
		{
			sb.Append('[');
			for (int i = 0; i < lose_treasures.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				sb.AppendEx(lose_treasures[i]);
			}
			sb.Append("]");
		}
		else
		{
			sb.Append("null");
		}
		sb.Append(",plunder_lose_record:");
		if (plunder_lose_record != null)
		{
			sb.Append('[');
			for (int i = 0; i < plunder_lose_record.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				sb.AppendEx(plunder_lose_record[i]);
			}
			sb.Append("]");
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
