/*
 * Holds three lists for one message: opened farm area ids, passed dungeon ids and per-friend
 * farming status records. Each list travels as a compact unsigned count followed by its elements.
 * MarshalField and UnmarshalField pick the list by its exact field name and return false for any
 * other name. AppendTo prints the same three lists after the type and serial.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FarmFriendStatus_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19609;

		/// <summary>
		/// UnmarshalField assigns a new list instead of clearing this one, so a reference taken
		/// before decoding keeps the old contents.
		/// </summary>
		public System.Collections.Generic.List<int> openedFarmAreaIds = new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<int> dungeonPassedIdList = new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<GFarmingFriendHistoryStatus> friendStatusList = new System.Collections.Generic.List<GFarmingFriendHistoryStatus>();

		public FarmFriendStatus_Re() : base(LANRAREL.Realm.FarmFriendStatus_Re.PROTOCOL_TYPE, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// A null list is written as count 0 and so decodes on the other side as an empty list,
			// not null; for [4,9] the stream gets count 2, then 4 and 9.
			if (fieldName == "openedFarmAreaIds") {
				if (openedFarmAreaIds != null) {
					__os__.compact_uint32((uint)openedFarmAreaIds.Count);
					for (int __for1__ = 0; __for1__ < openedFarmAreaIds.Count; ++__for1__) {
						__os__.marshal(openedFarmAreaIds[__for1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "dungeonPassedIdList") {
				if (dungeonPassedIdList != null) {
					__os__.compact_uint32((uint)dungeonPassedIdList.Count);
					for (int __for1__ = 0; __for1__ < dungeonPassedIdList.Count; ++__for1__) {
						__os__.marshal(dungeonPassedIdList[__for1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "friendStatusList") {
				if (friendStatusList != null) {
					__os__.compact_uint32((uint)friendStatusList.Count);
					for (int __for1__ = 0; __for1__ < friendStatusList.Count; ++__for1__) {
						__os__.marshal(friendStatusList[__for1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "openedFarmAreaIds") {
				// The count is read first and fixes the loop length; a count above int.MaxValue
				// casts to a negative capacity, which the List constructor rejects with
				// ArgumentOutOfRangeException.
				uint ___sz_1___ = __os__.uncompact_uint32();
				openedFarmAreaIds = new System.Collections.Generic.List<int>((int)___sz_1___);
				for (uint __for1__ = 0; __for1__ < ___sz_1___; ++__for1__) {
					int ___item_1___ = new int();

					___item_1___ = __os__.unmarshal_int();
					openedFarmAreaIds.Add(___item_1___);
				}
				return true;
			}
			if (fieldName == "dungeonPassedIdList") {
				uint ___sz_1___ = __os__.uncompact_uint32();
				dungeonPassedIdList = new System.Collections.Generic.List<int>((int)___sz_1___);
				for (uint __for1__ = 0; __for1__ < ___sz_1___; ++__for1__) {
					int ___item_1___ = new int();

					___item_1___ = __os__.unmarshal_int();
					dungeonPassedIdList.Add(___item_1___);
				}
				return true;
			}
			if (fieldName == "friendStatusList") {
				uint ___sz_1___ = __os__.uncompact_uint32();
				friendStatusList = new System.Collections.Generic.List<GFarmingFriendHistoryStatus>((int)___sz_1___);
				for (uint __for1__ = 0; __for1__ < ___sz_1___; ++__for1__) {
					// Each element starts as a new instance that is handed to unmarshal; the
					// returned object is cast back and added.
					GFarmingFriendHistoryStatus ___item_1___ = new GFarmingFriendHistoryStatus();

					___item_1___ = (GFarmingFriendHistoryStatus)__os__.unmarshal(___item_1___);
					friendStatusList.Add(___item_1___);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Produces one line such as
		/// {FarmFriendStatus_Re:{type:19609,serial:S,openedFarmAreaIds:[3,5],...}}; a null list
		/// prints as null and an empty one as [].
		/// </summary>
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FarmFriendStatus_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",openedFarmAreaIds:");
			if (openedFarmAreaIds != null) {
				sb.Append('[');
				for (int __for1__ = 0; __for1__ < openedFarmAreaIds.Count; ++__for1__) {
					// Commas go only between elements, never before the first.
					if (__for1__ != 0)
						sb.Append(',');
					sb.Append(openedFarmAreaIds[__for1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",dungeonPassedIdList:");
			if (dungeonPassedIdList != null) {
				sb.Append('[');
				for (int __for1__ = 0; __for1__ < dungeonPassedIdList.Count; ++__for1__) {
					if (__for1__ != 0)
						sb.Append(',');
					sb.Append(dungeonPassedIdList[__for1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",friendStatusList:");
			if (friendStatusList != null) {
				sb.Append('[');
				for (int __for1__ = 0; __for1__ < friendStatusList.Count; ++__for1__) {
					if (__for1__ != 0)
						sb.Append(',');
					// Record elements go through ProtocolExtension.AppendEx instead of a plain
					// Append.
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, friendStatusList[__for1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
