/*
 * Carries one role's training heroes and the assists that role has received, and converts them to
 * and from an OctetsStream one named field at a time. MarshalField and UnmarshalField each match
 * the requested name against roleid, be_assisted_list and training_heros, handle that field and
 * return true, or return false for any other name. Each list goes on the stream as a compact
 * unsigned count followed by its elements, each written as a nested MarshalData object. AppendTo
 * renders the same three fields as braced text.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionMemberTrainingGround : LANRAREL.Common.MarshalData
	{
		public long roleid = 0L;
		/// <summary>
		/// Starts as an empty list rather than null, so a newly constructed object marshals as
		/// count 0.
		/// </summary>
		public List<GFactionMemberAssistInfo> be_assisted_list = new List<GFactionMemberAssistInfo>();
		public List<GFactionMemberTrainingHero> training_heros = new List<GFactionMemberTrainingHero>();
		public GFactionMemberTrainingGround()
		{
		}

		/// <summary>
		/// Returns the constant 105; every class in this set returns a different value.
		/// </summary>
		public override int GetDataType() 
		{
			return 105;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleid")
			{
				__os__.marshal(roleid);
				return true;
			}
		if (fieldName == "be_assisted_list")
			{
				// A null list is written exactly like an empty one, so a reader gets count 0 and
				// rebuilds an empty list, never null.
				if (be_assisted_list != null)
				{
					// The count goes first so the reader knows how many elements follow; two
					// entries write count 2 and then two nested objects.
					__os__.compact_uint32((uint)be_assisted_list.Count);
					for (int i = 0; i < be_assisted_list.Count; ++i)
					{
						__os__.marshal(be_assisted_list[i]);
					}
				}else{
					__os__.compact_uint32(0);
				}
				return true;
			}
		if (fieldName == "training_heros")
			{
				if (training_heros != null)
				{
					__os__.compact_uint32((uint)training_heros.Count);
					for (int i = 0; i < training_heros.Count; ++i)
					{
						__os__.marshal(training_heros[i]);
					}
				}else{
					__os__.compact_uint32(0);
				}
				return true;
			}
			// Returning false tells the caller that this class has no field by that name.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleid")
			{
				roleid = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "be_assisted_list")
			{
				// Reads the count written by MarshalField, then replaces the whole list, so
				// earlier entries are discarded rather than merged.
				uint count = __os__.uncompact_uint32();
				be_assisted_list = new List<GFactionMemberAssistInfo>((int)count);
				for (uint i = 0; i < count; ++i)
				{
					// Each element starts as a fresh instance, and the object returned by
					// unmarshal, cast back to the element type, is what gets stored.
					GFactionMemberAssistInfo v = new GFactionMemberAssistInfo();
					v = (GFactionMemberAssistInfo)__os__.unmarshal(v);
					be_assisted_list.Add(v);
				}
				return true;
			}
		if (fieldName == "training_heros")
			{
				uint count = __os__.uncompact_uint32();
				training_heros = new List<GFactionMemberTrainingHero>((int)count);
				for (uint i = 0; i < count; ++i)
				{
					GFactionMemberTrainingHero v = new GFactionMemberTrainingHero();
					v = (GFactionMemberTrainingHero)__os__.unmarshal(v);
					training_heros.Add(v);
				}
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Output shape for roleid 7 and two empty lists:
			// {GFactionMemberTrainingGround:{roleid:7,be_assisted_list:[],training_heros:[]}}.
			sb.Append("{GFactionMemberTrainingGround:{");
			sb.Append("roleid:").Append(roleid);
			sb.Append(",be_assisted_list:");
			if (be_assisted_list != null)
			{
				sb.Append('[');
				for (int i = 0; i < be_assisted_list.Count; ++i)
				{
					if (i != 0) sb.Append(',');
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, be_assisted_list[i]);
				}
				sb.Append("]");
			}else{
				sb.Append("null");
			}
			sb.Append(",training_heros:");
			if (training_heros != null)
			{
				sb.Append('[');
				for (int i = 0; i < training_heros.Count; ++i)
				{
					if (i != 0) sb.Append(',');
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, training_heros[i]);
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
