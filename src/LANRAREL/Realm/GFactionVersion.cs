/*
 * Holds a long version, an int operation and a long id, and writes or reads each one on an
 * OctetsStream when its name is requested, returning false for any other name.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionVersion : LANRAREL.Common.MarshalData
	{
		public long version = 0L;
		/// <summary>
		/// The only int among the three fields, read with unmarshal_int, while version and id use
		/// unmarshal_long.
		/// </summary>
		public int operation = 0;
		public long id = 0L;
		public GFactionVersion()
		{
		}

		public override int GetDataType() 
		{
			return 97;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
		if (fieldName == "operation")
			{
				__os__.marshal(operation);
				return true;
			}
		if (fieldName == "id")
			{
				__os__.marshal(id);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				version = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "operation")
			{
				operation = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "id")
			{
				id = __os__.unmarshal_long();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Renders all three numbers directly, for example
			// {GFactionVersion:{version:12,operation:1,id:99}}.
			sb.Append("{GFactionVersion:{");
			sb.Append("version:").Append(version);
			sb.Append(",operation:").Append(operation);
			sb.Append(",id:").Append(id);
			sb.Append("}}");
			return sb;
		}

	}

}
