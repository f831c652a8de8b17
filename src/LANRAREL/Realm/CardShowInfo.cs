/*
 * Defines protocol message type 21208, which carries two lists: roleIdList of longs and
 * roleIdListNew of GServerRoleId objects. Each list is encoded separately, with its own count from
 * compact_uint32 followed by its items, and each is selected by its own field name. On read, each
 * branch replaces its list with a new one holding exactly the count read. AppendTo prints both
 * lists in brackets, or null where a list is null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CardShowInfo : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21208;

		/// <summary>
		/// Both lists start empty. A null list is still sent, as a count of zero.
		/// </summary>
		public List<long> roleIdList = new List<long>();
		public List<GServerRoleId> roleIdListNew = new List<GServerRoleId>();

		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardShowInfo() : base(PROTOCOL_TYPE, 2048) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleIdList")
			{
				if (roleIdList != null)
				{
					__os__.compact_uint32((uint)roleIdList.Count);
					// Each id goes through the long overload of marshal, which matches the
					// unmarshal_long call in the read branch.
					for (int i = 0; i < roleIdList.Count; ++i)
						__os__.marshal(roleIdList[i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}else if(fieldName == "roleIdListNew")
			{
				if(roleIdListNew != null)
				{
					// GServerRoleId items are marshalled as objects, and the count goes before
					// them just as it does for roleIdList.
					__os__.compact_uint32((uint)roleIdListNew.Count);
					for (int i = 0; i < roleIdListNew.Count; ++i)
						__os__.marshal(roleIdListNew[i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleIdList")
			{
				uint _ssize_0 = __os__.uncompact_uint32();
				roleIdList = new List<long>((int)_ssize_0);
				for (uint _i0 = 0; _i0 < _ssize_0; ++_i0)
				{ long _x = 0;
				_x = __os__.unmarshal_long();
				roleIdList.Add(_x); }
				return true;
			}else if(fieldName == "roleIdListNew")
			{
				// This count is local to its own branch, so the two lists never share a count or a
				// position in the stream.
				uint _ssize_0 = __os__.uncompact_uint32();
				roleIdListNew = new List<GServerRoleId>((int)_ssize_0);
				for(uint _i0 = 0; _i0 < _ssize_0; ++_i0)
				{
					// A new GServerRoleId is created for each item, passed to unmarshal, and the
					// object that comes back is stored.
					GServerRoleId _x = new GServerRoleId();
					_x = (GServerRoleId)__os__.unmarshal(_x);
					roleIdListNew.Add(_x);
				}
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardShowInfo:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",roleIdList:");
			if (roleIdList != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < roleIdList.Count; ++__i)
				{
					if (__i != 0) sb.Append(',');
					sb.Append(roleIdList[__i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",roleIdListNew:");
			if(roleIdListNew != null)
			{
				sb.Append('[');
				for(int __i = 0; __i < roleIdListNew.Count; ++__i)
				{
					if (__i != 0) sb.Append(',');
					// Object elements are printed with AppendEx, while the long ids in the list
					// above use plain Append.
					sb.AppendEx(roleIdListNew[__i]);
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
