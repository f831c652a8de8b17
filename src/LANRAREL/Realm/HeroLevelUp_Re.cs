/*
 * Reply message of type 10501 carrying level, exp, money, cash and a list of GRoleBagItemChange
 * entries. Scalars are moved one per matching name. The list is a compact count followed by each
 * entry marshalled as an object. Reading builds a new list and hands a fresh GRoleBagItemChange to
 * unmarshal for every slot. Unknown names return false.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroLevelUp_Re : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10501;

	public int level = 0;
	/// <summary>
	/// exp and money are longs on the wire, while level and cash are ints. The marshal and
	/// unmarshal sides must use the same widths, or every later byte is read at the wrong offset.
	/// </summary>
	public long exp = 0L;
	public long money = 0L;
	public int cash = 0;
	public System.Collections.Generic.List<GRoleBagItemChange> bags = new System.Collections.Generic.List<GRoleBagItemChange>();

	public HeroLevelUp_Re() : base(10501, 1024) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "level")
		{
			__os__.marshal (level);
			return true;
		}
		if (fieldName == "exp")
		{
			__os__.marshal (exp);
			return true;
		}
		if (fieldName == "money")
		{
			__os__.marshal (money);
			return true;
		}
		if (fieldName == "cash")
		{
			__os__.marshal (cash);
			return true;
		}
		if (fieldName == "bags")
		{
			// Null encodes as count zero, the same as an empty list.
			if (bags != null)
			{
				__os__.compact_uint32((uint)bags.Count);
				for (int __i__ = 0; __i__ < bags.Count; ++__i__)
				{
					__os__.marshal(bags[__i__]);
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

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "level")
		{
			level = __os__.unmarshal_int ();
			return true;
		}
		if (fieldName == "exp")
		{
			exp = __os__.unmarshal_long ();
			return true;
		}
		if (fieldName == "money")
		{
			money = __os__.unmarshal_long ();
			return true;
		}
		if (fieldName == "cash")
		{
			cash = __os__.unmarshal_int ();
			return true;
		}
		if (fieldName == "bags")
		{
			uint bags_size = __os__.uncompact_uint32();
			// Presized from the received count. A count above int.MaxValue turns negative in the
			// cast, and the constructor then throws.
			bags = new System.Collections.Generic.List<GRoleBagItemChange>((int)bags_size);
			for (uint bags_i = 0; bags_i < bags_size; ++bags_i)
			{
				// A new instance is created per element and passed to unmarshal. Its cast return
				// value is what gets added.
				GRoleBagItemChange _bags_x_ = new GRoleBagItemChange();
				_bags_x_ = (GRoleBagItemChange)__os__.unmarshal(_bags_x_);
				bags.Add (_bags_x_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroLevelUp_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",level:").Append(level);
		sb.Append(",exp:").Append(exp);
		sb.Append(",money:").Append(money);
		sb.Append(",cash:").Append(cash);
		sb.Append(",bags:");
		if (bags != null)
		{
			sb.Append('[');
			for (int __i0__ = 0; __i0__ < bags.Count; ++__i0__)
			{
				if (__i0__ != 0) sb.Append(',');
				// Each element is printed through AppendEx, comma-separated inside brackets.
				sb.AppendEx(bags[__i0__]);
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
} // class HeroLevelUp_Re
} // namespace LANRAREL.Realm
