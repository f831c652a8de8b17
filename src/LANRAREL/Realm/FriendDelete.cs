/*
 * Carries two lists of role identifiers, 64-bit ids and GServerRoleId entries, and encodes,
 * decodes and prints them one named field at a time. Each list goes on the wire as a compact count
 * followed by its elements. A null list is written as count 0 and always reads back as a new,
 * non-null list.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class FriendDelete : Protocol
	{
		public new const int PROTOCOL_TYPE = 19406;

		public List<Int64> uuids = new List<Int64>();
		public List<GServerRoleId> serverRoleIds = new List<LANRAREL.Realm.GServerRoleId>();

		/// <summary>
		/// The first argument repeats PROTOCOL_TYPE.
		/// </summary>
		public FriendDelete() : base(19406, 4096) {}

		protected override Boolean MarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "uuids")
			{
				if (this.uuids != null)
				{
					__os__.compact_uint32((uint)this.uuids.Count);
					// Each id is written with the Int64 overload, matching unmarshal_long on the
					// read side.
					foreach (Int64 _e_ in this.uuids)
					{
						__os__.marshal(_e_);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "serverRoleIds")
			{
				if (this.serverRoleIds != null)
				{
					__os__.compact_uint32((uint)this.serverRoleIds.Count);
					for (int i = 0; i < this.serverRoleIds.Count; i++)
					{
						__os__.marshal(this.serverRoleIds[i]);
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

		protected override Boolean UnmarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "uuids")
			{
				// A count of 3 here is followed by three longs, which are read into a list
				// pre-sized to 3. Any existing list is replaced.
				uint _sz_ = __os__.uncompact_uint32();
				this.uuids = new List<Int64>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					Int64 tmp = 0;
					tmp = __os__.unmarshal_long();
					this.uuids.Add(tmp);
				}
				return true;
			}
			if (fieldName == "serverRoleIds")
			{
				uint _sz_ = __os__.uncompact_uint32();
				this.serverRoleIds = new List<LANRAREL.Realm.GServerRoleId>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					GServerRoleId tmp = new GServerRoleId();
					tmp = (GServerRoleId)__os__.unmarshal(tmp);
					this.serverRoleIds.Add(tmp);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FriendDelete:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",uuids:");
			if (this.uuids != null)
			{
				sb.Append('[');
				// The counter only drives the comma: i++ != 0 is false just for the first id, so
				// ids 5 and 7 print as [5,7].
				int i = 0;
				foreach (Int64 _e_ in this.uuids)
				{
					if (i++ != 0) sb.Append(',');
					sb.Append(_e_);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",serverRoleIds:");
			if (this.serverRoleIds != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.serverRoleIds.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.serverRoleIds[i]);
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
