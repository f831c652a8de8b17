/*
 * Carries a GFaction and a list of nested Protocol messages under protocol type 19653. Each field
 * is handled by name. info goes through the stream's generic marshal and unmarshal. factionChats
 * is written as a compact count followed by each message, and it is read back through
 * unmarshal_Protocol, so each element comes back as whatever Protocol object that call returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBaseInfoGet_Re : Protocol
{
	public const int PROTOCOL_TYPE = 19653;


	public GFaction info = new GFaction();
	/// <summary>
	/// Typed as the Protocol base, so elements of any Protocol subclass may be stored and written.
	/// </summary>
	public List<Protocol> factionChats = new List<Protocol>();

	public FactionBaseInfoGet_Re() : base(19653, 0)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("info" == fieldName)
		{
			__os__.marshal(info);
			return true;
		}
		if ("factionChats" == fieldName)
		{
			if (null != factionChats)
			{
				__os__.compact_uint32((uint)factionChats.Count);
				for (int _i_ = 0; _i_ < factionChats.Count; ++_i_)
				{
					__os__.marshal(factionChats[_i_]);
				}
			}
			else
			{
				// A null list writes count 0, which reads back as an empty list rather than null.
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("info" == fieldName)
		{
			info = (GFaction)__os__.unmarshal(info);
			return true;
		}
		if ("factionChats" == fieldName)
		{
			uint _size_ = __os__.uncompact_uint32();
			// A count above int.MaxValue becomes negative after the int cast, and the List
			// constructor throws.
			factionChats = new List<Protocol>((int)_size_);
			for (uint _i_ = 0; _i_ < _size_; ++_i_)
			{
				Protocol _v_ = null;
				_v_ = __os__.unmarshal_Protocol();
				factionChats.Add(_v_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBaseInfoGet_Re:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append(",info:").AppendEx(info);
		sb.Append(",factionChats:");
		if (null != factionChats)
		{
			sb.Append('[');
			for (int _i_ = 0; _i_ < factionChats.Count; ++_i_)
			{
				if (_i_ != 0) sb.Append(',');
				sb.AppendEx(factionChats[_i_]);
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
