/*
 * Holds a set of friend-related lists, a map from integers to strings, and several counters and
 * histories, and moves them between its fields and an OctetsStream one named field at a time.
 * MarshalField writes a field and UnmarshalField reads it back, and both use the same encoding for
 * each name, so the two branches for a field must change together. Each list and the map goes out
 * as a compact count followed by its elements, and scalars are written directly. AppendTo renders
 * every field into a single text line made of nested braces.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace LANRAREL.Realm
{
	public class FriendDataGet_Re : Protocol
	{
		/// <summary>
		/// Same value as the type number that the constructor passes to the base class.
		/// </summary>
		public const int PROTOCOL_TYPE = 19429;

		public string version = "";
		/// <summary>
		/// Every list and the map start empty rather than null. A null collection is still
		/// marshalled as a zero count, and unmarshalling always replaces it with a new, non-null
		/// collection.
		/// </summary>
		public List<GFriend> friendList = new List<LANRAREL.Realm.GFriend>();
		public List<GFriendApplicant> friendApplicantList = new List<LANRAREL.Realm.GFriendApplicant>();
		public int bribeCount = 0;
		public int wormKillCount = 0;
		/// <summary>
		/// Elements are whole protocol messages, read back with unmarshal_Protocol rather than into
		/// a pre-built instance like the other lists.
		/// </summary>
		public List<Protocol> offlineMessages = new List<LANRAREL.IO.Protocol>();
		public List<GBasicRoleInfo> recentContacts = new List<LANRAREL.Realm.GBasicRoleInfo>();
		/// <summary>
		/// On the wire each pair is an Int32 key followed by its string.
		/// </summary>
		public Dictionary<int, string> commonSentenceMap = new Dictionary<int, string>();
		public List<GBasicRoleInfo> blackList = new List<LANRAREL.Realm.GBasicRoleInfo>();
		/// <summary>
		/// This is the only 64-bit scalar here and both branches use the long overloads, so
		/// changing its type means changing both.
		/// </summary>
		public long lastSendFreeFlowerTime = 0;
		public int flowerReceivedTotal = 0;
		public int flowerReceivedWeekly = 0;
		public int flowerSentTotal = 0;
		public int flowerSentWeekly = 0;
		public int flowerSendConfId = 0;
		public List<GFlowerHistory> flowerHistories = new List<LANRAREL.Realm.GFlowerHistory>();
		public int giftClosenessWeek = 0;
		public int giftClosenessTotal = 0;
		public List<GGiftReceiveHistory> giftHistories = new List<LANRAREL.Realm.GGiftReceiveHistory>();

		/// <summary>
		/// The first argument repeats PROTOCOL_TYPE.
		/// </summary>
		public FriendDataGet_Re() : base(19429, 10240) {}

		/// <summary>
		/// Writes the single field named by fieldName and returns true, or returns false when the
		/// name matches none of this class's fields. Each collection is written as a compact_uint32
		/// count and then its elements in order, so a list of three friends becomes a count of 3
		/// followed by three marshalled GFriend values.
		/// </summary>
		protected override Boolean MarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				__os__.marshal(this.version);
				return true;
			}
			if (fieldName == "friendList")
			{
				// A null list is written as count 0, which is the same bytes as an empty list, so
				// the reader cannot tell the two apart.
				if (this.friendList != null)
				{
					__os__.compact_uint32((uint)this.friendList.Count);
					for (int i = 0; i < this.friendList.Count; i++)
					{
						__os__.marshal(this.friendList[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "friendApplicantList")
			{
				if (this.friendApplicantList != null)
				{
					__os__.compact_uint32((uint)this.friendApplicantList.Count);
					for (int i = 0; i < this.friendApplicantList.Count; i++)
					{
						__os__.marshal(this.friendApplicantList[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "bribeCount")
			{
				__os__.marshal(this.bribeCount);
				return true;
			}
			if (fieldName == "wormKillCount")
			{
				__os__.marshal(this.wormKillCount);
				return true;
			}
			if (fieldName == "offlineMessages")
			{
				if (this.offlineMessages != null)
				{
					// Each element is marshalled through the Protocol overload, matching
					// unmarshal_Protocol on the read side.
					__os__.compact_uint32((uint)this.offlineMessages.Count);
					for (int i = 0; i < this.offlineMessages.Count; i++)
					{
						__os__.marshal(this.offlineMessages[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "recentContacts")
			{
				if (this.recentContacts != null)
				{
					__os__.compact_uint32((uint)this.recentContacts.Count);
					for (int i = 0; i < this.recentContacts.Count; i++)
					{
						__os__.marshal(this.recentContacts[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "commonSentenceMap")
			{
				if (this.commonSentenceMap != null)
				{
					__os__.compact_uint32((uint)this.commonSentenceMap.Count);
					// Pairs go out in the dictionary's enumeration order, each as an Int32 key and
					// then its string.
					foreach (var								_e_in_commonSentenceMap_ in this.commonSentenceMap)
					{
						Int32 _k_ = _e_in_commonSentenceMap_.Key;
						__os__.marshal(_k_);
						String _v_ = _e_in_commonSentenceMap_.Value;
						__os__.marshal(_v_);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "blackList")
			{
				if (this.blackList != null)
				{
					__os__.compact_uint32((uint)this.blackList.Count);
					for (int i = 0; i < this.blackList.Count; i++)
					{
						__os__.marshal(this.blackList[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "lastSendFreeFlowerTime")
			{
				__os__.marshal(this.lastSendFreeFlowerTime);
				return true;
			}
			if (fieldName == "flowerReceivedTotal")
			{
				__os__.marshal(this.flowerReceivedTotal);
				return true;
			}
			if (fieldName == "flowerReceivedWeekly")
			{
				__os__.marshal(this.flowerReceivedWeekly);
				return true;
			}
			if (fieldName == "flowerSentTotal")
			{
				__os__.marshal(this.flowerSentTotal);
				return true;
			}
			if (fieldName == "flowerSentWeekly")
			{
				__os__.marshal(this.flowerSentWeekly);
				return true;
			}
			if (fieldName == "flowerSendConfId")
			{
				__os__.marshal(this.flowerSendConfId);
				return true;
			}
			if (fieldName == "flowerHistories")
			{
				if (this.flowerHistories != null)
				{
					__os__.compact_uint32((uint)this.flowerHistories.Count);
					for (int i = 0; i < this.flowerHistories.Count; i++)
					{
						__os__.marshal(this.flowerHistories[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "giftClosenessWeek")
			{
				__os__.marshal(this.giftClosenessWeek);
				return true;
			}
			if (fieldName == "giftClosenessTotal")
			{
				__os__.marshal(this.giftClosenessTotal);
				return true;
			}
			if (fieldName == "giftHistories")
			{
				if (this.giftHistories != null)
				{
					__os__.compact_uint32((uint)this.giftHistories.Count);
					for (int i = 0; i < this.giftHistories.Count; i++)
					{
						__os__.marshal(this.giftHistories[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			// No branch matched, so nothing has been written to the stream.
			return false;
		}

		/// <summary>
		/// Reads the single named field from the stream and replaces its current value, or returns
		/// false for an unknown name without reading anything. For a collection it first reads the
		/// compact count and then exactly that many elements, so a count of 2 for friendList yields
		/// a new list of two GFriend entries.
		/// </summary>
		protected override Boolean UnmarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				this.version = __os__.unmarshal_String();
				return true;
			}
			if (fieldName == "friendList")
			{
				uint _sz_ = __os__.uncompact_uint32();
				// The count is cast to int for the initial capacity. A count above int.MaxValue
				// becomes negative, and the List constructor then throws
				// ArgumentOutOfRangeException.
				this.friendList = new List<LANRAREL.Realm.GFriend>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					// A fresh instance is created for each element and handed to unmarshal, and
					// the returned object, cast back, is what gets stored.
					GFriend tmp = new GFriend();
					tmp = (GFriend)__os__.unmarshal(tmp);
					this.friendList.Add(tmp);
				}
				return true;
			}
			if (fieldName == "friendApplicantList")
			{
				uint _sz_ = __os__.uncompact_uint32();
				this.friendApplicantList = new List<LANRAREL.Realm.GFriendApplicant>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					GFriendApplicant tmp = new GFriendApplicant();
					tmp = (GFriendApplicant)__os__.unmarshal(tmp);
					this.friendApplicantList.Add(tmp);
				}
				return true;
			}
			if (fieldName == "bribeCount")
			{
				this.bribeCount = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "wormKillCount")
			{
				this.wormKillCount = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "offlineMessages")
			{
				uint _sz_ = __os__.uncompact_uint32();
				this.offlineMessages = new List<LANRAREL.IO.Protocol>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					// No instance is prepared here, because unmarshal_Protocol yields the element
					// itself.
					Protocol tmp = null;
					tmp = __os__.unmarshal_Protocol();
					this.offlineMessages.Add(tmp);
				}
				return true;
			}
			if (fieldName == "recentContacts")
			{
				uint _sz_ = __os__.uncompact_uint32();
				this.recentContacts = new List<LANRAREL.Realm.GBasicRoleInfo>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					GBasicRoleInfo tmp = new GBasicRoleInfo();
					tmp = (GBasicRoleInfo)__os__.unmarshal(tmp);
					this.recentContacts.Add(tmp);
				}
				return true;
			}
			if (fieldName == "commonSentenceMap")
			{
				uint _sz_ = __os__.uncompact_uint32();
				this.commonSentenceMap = new Dictionary<Int32, String>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					Int32 k = 0;
					String v = "";
					k = __os__.unmarshal_int();
					v = __os__.unmarshal_String();
					// Dictionary.Add throws ArgumentException if the stream carries the same key
					// twice, which leaves the newly assigned map partly filled.
					this.commonSentenceMap.Add(k, v);
				}
				return true;
			}
			if (fieldName == "blackList")
			{
				uint _sz_ = __os__.uncompact_uint32();
				this.blackList = new List<LANRAREL.Realm.GBasicRoleInfo>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					GBasicRoleInfo tmp = new GBasicRoleInfo();
					tmp = (GBasicRoleInfo)__os__.unmarshal(tmp);
					this.blackList.Add(tmp);
				}
				return true;
			}
			if (fieldName == "lastSendFreeFlowerTime")
			{
				// Read as long to match the long that MarshalField writes.
				this.lastSendFreeFlowerTime = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "flowerReceivedTotal")
			{
				this.flowerReceivedTotal = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "flowerReceivedWeekly")
			{
				this.flowerReceivedWeekly = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "flowerSentTotal")
			{
				this.flowerSentTotal = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "flowerSentWeekly")
			{
				this.flowerSentWeekly = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "flowerSendConfId")
			{
				this.flowerSendConfId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "flowerHistories")
			{
				uint _sz_ = __os__.uncompact_uint32();
				this.flowerHistories = new List<LANRAREL.Realm.GFlowerHistory>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					GFlowerHistory tmp = new GFlowerHistory();
					tmp = (GFlowerHistory)__os__.unmarshal(tmp);
					this.flowerHistories.Add(tmp);
				}
				return true;
			}
			if (fieldName == "giftClosenessWeek")
			{
				this.giftClosenessWeek = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "giftClosenessTotal")
			{
				this.giftClosenessTotal = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "giftHistories")
			{
				uint _sz_ = __os__.uncompact_uint32();
				this.giftHistories = new List<LANRAREL.Realm.GGiftReceiveHistory>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					GGiftReceiveHistory tmp = new GGiftReceiveHistory();
					tmp = (GGiftReceiveHistory)__os__.unmarshal(tmp);
					this.giftHistories.Add(tmp);
				}
				return true;
			}
			// Unknown name, so nothing is read from the stream.
			return false;
		}

		/// <summary>
		/// Appends a one-line text form such as
		/// {FriendDataGet_Re:{type:...,serial:...,version:...,friendList:[...],...}} and returns
		/// the same builder so calls can chain. Unlike marshalling, a null collection prints as
		/// null while an empty one prints as [].
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FriendDataGet_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",version:").AppendEx(this.version);
			sb.Append(",friendList:");
			if (this.friendList != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.friendList.Count; i++)
				{
					// A comma goes before every item except the first, so two friends print as
					// [a,b].
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.friendList[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",friendApplicantList:");
			if (this.friendApplicantList != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.friendApplicantList.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.friendApplicantList[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",bribeCount:").Append(this.bribeCount);
			sb.Append(",wormKillCount:").Append(this.wormKillCount);
			sb.Append(",offlineMessages:");
			if (this.offlineMessages != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.offlineMessages.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.offlineMessages[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",recentContacts:");
			if (this.recentContacts != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.recentContacts.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.recentContacts[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",commonSentenceMap:");
			if (this.commonSentenceMap != null)
			{
				// The map prints in braces as key:value pairs, for example {1:...,2:...}, with
				// keys written by Append and values by AppendEx.
				sb.Append('{');
				int i = 0;
				foreach (var							_e_in_commonSentenceMap_ in this.commonSentenceMap)
				{
					// Post-increment means the test sees 0 only on the first pair, so no comma
					// leads the list.
					if (i++ != 0) sb.Append(',');
					sb.Append(_e_in_commonSentenceMap_.Key);
					sb.Append(":");
					sb.AppendEx(_e_in_commonSentenceMap_.Value);
				}
				sb.Append("}");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",blackList:");
			if (this.blackList != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.blackList.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.blackList[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",lastSendFreeFlowerTime:").Append(this.lastSendFreeFlowerTime);
			sb.Append(",flowerReceivedTotal:").Append(this.flowerReceivedTotal);
			sb.Append(",flowerReceivedWeekly:").Append(this.flowerReceivedWeekly);
			sb.Append(",flowerSentTotal:").Append(this.flowerSentTotal);
			sb.Append(",flowerSentWeekly:").Append(this.flowerSentWeekly);
			sb.Append(",flowerSendConfId:").Append(this.flowerSendConfId);
			sb.Append(",flowerHistories:");
			if (this.flowerHistories != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.flowerHistories.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.flowerHistories[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",giftClosenessWeek:").Append(this.giftClosenessWeek);
			sb.Append(",giftClosenessTotal:").Append(this.giftClosenessTotal);
			sb.Append(",giftHistories:");
			if (this.giftHistories != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.giftHistories.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.giftHistories[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			// Closes both the inner field block and the outer wrapper opened at the start.
			sb.Append("}}");
			return sb;
		}
	}
}
