/*
 * Data record, reporting 94 from GetDataType, describing a recruitment setup: two int condition
 * values, last publish time, publish count, a manifesto string, a list of GFactionApplicant
 * entries and a version number. MarshalField and UnmarshalField handle exactly one named field per
 * call and return false for any other name. The applicant list is the only variable-length part.
 * AppendTo prints every field in declaration order, with the list in brackets.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GApplicants : MarshalData
    {
		public int apply_level_conditions = 0;
		public int apply_operation_conditions = 0;
		public long last_recruit_publish_time = 0;
		public int recruit_publish_count = 0;
		public string recruit_manifesto = "";
		/// <summary>
		/// Never null after unmarshalling, because a null list is sent as count 0 and the reader
		/// always builds a new list.
		/// </summary>
		public List<GFactionApplicant> applicants = new List<GFactionApplicant>();
		public long version = 0;
		
		public GApplicants(){}
		
		public override int GetDataType() {
			return 94;
		}
    	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "apply_level_conditions") {
				__os__.marshal(apply_level_conditions);
				return true;
			}
			else if (fieldName == "apply_operation_conditions") {
				__os__.marshal(apply_operation_conditions);
				return true;
			}
			else if (fieldName == "last_recruit_publish_time") {
				__os__.marshal(last_recruit_publish_time);
				return true;
			}
			else if (fieldName == "recruit_publish_count") {
				__os__.marshal(recruit_publish_count);
				return true;
			}
			else if (fieldName == "recruit_manifesto") {
				__os__.marshal(recruit_manifesto);
				return true;
			}
			else if (fieldName == "applicants") {
				if (applicants != null) {
					// The count comes before the entries. For three applicants, the stream gets
					// count 3 and then three nested records, which is the order UnmarshalField
					// reads them in.
					__os__.compact_uint32((uint)applicants.Count);
					for (int __i0=0; __i0 < applicants.Count; __i0++){
						__os__.marshal((MarshalData)applicants[__i0]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "version") {
				__os__.marshal(version);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "apply_level_conditions") {
				apply_level_conditions = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "apply_operation_conditions") {
				apply_operation_conditions = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "last_recruit_publish_time") {
				last_recruit_publish_time = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "recruit_publish_count") {
				recruit_publish_count = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "recruit_manifesto") {
				recruit_manifesto = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "applicants") {
				uint __size0 = __os__.uncompact_uint32();
				// Capacity comes from the wire count cast to int; the old list is discarded rather
				// than merged.
				applicants = new List<GFactionApplicant>((int)__size0);
				for (uint __i0 = 0; __i0 < __size0; ++__i0){
					// Each entry is a fresh GFactionApplicant handed to unmarshal, and whatever
					// unmarshal returns is cast and stored. A returned object of another type
					// would throw InvalidCastException.
					GFactionApplicant applicants_Item = new GFactionApplicant();
					applicants_Item=(GFactionApplicant)__os__.unmarshal((MarshalData)applicants_Item);
					applicants.Add( applicants_Item );
				}
				return true;
			}
			else if (fieldName == "version") {
				version = __os__.unmarshal_long();
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GApplicants:{");
			sb.Append("apply_level_conditions:").Append(apply_level_conditions);
			sb.Append(",apply_operation_conditions:").Append(apply_operation_conditions);
			sb.Append(",last_recruit_publish_time:").Append(last_recruit_publish_time);
			sb.Append(",recruit_publish_count:").Append(recruit_publish_count);
			sb.Append(",recruit_manifesto:").AppendEx(recruit_manifesto);
			sb.Append(",applicants:");
			if (applicants != null){
				sb.Append('[');
				for (int __i0=0; __i0 < applicants.Count; __i0++){
					if (__i0!=0) sb.Append(',');
					sb.AppendEx(applicants[__i0]);
				}
				sb.Append(']');
			}else{
			    sb.Append("null");
			}
			// version is printed last, after the list, following declaration order.
			sb.Append(",version:").Append(version);
			sb.Append("}}");
			return sb;
		}		
	}
}
