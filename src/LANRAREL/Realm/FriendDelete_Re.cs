/*
 * Carries two lists, 64-bit ids and GServerRoleId entries, and moves them one named field at a
 * time through an OctetsStream, with the same encoding FriendDelete uses. Both lists are written
 * as a compact count followed by their elements. A null list writes count 0 and reads back as an
 * empty list.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class FriendDelete_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 19407;

		public List<Int64> successIds = new List<Int64>();
		public List<GServerRoleId> successIdsNew = new List<LANRAREL.Realm.GServerRoleId>();

		/// <summary>
		/// The first argument repeats PROTOCOL_TYPE.
		/// </summary>
		public FriendDelete_Re() : base(19407, 4096) {}

		protected override Boolean MarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "successIds")
			{
				// Null and empty lists produce the same bytes, a single zero count.
				if (this.successIds != null)
				{
					__os__.compact_uint32((uint)this.successIds.Count);
					foreach (Int64 _e_ in this.successIds)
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
			if (fieldName == "successIdsNew")
			{
				if (this.successIdsNew != null)
				{
					__os__.compact_uint32((uint)this.successIdsNew.Count);
					for (int i = 0; i < this.successIdsNew.Count; i++)
					{
						__os__.marshal(this.successIdsNew[i]);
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
			if (fieldName == "successIds")
			{
				uint _sz_ = __os__.uncompact_uint32();
				// Replaces any existing list. A count above int.MaxValue turns negative in the
				// cast, and the List constructor then throws.
				this.successIds = new List<Int64>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					Int64 tmp = 0;
					tmp = __os__.unmarshal_long();
					this.successIds.Add(tmp);
				}
				return true;
			}
			if (fieldName == "successIdsNew")
			{
				uint _sz_ = __os__.uncompact_uint32();
				this.successIdsNew = new List<LANRAREL.Realm.GServerRoleId>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					// Each entry starts as a new GServerRoleId passed to unmarshal, and the cast
					// result is what gets added.
					GServerRoleId tmp = new GServerRoleId();
					tmp = (GServerRoleId)__os__.unmarshal(tmp);
					this.successIdsNew.Add(tmp);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FriendDelete_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",successIds:");
			if (this.successIds != null)
			{
				sb.Append('[');
				// Comma placement relies on post-increment, so only the first id prints without a
				// leading comma.
				int i = 0;
				foreach (Int64 _e_ in this.successIds)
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
			sb.Append(",successIdsNew:");
			if (this.successIdsNew != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.successIdsNew.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.successIdsNew[i]);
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
