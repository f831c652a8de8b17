/*
 * Message carrying a list of GServerRoleId structures. The list is sent as a compact count
 * followed by each structure marshalled in order, and is read back into a new list of freshly
 * created elements. AppendTo renders the elements comma-separated in brackets.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonFactionBossFocusRole : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=20118;
		public List<GServerRoleId> roleList = new List<GServerRoleId>();
		public MultiBattleDungeonFactionBossFocusRole() : base ( 20118, 128 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="roleList"){
			// A null list is encoded as count zero, so the reader builds an empty list rather than
			// null.
			if(roleList!=null){
				__os__.compact_uint32((uint)(roleList.Count));
				for (int i = 0; i < roleList.Count; ++i){
					__os__.marshal((MarshalData)roleList[i]);
				}
			}else{
				__os__.compact_uint32((uint)0);
			}
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="roleList"){
					uint size_roleList = __os__.uncompact_uint32();
					// The list is replaced on each read and sized from the count. A count over
					// int.MaxValue goes negative in the cast, and the List constructor throws.
					roleList = new List<GServerRoleId>((int)size_roleList);
					for (uint i_roleList = 0; i_roleList < size_roleList; ++i_roleList){
						// Each element starts as a new GServerRoleId handed to unmarshal. The
						// returned object is what gets added.
						GServerRoleId _x_ = new GServerRoleId();
						_x_=(GServerRoleId)__os__.unmarshal((MarshalData)_x_);
							roleList.Add(_x_);
					}
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonFactionBossFocusRole:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",roleList:");
			if(roleList!=null){
				sb.Append('[');
				for (int i = 0; i < roleList.Count; ++i){
					// The comma goes before every element except index 0, so one role prints as
					// [x] and none prints as [].
					if (i != 0) sb.Append(',');
					sb.AppendEx(roleList[i]);
				}
				sb.Append("]");
			}else{
					sb.Append("null");
			}

			sb.Append("}}");
			return sb;
		}
	}
}
