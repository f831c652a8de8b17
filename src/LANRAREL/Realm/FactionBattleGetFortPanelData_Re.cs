/*
 * Carries regionIndex, mapIndex and fortIndex together with dataMap, a dictionary from byte keys
 * to MarshalData values, under protocol type 21310. The scalar fields use the stream's typed
 * calls. dataMap is written as a compact count followed by key-value pairs and is rebuilt into a
 * new dictionary on read. AppendTo prints the map as {key:value,...}.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleGetFortPanelData_Re : Protocol
{
	public const int PROTOCOL_TYPE = 21310;


	public byte regionIndex = 0;
	public int mapIndex = 0;
	public byte fortIndex = 0;
	/// <summary>
	/// Byte keys limit the map to 256 distinct entries.
	/// </summary>
	public Dictionary<byte, MarshalData> dataMap = new Dictionary<byte, MarshalData>();

	public FactionBattleGetFortPanelData_Re() : base(21310, 102400)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("regionIndex" == fieldName)
		{
			__os__.marshal(regionIndex);
			return true;
		}
		if ("mapIndex" == fieldName)
		{
			__os__.marshal(mapIndex);
			return true;
		}
		if ("fortIndex" == fieldName)
		{
			__os__.marshal(fortIndex);
			return true;
		}
		if ("dataMap" == fieldName)
		{
			if (null != dataMap)
			{
				__os__.compact_uint32((uint)dataMap.Count);
				// Pairs are written in the dictionary's enumeration order, each key immediately
				// followed by its value.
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
				// A null map is written as count 0 and reads back as an empty dictionary.
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("regionIndex" == fieldName)
		{
			regionIndex = __os__.unmarshal_byte();
			return true;
		}
		if ("mapIndex" == fieldName)
		{
			mapIndex = __os__.unmarshal_int();
			return true;
		}
		if ("fortIndex" == fieldName)
		{
			fortIndex = __os__.unmarshal_byte();
			return true;
		}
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
				// Add throws ArgumentException if the stream holds the same key twice.
				dataMap.Add(_k_, _v_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleGetFortPanelData_Re:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append(",regionIndex:").Append(regionIndex);
		sb.Append(",mapIndex:").Append(mapIndex);
		sb.Append(",fortIndex:").Append(fortIndex);
		sb.Append(",dataMap:");
		if (null != dataMap)
		{
			sb.Append('{');
			int _i_ = 0;
			using(Dictionary<byte, MarshalData>.Enumerator _it_ = dataMap.GetEnumerator())
			{
				while(_it_.MoveNext())
				{
					// The post-increment puts a comma before every pair except the first, so keys
					// 1 and 4 print as {1:...,4:...}.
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
