/*
 * Carries a list of GFactionCrossServerFaction under protocol type 21345. Marshalling writes a
 * compact element count and then each entry in list order. Unmarshalling reads that count,
 * pre-sizes a new list with it, and fills it one freshly constructed entry at a time, so the field
 * is replaced rather than appended to.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleCrossServerListGet_Re : Protocol
{
	public const int PROTOCOL_TYPE = 21345;


	public List<GFactionCrossServerFaction> serverList = new List<GFactionCrossServerFaction>();

	public FactionBattleCrossServerListGet_Re() : base(21345, 128)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("serverList" == fieldName)
		{
			if (null != serverList)
			{
				__os__.compact_uint32((uint)serverList.Count);
				for (int _i_ = 0; _i_ < serverList.Count; ++_i_)
				{
					__os__.marshal(serverList[_i_]);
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
		if ("serverList" == fieldName)
		{
			uint _size_ = __os__.uncompact_uint32();
			serverList = new List<GFactionCrossServerFaction>((int)_size_);
			for (uint _i_ = 0; _i_ < _size_; ++_i_)
			{
				// A new instance is handed to unmarshal, and the returned object is what gets
				// stored.
				GFactionCrossServerFaction _v_ = new GFactionCrossServerFaction();
				_v_ = (GFactionCrossServerFaction)__os__.unmarshal(_v_);
				serverList.Add(_v_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleCrossServerListGet_Re:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append(",serverList:");
		if (null != serverList)
		{
			sb.Append('[');
			for (int _i_ = 0; _i_ < serverList.Count; ++_i_)
			{
				// Two entries print as [a,b], and an empty list prints as [].
				if (_i_ != 0) sb.Append(',');
				sb.AppendEx(serverList[_i_]);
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
