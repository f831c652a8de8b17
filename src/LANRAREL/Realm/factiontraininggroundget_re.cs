/*
 * Reply message holding a list of GRoleFactionTrainingHero entries named heros. MarshalField
 * writes a compact count and then each hero. UnmarshalField reads the count and that many heroes
 * into a new list. AppendTo prints them bracketed and comma-separated, or null.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class FactionTrainingGroundGet_Re : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 19781;
		public List<GRoleFactionTrainingHero> heros = new List<GRoleFactionTrainingHero>();
		public FactionTrainingGroundGet_Re() : base(19781, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "heros")
			{
				// A null heros list goes out as count 0 and is read back as an empty list.
				if (heros != null)
				{
					__os__.compact_uint32((uint)heros.Count);
					for (int __i = 0; __i < heros.Count; __i++)
					{
						__os__.marshal(heros[__i]);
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
			if (fieldName == "heros")
			{
				heros = new List<GRoleFactionTrainingHero>();
				uint __size = __os__.uncompact_uint32();
				// The list is presized to the read count. A count above int.MaxValue turns
				// negative in the cast, and the List constructor throws
				// ArgumentOutOfRangeException.
				heros = new List<GRoleFactionTrainingHero>((int)__size);
				for (uint __i = 0; __i < __size; __i++)
				{
					// Each hero starts as a default instance that unmarshal fills. The cast result
					// is what gets added.
					GRoleFactionTrainingHero __v = new GRoleFactionTrainingHero();
					__v = (GRoleFactionTrainingHero)__os__.unmarshal(__v);
					heros.Add(__v);
				}
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionTrainingGroundGet_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",heros:");
			if (heros != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < heros.Count; __i++)
				{
					if (__i != 0) sb.Append(',');
					// Each hero is printed through AppendEx with commas between, so two heroes
					// give heros:[first,second].
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, heros[__i]);}
				sb.Append("]");
			}else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

}
