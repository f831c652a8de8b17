/*
 * Holds one role's entry in a server battle: a rank, a nested GSimpleRoleInfo and GBattleHero, two
 * ints, and a list of strings. MarshalField and UnmarshalField handle one named field per call.
 * Scalars use the int encoding, nested records go through the stream's object overloads, and the
 * list is written as a compact count followed by its strings. AppendTo renders the list in
 * brackets, or as null when the list is absent.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{

namespace Realm
{
	public class GServerBattleBastionRoleInfo : LANRAREL.Common.MarshalData
	{
		public int rank = 0;
		/// <summary>
		/// Both nested records start as fresh instances, so marshaling and AppendTo have an object
		/// to use before anything is read.
		/// </summary>
		public GSimpleRoleInfo simpleRole = new GSimpleRoleInfo();
		public GBattleHero mainPartner = new GBattleHero();
		public int remainWear = 0;
		/// <summary>
		/// Starts empty, and UnmarshalField replaces it with a new list on every read.
		/// </summary>
		public List<String> topDestroyPlayer = new List<String>();
		public int defenseTime = 0;
		public GServerBattleBastionRoleInfo()
		{
		}

		public override int GetDataType() { return 22508; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rank")
			{
				__os__.marshal(rank);
				return true;
			}
			else if (fieldName == "simpleRole")
			{
				__os__.marshal(simpleRole);
				return true;
			}
			else if (fieldName == "mainPartner")
			{
				__os__.marshal(mainPartner);
				return true;
			}
			else if (fieldName == "remainWear")
			{
				__os__.marshal(remainWear);
				return true;
			}
			else if (fieldName == "topDestroyPlayer")
			{
				// A null list is written the same way as an empty one, with count 0, so after a
				// round trip it comes back as an empty list, not null.
				if (topDestroyPlayer != null)
				{
					// The element count goes first as a compact uint32, and UnmarshalField reads
					// that count to know how many strings follow.
					__os__.compact_uint32((uint)topDestroyPlayer.Count);
					for (int i = 0; i < topDestroyPlayer.Count; i++)
					{
						__os__.marshal(topDestroyPlayer[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "defenseTime")
			{
				__os__.marshal(defenseTime);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rank")
			{
				rank = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "simpleRole")
			{
				// The existing object is passed to unmarshal, and the cast result replaces the
				// field.
				simpleRole = (LANRAREL.Realm.GSimpleRoleInfo)__os__.unmarshal(simpleRole);
				return true;
			}
			else if (fieldName == "mainPartner")
			{
				mainPartner = (LANRAREL.Realm.GBattleHero)__os__.unmarshal(mainPartner);
				return true;
			}
			else if (fieldName == "remainWear")
			{
				remainWear = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "topDestroyPlayer")
			{
				// Reads the count written by compact_uint32, then exactly that many strings in
				// order. A count of 0 yields an empty list.
				uint _sz_ = __os__.uncompact_uint32();
				// Pre-sizes the new list to the decoded count.
				topDestroyPlayer = new List<String>((int)_sz_);
				String _v_ = "";
				for (uint _i_ = 0; _i_ < _sz_; _i_++)
				{
					_v_ = "";
					_v_ = __os__.unmarshal_String();
					topDestroyPlayer.Add(_v_);
				}
				return true;
			}
			else if (fieldName == "defenseTime")
			{
				defenseTime = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GServerBattleBastionRoleInfo:{");
			sb.Append("rank:").Append(rank);
			sb.Append(",simpleRole:").AppendEx(simpleRole);
			sb.Append(",mainPartner:").AppendEx(mainPartner);
			sb.Append(",remainWear:").Append(remainWear);
			sb.Append(",topDestroyPlayer:");
			// A null list prints as null, while an empty list prints as [].
			if (topDestroyPlayer != null)
			{
				sb.Append('[');
				for (int i = 0; i < topDestroyPlayer.Count; i++)
				{
					if (i != 0) sb.Append(',');
					// Entries are separated by commas only between items, so two names a and b
					// give [ ] around a,b, in the form AppendEx produces for each string.
					sb.AppendEx(topDestroyPlayer[i]);
				}
				sb.Append("]");
			}
			else
			{
				// This branch is reached only when the field was set to null after construction,
				// since UnmarshalField always assigns a list.
				sb.Append("null");
			}
			sb.Append(",defenseTime:").Append(defenseTime);
			sb.Append("}}");
			return sb;
		}
	}

}
}
