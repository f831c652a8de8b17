/*
 * Carries dataMap, a dictionary from byte keys to MarshalData values, under protocol type 21304.
 * Writing emits a compact pair count and then each key followed by its value, in enumeration
 * order. Reading builds a new dictionary sized from the count and fills it with unmarshal_byte and
 * unmarshal_MarshalData. AppendTo prints it as {key:value,...}.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleGetMainPanelData_Re : Protocol
{
	public const int PROTOCOL_TYPE = 21304;


	public Dictionary<byte, MarshalData> dataMap = new Dictionary<byte, MarshalData>();

	public FactionBattleGetMainPanelData_Re() : base(21304, 102400)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("dataMap" == fieldName)
		{
			if (null != dataMap)
			{
				__os__.compact_uint32((uint)dataMap.Count);
				using(Dictionary<byte, MarshalData>.Enumerator _i_ = dataMap.GetEnumerator())
				{
					while(_i_.MoveNext()) 
					{
						byte 	_k_ = _i_.Current.Key;
						__os__.marshal(_k_);
						MarshalData	_v_ = _i_.Current.Value;
						__os__.marshal(_v_);
					}
				}
			}
			else
			{
				// A null map writes count 0 and reads back as an empty dictionary rather than
				// null.
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("dataMap" == fieldName)
		{
			uint _size_ = __os__.uncompact_uint32();
			// A count above int.MaxValue becomes negative after the cast, and the Dictionary
			// constructor throws.
			dataMap  = new Dictionary<byte, MarshalData>((int)_size_);
			for (uint _i_ = 0; _i_ < _size_; ++_i_)
			{
				byte 	_k_ = 0;
				_k_ = __os__.unmarshal_byte();
				MarshalData 	_v_ = null;
				_v_ = __os__.unmarshal_MarshalData();
				// A key repeated in the stream makes Add throw ArgumentException, and byte keys
				// cap a valid map at 256 pairs.
				dataMap.Add(_k_, _v_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleGetMainPanelData_Re:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append(",dataMap:");
		if (null != dataMap)
		{
			sb.Append('{');
			int _i_ = 0;
			using(Dictionary<byte, MarshalData>.Enumerator _it_ = dataMap.GetEnumerator())
			{
				while(_it_.MoveNext())
				{
					// Keys 0 and 7 print as {0:...,7:...}, and an empty map prints as {}.
					if (_i_++ != 0) sb.Append(',');
					sb.Append(_it_.Current.Key  );
					sb.Append(":");
					sb.AppendEx(_it_.Current.Value);
				}
			}
			sb.Append("}");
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
