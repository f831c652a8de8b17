/*
 * Response with an int level, a long exp and a GCostOrBonusResult cost, each written to and read
 * from an OctetsStream under its field name. Unmatched names return false, and AppendTo prints all
 * three after the type and serial.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CaptainLevelUp_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 10517;

		public int level = 0;
		public long exp = 0;
		public GCostOrBonusResult cost = new GCostOrBonusResult();
		public CaptainLevelUp_Re() : base(10517, 1024)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}

			if (fieldName == "exp")
			{
				__os__.marshal(exp);
				return true;
			}

			if (fieldName == "cost")
			{
				__os__.marshal(cost);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "exp")
			{
				// exp is a long and must be read with unmarshal_long to match the long overload
				// used when writing it.
				exp = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "cost")
			{
				// The existing cost instance is passed to unmarshal, and the cast result replaces
				// the field.
				cost = (GCostOrBonusResult)__os__.unmarshal(cost);
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{CaptainLevelUp_Re:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",level:").Append(level);
			sb.Append(",exp:").Append(exp);
			
			sb.Append(",cost:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, cost);


			sb.Append("}}");			
			return sb;
		}		
	}
}
