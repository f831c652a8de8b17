/*
 * Request with two int fields, what and dungeonid, each serialized to and from an OctetsStream
 * under its field name. Unhandled names make both field methods return false, and AppendTo prints
 * both values after the type and serial.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class BuySomething : Protocol
	{
		public new const int PROTOCOL_TYPE = 18951;

		public int what = 0;
		public int dungeonid = 0;
		public BuySomething() : base(18951, 128)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "what")
			{
				__os__.marshal(what);
				return true;
			}

			if (fieldName == "dungeonid")
			{
				__os__.marshal(dungeonid);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// Both fields are read with unmarshal_int, matching the int overload used when they
			// are written.
			if (fieldName == "what")
			{
				what = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "dungeonid")
			{
				dungeonid = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{BuySomething:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",what:").Append(what);
			sb.Append(",dungeonid:").Append(dungeonid);

			sb.Append("}}");			
			return sb;
		}		
	}
}
