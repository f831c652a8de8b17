/*
 * Holds a faction summary of thirteen fields. The three ids and the version are 64-bit longs, the
 * name, president name and manifesto are strings, and the other six are ints. MarshalField and
 * UnmarshalField switch on the same names, and each branch reads with the method that matches its
 * write: longs with unmarshal_long, strings with unmarshal_String, ints with unmarshal_int.
 * Keeping these pairs matched keeps the reader and writer in step on the stream. AppendTo prints
 * every field in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GSimpleFaction : MarshalData
	{
		/// <summary>
		/// Longs: factionid, president_id and version. Every other numeric field is an int.
		/// </summary>
		public long factionid = (long)0;
		/// <summary>
		/// String fields start as "" rather than null.
		/// </summary>
		public string factionname = "";
		public int alias = 0;
		public int level = 0;
		public int badge = 0;
		public long president_id = (long)0;
		public string president_name = "";
		public int member_count = 0;
		public int apply_level_conditions = 0;
		public int apply_operation_conditions = 0;
		public int rank = 0;
		public string recruit_manifesto = "";
		public long version = (long)0;

		public GSimpleFaction() {}


		public override int GetDataType()
		{
			return 95;
		}
		/// <summary>
		/// Each branch handles exactly one name, and the names are distinct, so the order of the
		/// branches does not change the result.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "factionid")
			{
				__os__.marshal(factionid);
				return true;
			}
			else if (fieldName == "factionname")
			{
				// Strings are written with marshal(string) and read back with unmarshal_String.
				__os__.marshal(factionname);
				return true;
			}
			else if (fieldName == "alias")
			{
				__os__.marshal(alias);
				return true;
			}
			else if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}
			else if (fieldName == "badge")
			{
				__os__.marshal(badge);
				return true;
			}
			else if (fieldName == "president_id")
			{
				__os__.marshal(president_id);
				return true;
			}
			else if (fieldName == "president_name")
			{
				__os__.marshal(president_name);
				return true;
			}
			else if (fieldName == "member_count")
			{
				__os__.marshal(member_count);
				return true;
			}
			else if (fieldName == "apply_level_conditions")
			{
				__os__.marshal(apply_level_conditions);
				return true;
			}
			else if (fieldName == "apply_operation_conditions")
			{
				__os__.marshal(apply_operation_conditions);
				return true;
			}
			else if (fieldName == "rank")
			{
				__os__.marshal(rank);
				return true;
			}
			else if (fieldName == "recruit_manifesto")
			{
				__os__.marshal(recruit_manifesto);
				return true;
			}
			else if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// For an unrecognised name, no field is assigned and the method returns false.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "factionid")
			{
				// Reads a long to match the marshal(long) write of factionid.
				factionid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "factionname")
			{
				factionname = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "alias")
			{
				alias = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "badge")
			{
				badge = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "president_id")
			{
				president_id = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "president_name")
			{
				president_name = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "member_count")
			{
				member_count = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "apply_level_conditions")
			{
				apply_level_conditions = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "apply_operation_conditions")
			{
				apply_operation_conditions = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "rank")
			{
				rank = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "recruit_manifesto")
			{
				recruit_manifesto = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "version")
			{
				// version is read as a long, the same width it was written with.
				version = __os__.unmarshal_long();
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Numeric fields are appended directly. String fields go through
		/// ProtocolExtension.AppendEx. Each field after the first is preceded by a separate ","
		/// append.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GSimpleFaction:");
			sb.Append("{");
			sb.Append("factionid:").Append(factionid);
			sb.Append(",");
			// AppendEx receives the builder after the label has already been appended.
			ProtocolExtension.AppendEx(sb.Append("factionname:"), factionname);
			sb.Append(",");
			sb.Append("alias:").Append(alias);
			sb.Append(",");
			sb.Append("level:").Append(level);
			sb.Append(",");
			sb.Append("badge:").Append(badge);
			sb.Append(",");
			sb.Append("president_id:").Append(president_id);
			sb.Append(",");
			ProtocolExtension.AppendEx(sb.Append("president_name:"), president_name);
			sb.Append(",");
			sb.Append("member_count:").Append(member_count);
			sb.Append(",");
			sb.Append("apply_level_conditions:").Append(apply_level_conditions);
			sb.Append(",");
			sb.Append("apply_operation_conditions:").Append(apply_operation_conditions);
			sb.Append(",");
			sb.Append("rank:").Append(rank);
			sb.Append(",");
			// recruit_manifesto is printed through AppendEx, like the other two strings.
			ProtocolExtension.AppendEx(sb.Append("recruit_manifesto:"), recruit_manifesto);
			sb.Append(",");
			sb.Append("version:").Append(version);
			sb.Append("}}");
			return sb;
		}
	}
}
