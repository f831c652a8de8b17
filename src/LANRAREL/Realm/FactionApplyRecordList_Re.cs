/*
 * Carries a list of GRoleFactionApplyRecord under protocol type 19723. The list travels as a
 * compact count followed by each record in order. Reading rebuilds a fresh list from that count,
 * and AppendTo prints it as a bracketed, comma-separated array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionApplyRecordList_Re : Protocol
{
	public const int PROTOCOL_TYPE = 19723;


	public List<GRoleFactionApplyRecord> factionApplyRecords = new List<GRoleFactionApplyRecord>();

	public FactionApplyRecordList_Re() : base(19723, 12800)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("factionApplyRecords" == fieldName)
		{
			// A null list is written as count 0, so it comes back as an empty list, not null.
			if (null != factionApplyRecords)
			{
				__os__.compact_uint32((uint)factionApplyRecords.Count);
				for (int _i_ = 0; _i_ < factionApplyRecords.Count; ++_i_)
				{
					__os__.marshal(factionApplyRecords[_i_]);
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
		if ("factionApplyRecords" == fieldName)
		{
			uint _size_ = __os__.uncompact_uint32();
			// The count is cast to int for the capacity. A count above int.MaxValue turns
			// negative, and the List constructor throws.
			factionApplyRecords = new List<GRoleFactionApplyRecord>((int)_size_);
			for (uint _i_ = 0; _i_ < _size_; ++_i_)
			{
				GRoleFactionApplyRecord _v_ = new GRoleFactionApplyRecord();
				_v_ = (GRoleFactionApplyRecord)__os__.unmarshal(_v_);
				factionApplyRecords.Add(_v_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionApplyRecordList_Re:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append(",factionApplyRecords:");
		if (null != factionApplyRecords)
		{
			sb.Append('[');
			for (int _i_ = 0; _i_ < factionApplyRecords.Count; ++_i_)
			{
				// A comma goes before every element except the first, so three records print as
				// [a,b,c].
				if (_i_ != 0) sb.Append(',');
				sb.AppendEx(factionApplyRecords[_i_]);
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
