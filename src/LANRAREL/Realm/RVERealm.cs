/*
 * Defines request, reply and notify messages built on Protocol, each with a fixed type code and a
 * second number passed to the base constructor. Each class's MarshalField and UnmarshalField
 * handle only their own field names and return false for any other name. A list goes on the wire
 * as a compact uint32 count followed by its elements. A null list is written as count zero, and
 * reading always assigns a fresh list. AppendTo renders the message as brace-wrapped text,
 * starting with the class name, type code and serial.
 */
using System;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Net.Sockets;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	//	修改英雄-残兵
	public class HeroTroopsSwitch : Protocol
	{
		/// <summary>
		/// Type code handed to the Protocol base; the matching reply HeroTroopsSwitch_Re uses the
		/// next code, 10513.
		/// </summary>
		public const int PROTOCOL_TYPE = 10512;

		public HeroTroopsSwitch() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		/// <summary>
		/// Sent as a bool, before the two 64-bit hero values and the two lists whenever all five
		/// names are marshalled.
		/// </summary>
		public bool replace = false;
		public System.Int64 replacedHero = 0;
		public System.Int64 replaceHero = 0;
		/// <summary>
		/// Elements travel as 64-bit integers; a null list is sent as count 0, so the receiver gets
		/// an empty list rather than null.
		/// </summary>
		public List<System.Int64> hero_troops = new List<System.Int64>();
		public List<System.Int64> hero_assist_troops = new List<System.Int64>();

		/// <summary>
		/// Writes the single field whose name matches and returns true; any other name writes
		/// nothing and returns false. Names are compared with ordinal, case-sensitive string
		/// equality, so they must match exactly.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "replace")
			{
				__os__.marshal(replace);
				return true;
			}

			if (fieldName == "replacedHero")
			{
				__os__.marshal(replacedHero);
				return true;
			}

			if (fieldName == "replaceHero")
			{
				__os__.marshal(replaceHero);
				return true;
			}

			if (fieldName == "hero_troops")
			{
				if (hero_troops != null)
				{
					// List layout is the element count, then each element in index order; for
					// example, [7, 9] writes count 2, then 7, then 9.
					__os__.compact_uint32((uint)hero_troops.Count);
					for (int __i__ = 0; __i__ < hero_troops.Count; __i__++)
					{
						__os__.marshal(hero_troops[__i__]);
					}
				}
				else
				{
					// A null list writes the same bytes as an empty one, so the reader cannot tell
					// the two apart.
					__os__.compact_uint32(0);
				}
				return true;
			}

			if (fieldName == "hero_assist_troops")
			{
				if (hero_assist_troops != null)
				{
					__os__.compact_uint32((uint)hero_assist_troops.Count);
					for (int __i__ = 0; __i__ < hero_assist_troops.Count; __i__++)
					{
						__os__.marshal(hero_assist_troops[__i__]);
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

		/// <summary>
		/// Mirror of MarshalField: for each matched name it reads exactly what MarshalField writes,
		/// so the element types on both sides must stay the same.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "replace")
			{
				replace = __os__.unmarshal_bool();
				return true;
			}

			if (fieldName == "replacedHero")
			{
				replacedHero = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "replaceHero")
			{
				replaceHero = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "hero_troops")
			{
				// A count above int.MaxValue wraps negative in the int cast below, and the List
				// constructor then throws, leaving the field unchanged.
				uint __size__ = __os__.uncompact_uint32();
				// Each read replaces the field with a new list, so earlier contents are dropped
				// and the field is non-null afterwards.
				hero_troops = new List<System.Int64>((int)__size__);
				for (uint __i__ = 0; __i__ < __size__; __i__++)
				{
					System.Int64 __v__ = (System.Int64)0;
					__v__ = __os__.unmarshal_long();
					hero_troops.Add(__v__);
				}
				return true;
			}

			if (fieldName == "hero_assist_troops")
			{
				uint __size__ = __os__.uncompact_uint32();
				hero_assist_troops = new List<System.Int64>((int)__size__);
				for (uint __i__ = 0; __i__ < __size__; __i__++)
				{
					System.Int64 __v__ = (System.Int64)0;
					__v__ = __os__.unmarshal_long();
					hero_assist_troops.Add(__v__);
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Example: replace true, heroes 5 and 6, troops [1,2] and an empty assist list give
		/// {HeroTroopsSwitch:{type:10512,serial:…,replace:True,replacedHero:5,replaceHero:6,hero_troops:[1,2],hero_assist_troops:[]}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTroopsSwitch:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",replace:").Append(replace);
			sb.Append(",replacedHero:").Append(replacedHero);
			sb.Append(",replaceHero:").Append(replaceHero);
			sb.Append(",hero_troops:");
			// Unlike marshalling, the text form prints null for a null list, so it does
			// distinguish null from empty.
			if (hero_troops != null)
			{
				sb.Append('[');
				for (int __i__ = 0; __i__ < hero_troops.Count; __i__++)
				{
					// The comma goes before every element except the first, so there is no
					// trailing separator.
					if (__i__ != 0) sb.Append(',');
					sb.Append(hero_troops[__i__]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",hero_assist_troops:");
			if (hero_assist_troops != null)
			{
				sb.Append('[');
				for (int __i__ = 0; __i__ < hero_assist_troops.Count; __i__++)
				{
					if (__i__ != 0) sb.Append(',');
					sb.Append(hero_assist_troops[__i__]);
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
	};

	public class HeroTroopsSwitch_Re : Protocol
	{
		/// <summary>
		/// Reply code, one above the request HeroTroopsSwitch.
		/// </summary>
		public const int PROTOCOL_TYPE = 10513;

		public HeroTroopsSwitch_Re() :
			base(PROTOCOL_TYPE, 32)
		{
		}

		/// <summary>
		/// The result is carried as a byte, while HeroWarTroopsSwitch_Re carries a bool, so the two
		/// replies differ on the wire; the byte's values are not interpreted here.
		/// </summary>
		public byte is_success = (byte)0;

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "is_success")
			{
				__os__.marshal(is_success);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "is_success")
			{
				is_success = __os__.unmarshal_byte();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTroopsSwitch_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",is_success:").Append(is_success);
			sb.Append("}}");
			return sb;
		}
	};

	//	英雄升阶
	public class HeroUpgrade : Protocol
	{
		/// <summary>
		/// Code 10510, with the reply HeroUpgrade_Re at 10511.
		/// </summary>
		public const int PROTOCOL_TYPE = 10510;

		public HeroUpgrade() :
			base(PROTOCOL_TYPE, 128)
		{
		}

		/// <summary>
		/// Written as a 64-bit value and read back with unmarshal_long.
		/// </summary>
		public System.Int64 hero_uuid = 0;
		/// <summary>
		/// A 32-bit int, read back with unmarshal_int.
		/// </summary>
		public int grade = 0;

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "hero_uuid")
			{
				__os__.marshal(hero_uuid);
				return true;
			}

			if (fieldName == "grade")
			{
				__os__.marshal(grade);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "hero_uuid")
			{
				hero_uuid = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "grade")
			{
				grade = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroUpgrade:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",hero_uuid:").Append(hero_uuid);
			sb.Append(",grade:").Append(grade);
			sb.Append("}}");
			return sb;
		}
	};

	public class HeroUpgrade_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 10511;

		public HeroUpgrade_Re() :
			base(PROTOCOL_TYPE, 20480)
		{
		}

		/// <summary>
		/// Nested result written through the stream's marshal overload; it starts as a new
		/// instance, so it is non-null until something assigns null.
		/// </summary>
		public GCostOrBonusResult result = new GCostOrBonusResult();

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "result")
			{
				__os__.marshal(result);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "result")
			{
				// The existing instance is passed to unmarshal, and the returned object, cast
				// back, becomes the field.
				result = (GCostOrBonusResult)__os__.unmarshal(result);
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroUpgrade_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",result:").AppendEx(result);
			sb.Append("}}");
			return sb;
		}
	};

	//	修改攻守英雄残兵
	public class HeroWarTroopsSwitch : Protocol
	{
		/// <summary>
		/// Code 10514, with the reply HeroWarTroopsSwitch_Re at 10515.
		/// </summary>
		public const int PROTOCOL_TYPE = 10514;

		public HeroWarTroopsSwitch() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		/// <summary>
		/// Single byte whose values are not interpreted in this class.
		/// </summary>
		public byte func_enum = (byte)0;
		/// <summary>
		/// Unlike HeroTroopsSwitch.hero_troops, elements here are 32-bit ints, so the two lists
		/// have different wire layouts despite sharing a name.
		/// </summary>
		public List<int> hero_troops = new List<int>();

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "func_enum")
			{
				__os__.marshal(func_enum);
				return true;
			}

			if (fieldName == "hero_troops")
			{
				if (hero_troops != null)
				{
					__os__.compact_uint32((uint)hero_troops.Count);
					for (int __i__ = 0; __i__ < hero_troops.Count; __i__++)
					{
						__os__.marshal(hero_troops[__i__]);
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

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "func_enum")
			{
				func_enum = __os__.unmarshal_byte();
				return true;
			}

			if (fieldName == "hero_troops")
			{
				uint __size__ = __os__.uncompact_uint32();
				// Same rule as the other lists: each read builds a new list sized from the count.
				hero_troops = new List<int>((int)__size__);
				for (uint __i__ = 0; __i__ < __size__; __i__++)
				{
					int __v__ = 0;
					__v__ = __os__.unmarshal_int();
					hero_troops.Add(__v__);
				}
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroWarTroopsSwitch:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",func_enum:").Append(func_enum);
			sb.Append(",hero_troops:");
			if (hero_troops != null)
			{
				sb.Append('[');
				for (int __i__ = 0; __i__ < hero_troops.Count; __i__++)
				{
					if (__i__ != 0) sb.Append(',');
					sb.Append(hero_troops[__i__]);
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
	};

	public class HeroWarTroopsSwitch_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 10515;

		public HeroWarTroopsSwitch_Re() :
			base(PROTOCOL_TYPE, 32)
		{
		}

		/// <summary>
		/// Bool result, unlike the byte is_success of HeroTroopsSwitch_Re.
		/// </summary>
		public bool is_success = false;

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "is_success")
			{
				__os__.marshal(is_success);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "is_success")
			{
				is_success = __os__.unmarshal_bool();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroWarTroopsSwitch_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",is_success:").Append(is_success);
			sb.Append("}}");
			return sb;
		}
	};

	public class HeroTrialRound : Protocol
	{
		/// <summary>
		/// Code 11637, with the reply HeroTrialRound_Re at 11638.
		/// </summary>
		public const int PROTOCOL_TYPE = 11637;

		public HeroTrialRound() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		/// <summary>
		/// No body fields: both field methods return false for every name, so this class adds
		/// nothing of its own to the stream.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTrialRound:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	};

	public class HeroTrialRound_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 11638;

		public HeroTrialRound_Re() :
			base(PROTOCOL_TYPE, 20480)
		{
		}

		/// <summary>
		/// The only body field of the reply, a 32-bit int.
		/// </summary>
		public int round = 0;

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "round")
			{
				__os__.marshal(round);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "round")
			{
				round = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTrialRound_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",round:").Append(round);
			sb.Append("}}");
			return sb;
		}
	};

	public class HeroTrialWipe : Protocol
	{
		public const int PROTOCOL_TYPE = 11639;

		public HeroTrialWipe() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		/// <summary>
		/// Dungeon ids as 32-bit ints; null is sent as count 0 and read back as an empty list.
		/// </summary>
		public List<int> dungeonIdList = new List<int>();

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dungeonIdList")
			{
				if (dungeonIdList != null)
				{
					__os__.compact_uint32((uint)dungeonIdList.Count);
					for (int __i__ = 0; __i__ < dungeonIdList.Count; __i__++)
					{
						__os__.marshal(dungeonIdList[__i__]);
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

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dungeonIdList")
			{
				uint __size__ = __os__.uncompact_uint32();
				dungeonIdList = new List<int>((int)__size__);
				for (uint __i__ = 0; __i__ < __size__; __i__++)
				{
					int __v__ = 0;
					__v__ = __os__.unmarshal_int();
					dungeonIdList.Add(__v__);
				}
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTrialWipe:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dungeonIdList:");
			if (dungeonIdList != null)
			{
				sb.Append('[');
				for (int __i__ = 0; __i__ < dungeonIdList.Count; __i__++)
				{
					if (__i__ != 0) sb.Append(',');
					sb.Append(dungeonIdList[__i__]);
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
	};

	public class HeroTrialWipe_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 11640;

		public HeroTrialWipe_Re() :
			base(PROTOCOL_TYPE, 20480)
		{
		}

		/// <summary>
		/// costs, bonuses and critical are separate lists, each with its own count; nothing here
		/// checks that their lengths agree.
		/// </summary>
		public List<GCostOrBonusResult> costs = new List<GCostOrBonusResult>();
		/// <summary>
		/// List of lists: the outer count is written first, then each inner list with its own count
		/// and elements.
		/// </summary>
		public List<List<GCostOrBonusResult>> bonuses = new List<List<GCostOrBonusResult>>();
		public List<bool> critical = new List<bool>();

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "costs")
			{
				if (costs != null)
				{
					__os__.compact_uint32((uint)costs.Count);
					for (int __i__ = 0; __i__ < costs.Count; __i__++)
					{
						__os__.marshal(costs[__i__]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}

			if (fieldName == "bonuses")
			{
				if (bonuses != null)
				{
					// Example: bonuses [[a,b], null] writes outer count 2, then count 2 with a and
					// b, then count 0 for the null inner list.
					__os__.compact_uint32((uint)bonuses.Count);
					for (int __i__ = 0; __i__ < bonuses.Count; __i__++)
					{
						if (bonuses[__i__] != null)
						{
							__os__.compact_uint32((uint)bonuses[__i__].Count);
							for (int __j__ = 0; __j__ < bonuses[__i__].Count; __j__++)
							{
								__os__.marshal(bonuses[__i__][__j__]);
							}
						}
						else
						{
							// A null inner list writes count 0 and comes back as an empty list.
							__os__.compact_uint32(0);
						}
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}

			if (fieldName == "critical")
			{
				if (critical != null)
				{
					__os__.compact_uint32((uint)critical.Count);
					for (int __i__ = 0; __i__ < critical.Count; __i__++)
					{
						// Each bool element goes through the stream's bool marshal and is read
						// back with unmarshal_bool.
						__os__.marshal(critical[__i__]);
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

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "costs")
			{
				uint __size__ = __os__.uncompact_uint32();
				costs = new List<GCostOrBonusResult>((int)__size__);
				for (uint __i__ = 0; __i__ < __size__; __i__++)
				{
					// A new instance is passed to unmarshal for each element, and the returned
					// object is what gets added.
					GCostOrBonusResult __v__ = new GCostOrBonusResult();
					__v__ = (GCostOrBonusResult)__os__.unmarshal(__v__);
					costs.Add(__v__);
				}
				return true;
			}

			if (fieldName == "bonuses")
			{
				uint __size__ = __os__.uncompact_uint32();
				bonuses = new List<List<GCostOrBonusResult>>((int)__size__);
				for (uint __i__ = 0; __i__ < __size__; __i__++)
				{
					List<GCostOrBonusResult> __v__ = new List<GCostOrBonusResult>();
					// Each inner count is read right after the previous inner list's last element,
					// so the nesting must mirror MarshalField exactly.
					uint __size__0 = __os__.uncompact_uint32();
					__v__ = new List<GCostOrBonusResult>((int)__size__0);
					for (uint __i__0 = 0; __i__0 < __size__0; __i__0++)
					{
						GCostOrBonusResult __v__0 = new GCostOrBonusResult();
						__v__0 = (GCostOrBonusResult)__os__.unmarshal(__v__0);
						__v__.Add(__v__0);
					}
					bonuses.Add(__v__);
				}
				return true;
			}

			if (fieldName == "critical")
			{
				uint __size__ = __os__.uncompact_uint32();
				critical = new List<bool>((int)__size__);
				for (uint __i__ = 0; __i__ < __size__; __i__++)
				{
					bool __v__ = false;
					__v__ = __os__.unmarshal_bool();
					critical.Add(__v__);
				}
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTrialWipe_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",costs:");
			if (costs != null)
			{
				sb.Append('[');
				for (int __i__ = 0; __i__ < costs.Count; __i__++)
				{
					if (__i__ != 0) sb.Append(',');
					// Nested results go through AppendEx, the same call used for single nested
					// fields elsewhere here.
					sb.AppendEx(costs[__i__]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",bonuses:");
			if (bonuses != null)
			{
				sb.Append('[');
				for (int __i__ = 0; __i__ < bonuses.Count; __i__++)
				{
					if (__i__ != 0) sb.Append(',');
					if (bonuses[__i__] != null)
					{
						sb.Append('[');
						for (int __j__ = 0; __j__ < bonuses[__i__].Count; __j__++)
						{
							if (__j__ != 0) sb.Append(',');
							sb.AppendEx(bonuses[__i__][__j__]);
						}
						sb.Append("]");
					}
					else
					{
						// A null inner list prints as null here, even though it marshals as an
						// empty list.
						sb.Append("null");
					}
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",critical:");
			if (critical != null)
			{
				sb.Append('[');
				for (int __i__ = 0; __i__ < critical.Count; __i__++)
				{
					if (__i__ != 0) sb.Append(',');
					sb.Append(critical[__i__]);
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
	};

	public class HeroTrialCancelPartner : Protocol
	{
		/// <summary>
		/// Code 11633; the reply uses 11634 and the notify uses 11635.
		/// </summary>
		public const int PROTOCOL_TYPE = 11633;

		public HeroTrialCancelPartner() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		/// <summary>
		/// No body fields; every name is declined.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTrialCancelPartner:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	};

	public class HeroTrialCancelPartnerNotify : Protocol
	{
		/// <summary>
		/// Notify code 11635, after the request 11633 and reply 11634; like them, it carries no
		/// body fields.
		/// </summary>
		public const int PROTOCOL_TYPE = 11635;

		public HeroTrialCancelPartnerNotify() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		/// <summary>
		/// Declines every name, so the message carries only what Protocol itself handles.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTrialCancelPartnerNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	};

	public class HeroTrialCancelPartner_Re : Protocol
	{
		/// <summary>
		/// Reply with no body fields, though it passes 20480 to the base, as HeroTrialRound_Re
		/// does.
		/// </summary>
		public const int PROTOCOL_TYPE = 11634;

		public HeroTrialCancelPartner_Re() :
			base(PROTOCOL_TYPE, 20480)
		{
		}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTrialCancelPartner_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	};

	public class HeroTrialChapterAward : Protocol
	{
		/// <summary>
		/// Code 11620, with the reply HeroTrialChapterAward_Re at 11621.
		/// </summary>
		public const int PROTOCOL_TYPE = 11620;

		public HeroTrialChapterAward() :
			base(PROTOCOL_TYPE, 4096)
		{
		}

		/// <summary>
		/// 32-bit chapter id, the only field of the request.
		/// </summary>
		public int chapter_id = 0;

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "chapter_id")
			{
				__os__.marshal(chapter_id);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "chapter_id")
			{
				chapter_id = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTrialChapterAward:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",chapter_id:").Append(chapter_id);
			sb.Append("}}");
			return sb;
		}
	};

	public class HeroTrialChapterAward_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 11621;

		public HeroTrialChapterAward_Re() :
			base(PROTOCOL_TYPE, 2048)
		{
		}

		/// <summary>
		/// Nested result that starts as a new instance; reading replaces it with the object
		/// returned by unmarshal.
		/// </summary>
		public GCostOrBonusResult item_bonus = new GCostOrBonusResult();

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "item_bonus")
			{
				__os__.marshal(item_bonus);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "item_bonus")
			{
				item_bonus = (GCostOrBonusResult)__os__.unmarshal(item_bonus);
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{HeroTrialChapterAward_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",item_bonus:").AppendEx(item_bonus);
			sb.Append("}}");
			return sb;
		}
	};

	//	仇敌化身降临
	public class InvadersGet : Protocol
	{
		/// <summary>
		/// Code 21901, with the reply InvadersGet_Re at 21902; the request has no body fields.
		/// </summary>
		public const int PROTOCOL_TYPE = 21901;

		public InvadersGet() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{InvadersGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	};

	public class InvadersGet_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 21902;

		public InvadersGet_Re() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		/// <summary>
		/// 64-bit value written with marshal and read with unmarshal_long; its unit is not defined
		/// in this class.
		/// </summary>
		public System.Int64 last_invasion_emergence_time = 0;
		/// <summary>
		/// 32-bit int count field, independent of the invaders list length.
		/// </summary>
		public int faction_hire_count = 0;
		/// <summary>
		/// Each GInvader is marshalled in order after the count; reading creates a new GInvader per
		/// element and keeps whatever unmarshal returns.
		/// </summary>
		public List<GInvader> invaders = new List<GInvader>();

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "last_invasion_emergence_time")
			{
				__os__.marshal(last_invasion_emergence_time);
				return true;
			}

			if (fieldName == "faction_hire_count")
			{
				__os__.marshal(faction_hire_count);
				return true;
			}

			if (fieldName == "invaders")
			{
				if (invaders != null)
				{
					__os__.compact_uint32((uint)invaders.Count);
					for (int __i__ = 0; __i__ < invaders.Count; __i__++)
					{
						__os__.marshal(invaders[__i__]);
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

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "last_invasion_emergence_time")
			{
				last_invasion_emergence_time = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "faction_hire_count")
			{
				faction_hire_count = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "invaders")
			{
				uint __size__ = __os__.uncompact_uint32();
				invaders = new List<GInvader>((int)__size__);
				for (uint __i__ = 0; __i__ < __size__; __i__++)
				{
					GInvader __v__ = new GInvader();
					__v__ = (GInvader)__os__.unmarshal(__v__);
					invaders.Add(__v__);
				}
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{InvadersGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",last_invasion_emergence_time:").Append(last_invasion_emergence_time);
			sb.Append(",faction_hire_count:").Append(faction_hire_count);
			sb.Append(",invaders:");
			if (invaders != null)
			{
				sb.Append('[');
				for (int __i__ = 0; __i__ < invaders.Count; __i__++)
				{
					if (__i__ != 0) sb.Append(',');
					// Elements are rendered with AppendEx and separated by commas.
					sb.AppendEx(invaders[__i__]);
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
	};

	//	生成邀请函
	public class InvitationPost : Protocol
	{
		/// <summary>
		/// Code 20351, with the reply InvitationPost_Re at 20352.
		/// </summary>
		public const int PROTOCOL_TYPE = 20351;

		public InvitationPost() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		/// <summary>
		/// Byte-sized field; the reply carries a byte field with the same name.
		/// </summary>
		public byte iType = (byte)0;
		/// <summary>
		/// The two 64-bit ids are written in the order inviter, then invitee, whenever both names
		/// are marshalled.
		/// </summary>
		public System.Int64 inviter = 0;
		public System.Int64 invitee = 0;
		/// <summary>
		/// Starts null, unlike the list and nested fields of the other classes here. MarshalField
		/// passes it to marshal unchanged, and UnmarshalField replaces it with the result of
		/// unmarshal_MarshalData.
		/// </summary>
		public LANRAREL.Common.MarshalData inviteData = null;

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "iType")
			{
				__os__.marshal(iType);
				return true;
			}

			if (fieldName == "inviter")
			{
				__os__.marshal(inviter);
				return true;
			}

			if (fieldName == "invitee")
			{
				__os__.marshal(invitee);
				return true;
			}

			if (fieldName == "inviteData")
			{
				__os__.marshal(inviteData);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "iType")
			{
				iType = __os__.unmarshal_byte();
				return true;
			}

			if (fieldName == "inviter")
			{
				inviter = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "invitee")
			{
				invitee = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "inviteData")
			{
				inviteData = __os__.unmarshal_MarshalData();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{InvitationPost:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",iType:").Append(iType);
			sb.Append(",inviter:").Append(inviter);
			sb.Append(",invitee:").Append(invitee);
			// Rendered with AppendEx, like the other nested values; it may still be null here.
			sb.Append(",inviteData:").AppendEx(inviteData);
			sb.Append("}}");
			return sb;
		}
	};

	public class InvitationPost_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 20352;

		public InvitationPost_Re() :
			base(PROTOCOL_TYPE, 1024)
		{
		}

		/// <summary>
		/// The reply's only field, a byte read with unmarshal_byte.
		/// </summary>
		public byte iType = (byte)0;

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "iType")
			{
				__os__.marshal(iType);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "iType")
			{
				iType = __os__.unmarshal_byte();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{InvitationPost_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",iType:").Append(iType);
			sb.Append("}}");
			return sb;
		}
	};
}
